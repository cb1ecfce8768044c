using UnityEngine;

/// <summary>
/// ルアーアクション: the moving parts of the equipped lure. The two blades of the double
/// swisher turn with the distance the lure travels.
/// </summary>
public class LureAction : MonoBehaviour
{
	/// <summary>
	/// ルアーの形状
	/// </summary>
	public enum LureShapeStatus
	{
		None,		//!< どちらでもない
		Normal,		//!< 通常
		Small,		//!< 小型
		Big,		//!< 大型
	}

	//! スイッシャーの回転 (degrees per unit of distance)
	[SerializeField]
	[Header("スイッシャーの回転")]
	private float m_SwisherTurn = 360.0f;

	private GameObject mDoubleSwisher0;
	private GameObject mDoubleSwisher1;

	//! 前フレームの位置
	private Vector3 mLastPosition;

	/// <summary>
	/// Wスイッシャーの羽 (null while another lure is equipped)
	/// </summary>
	public GameObject DoubleSwisher0
	{
		set { mDoubleSwisher0 = value; }
	}

	public GameObject DoubleSwisher1
	{
		set { mDoubleSwisher1 = value; }
	}

	/// <summary>
	/// The lure the player has equipped.
	/// </summary>
	public BassLure.LureType BassLureType
	{
		get { return Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure; }
	}

	void Start()
	{
		mLastPosition = transform.position;
	}

	void Update()
	{
		float moved = (transform.position - mLastPosition).magnitude;
		mLastPosition = transform.position;

		// The blades turn the opposite ways around the lure's length.
		TurnSwisher(mDoubleSwisher0, moved * m_SwisherTurn);
		TurnSwisher(mDoubleSwisher1, -moved * m_SwisherTurn);
	}

	private void TurnSwisher(GameObject swisher, float angle)
	{
		if (swisher && angle != 0.0f)
		{
			swisher.transform.localRotation = swisher.transform.localRotation * Quaternion.Euler(0.0f, 0.0f, angle);
		}
	}
}
