/*
 * A collectible box that hides itself in free fishing, or in a mission whose condition is not
 * treasure boxes, and otherwise waits for a body tagged Player to enter its trigger. On pickup it
 * plays a sound, raises TreasureManager's count and shows the treasure GUI. It then fades its
 * models out over about one second and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class TreasureBox : MonoBehaviour {

	[SerializeField]
	[Header("オブジェクトモデル")]
	private UnderWaterFish[] m_ObjectModel;

	private bool isDelete = false;

	private Rigidbody mRigidbody;

	void Start () {

		if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing) {
			gameObject.SetActive(false);
		} else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission) {
			if (Singleton<GameManager>.Instance.GetMissionInformation.conditionType != GameManager.ConditionType.TreasureBox) {
				gameObject.SetActive(false);
			}
		}

		mRigidbody = GetComponent<Rigidbody>();

	}

	void Update()
	{
		// Keeps the body from going to sleep while it rests.
		mRigidbody.WakeUp();
	}

	void OnTriggerEnter(Collider other)
	{
		// Set at pickup, so overlaps during the fade are not counted twice.
		if (isDelete) {
			return;
		}

		if (other.attachedRigidbody == null) {
			return;
		}

		// The tag is read from the rigidbody's object, not from the collider's own object.
		if (!other.attachedRigidbody.CompareTag("Player")) {
			return;
		}

		Singleton<SoundManager>.Instance.PlaySE("seLevelup");

		isDelete = true;
		Singleton<TreasureManager>.Instance.TreasureGetCount++;

		Singleton<InGameGUIManager>.Instance.TreasureGUIActive();

		StartCoroutine("MoveAlpha");
	}

	IEnumerator MoveAlpha(){
		float Alpha = 1.0f;
		while (Alpha != 0.0f)
		{
			for(int i=0; i<m_ObjectModel.Length; ++i){
				m_ObjectModel[i].SetAlpha(Alpha);
			}

			Alpha = Mathf.Clamp01(Alpha - Time.deltaTime);
			yield return null;
		}

		// The loop exits before alpha 0 is drawn, so it is applied once more before destruction.
		for(int i=0; i<m_ObjectModel.Length; ++i){
			m_ObjectModel[i].SetAlpha(Alpha);
		}

		DestroyImmediate(gameObject);

		yield break;
	}
	
}
