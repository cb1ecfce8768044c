/*
 * Pins the right hand of the Animator's humanoid to rightHandObj through inverse kinematics while
 * ikActive is set, and gives the hand back to the animation otherwise.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))] 
public class IKCtrl : MonoBehaviour {

     protected Animator animator; 
     public bool ikActive = false; 
     public Transform rightHandObj = null;  
    // Use this for initialization 
    void Start () { 
        animator = GetComponent<Animator>(); 
    } 
     
    /// <summary>
    /// Unity calls this only for layers with IK Pass enabled. Weight 1 makes the goal fully
    /// override the animated pose, and weight 0 leaves the clip in control.
    /// </summary>
    void OnAnimatorIK() { 
        if(animator) { 
            if(ikActive) {
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand,1f);
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand,1f);
                if (rightHandObj != null){
                    Singleton<DebugManager>.Instance.DebugLog("IK");
                    animator.SetIKPosition(AvatarIKGoal.RightHand,rightHandObj.position); 
                    animator.SetIKRotation(AvatarIKGoal.RightHand,rightHandObj.rotation); 
                }
            } else {
                animator.SetIKPositionWeight(AvatarIKGoal.RightHand,0); 
                animator.SetIKRotationWeight(AvatarIKGoal.RightHand,0); 
            } 
        } 
    } 
}
