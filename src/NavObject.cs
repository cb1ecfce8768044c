/*
 * Steers a NavMeshAgent toward a target transform only when an outside caller invokes MoveUpdate;
 * Update does nothing.
 */
using UnityEngine;
using UnityEngine.AI;

public class NavObject : MonoBehaviour
{
    [SerializeField]
    [Header("追尾するオブジェクト")]
    private Transform TargetObject;

    private NavMeshAgent m_NavMeshAgent;

    private void Awake()
    {
        m_NavMeshAgent = GetComponent<NavMeshAgent>();
        if(m_NavMeshAgent == null)
        {
            Debug.LogError("NavMeshAgentが存在しません");
            DestroyImmediate(this);
        }
    }

    private void Update()
    {
        
    }

    public void MoveUpdate()
    {
        // Steps the agent by the horizontal offset to the target, then pulls the target onto the
        // agent's resulting horizontal position while keeping the target's own height.
        if (m_NavMeshAgent.pathStatus != NavMeshPathStatus.PathInvalid)
        {
            Vector3 target = TargetObject.position;
            target.y = transform.position.y;
            m_NavMeshAgent.Move(target - transform.position);

            target = transform.position;
            target.y = TargetObject.position.y;
            TargetObject.position = target;
        }
    }
}
