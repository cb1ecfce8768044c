using UnityEngine;

/// <summary>
/// The lure at the end of the line. It follows the cast steps that PlayerModel sends: it hangs at
/// its rest place, gathers power while the cast is held, flies from the release frame
/// (FirstAddFource) and stops on the water surface.
/// </summary>
public class BassLure : MonoBehaviour
{
	/// <summary>
	/// ルアーの種類. The value is the lure number of the sprites and models ("gt3_lureNN"), the save
	/// data and the tables, and the bit of the lure masks, so the order must not change. The equip
	/// window shows them in five sets of two (ten models, "gt3_lure00" to "gt3_lure09").
	/// </summary>
	public enum LureType
	{
		Pencil,			//!< ペンシル (the lure to fall back on)
		DoubleSwisher,	//!< Wスイッシャー (its model has body/swisher_0 and _1)
		Popper,			//!< ポッパー
		BuzzBait,		//!< バズベイト
		Minnow,			//!< ミノー
		CrankBait,		//!< クランクベイト
		SpinnerBait,	//!< スピナーベイト
		Vibration,		//!< バイブレーション
		RubberJig,		//!< ラバージグ
		Worm,			//!< ワーム
	}

	/// <summary>
	/// ルアーのアクションの種類. None marks an unused action slot.
	/// </summary>
	public enum ActionType
	{
		None,			//!< なし
		Reeling,		//!< ただ巻き
		Pause,			//!< ポーズ
		Twitch,			//!< トゥイッチ
		Jerk,			//!< ジャーク
		DogWalk,		//!< ドッグウォーク
		Popping,		//!< ポッピング
		LiftAndFall,	//!< リフト&フォール
		Shake,			//!< シェイク
	}

	/// <summary>
	/// キャストの状態
	/// </summary>
	private enum State
	{
		Wait,		//!< 待機
		CastLoop,	//!< ロッドを振っている
		CastHold,	//!< 力をためている
		CastThrow,	//!< 投げている
		Fly,		//!< 飛んでいる
		Water,		//!< 着水した
	}

	//! ルアー特性情報テーブル
	[SerializeField]
	private LureInfoTbl m_LureInfoTbl;

	//! 最大のキャストの速さ
	[SerializeField]
	[Header("最大のキャストの速さ")]
	private float m_MaxCastPower = 20.0f;

	//! 最大までためる時間
	[SerializeField]
	[Header("最大までためる時間")]
	private float m_ChargeTime = 1.0f;

	//! 投げる角度 (degrees above the horizontal)
	[SerializeField]
	[Header("投げる角度")]
	private float m_ThrowAngle = 30.0f;

	//! 重力
	[SerializeField]
	[Header("重力")]
	private float m_Gravity = 9.8f;

	//! 水面の高さ
	[SerializeField]
	[Header("水面の高さ")]
	private float m_WaterHeight = 0.0f;

	private State mState = State.Wait;

	//! 待機位置 (local)
	private Vector3 mWaitLocalPosition;

	//! ためたキャストの速さ
	private float mCastPower;

	//! 飛んでいる速度
	private Vector3 mVelocity = Vector3.zero;

	void Awake()
	{
		mWaitLocalPosition = transform.localPosition;
	}

	void Update()
	{
		switch (mState)
		{
		case State.CastHold:
			// Power grows while the cast is held, up to the maximum after the charge time.
			if (m_ChargeTime > 0.0f)
			{
				mCastPower = Mathf.Min(mCastPower + m_MaxCastPower * Time.deltaTime / m_ChargeTime, m_MaxCastPower);
			}
			else
			{
				mCastPower = m_MaxCastPower;
			}
			break;
		case State.Fly:
			mVelocity.y -= m_Gravity * Time.deltaTime;
			Vector3 position = transform.position + mVelocity * Time.deltaTime;
			if (position.y <= m_WaterHeight)
			{
				// 着水
				position.y = m_WaterHeight;
				mVelocity = Vector3.zero;
				mState = State.Water;
			}
			transform.position = position;
			break;
		}
	}

	/// <summary>
	/// Back at rest after a cast: no power, no speed, at the rest place.
	/// </summary>
	public void Reset()
	{
		mState = State.Wait;
		mCastPower = 0.0f;
		mVelocity = Vector3.zero;
		transform.localPosition = mWaitLocalPosition;
	}

	/// <summary>
	/// The rod swings; the lure stays at the tip.
	/// </summary>
	public void StartCastLoop()
	{
		mState = State.CastLoop;
		mCastPower = 0.0f;
	}

	/// <summary>
	/// 力を加え始める
	/// </summary>
	public void StartCastHold()
	{
		mState = State.CastHold;
		mCastPower = 0.0f;
	}

	/// <summary>
	/// The throw motion starts; the power gathered so far is kept for the release.
	/// </summary>
	public void StartCastThrow()
	{
		mState = State.CastThrow;
	}

	/// <summary>
	/// The release frame: the lure leaves with the gathered power, forward (the facing of its
	/// parent, the angler) and up by the throw angle.
	/// </summary>
	public void FirstAddFource()
	{
		Vector3 forward = transform.parent ? transform.parent.forward : transform.forward;
		forward.y = 0.0f;
		forward.Normalize();
		float angle = m_ThrowAngle * Mathf.Deg2Rad;
		mVelocity = (forward * Mathf.Cos(angle) + Vector3.up * Mathf.Sin(angle)) * mCastPower;
		mState = State.Fly;
	}

	/// <summary>
	/// Puts a trigger box the size of the equipped lure's appeal range on the course onto the given
	/// lure model, so the range can be seen (debug display).
	/// </summary>
	public void setAppealRangeCollider(GameObject lureModel)
	{
		int course = (int)Singleton<GameManager>.Instance.getCourseType();
		int lure = (int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure;

		BoxCollider appealRange = lureModel.GetComponent<BoxCollider>();
		if (appealRange == null)
		{
			appealRange = lureModel.AddComponent<BoxCollider>();
		}
		appealRange.isTrigger = true;
		appealRange.size = m_LureInfoTbl.getLureRangeBox(course, lure);
		appealRange.enabled = true;
	}
}
