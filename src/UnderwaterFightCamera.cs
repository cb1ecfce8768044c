using UnityEngine;

/// <summary>
/// 魚との水中ファイトで使うカメラ. When the fish gets off the hook it pulls back from the fish to
/// the hook-off offset over the move time, and on Return it comes back to the fight offset.
/// </summary>
public class UnderwaterFightCamera : CameraBase
{
	public enum Phase
	{
		Fight,		//!< ファイト中
		HookOff,	//!< フックオフで離れる
		Return,		//!< ファイトの位置に戻る
	}

	//! フックオフ時の追従対象からの位置
	[SerializeField]
	[Header("フックオフ時の位置")]
	private Vector3 m_HookOffOffset = new Vector3(0.0f, 1.0f, -8.0f);

	//! 移動にかける時間
	[SerializeField]
	[Header("移動時間")]
	private float m_MoveTime = 1.0f;

	private Phase mPhase = Phase.Fight;

	//! 移動の経過時間
	private float mMoveTimer;

	public override bool IsUnderWaterCamera
	{
		get { return true; }
	}

	/// <summary>
	/// 状態を変える. The move timer goes on; InitMoveTime restarts it.
	/// </summary>
	public void SetHookOffCameraMode(Phase value)
	{
		mPhase = value;
	}

	/// <summary>
	/// 移動時間初期化
	/// </summary>
	public void InitMoveTime()
	{
		mMoveTimer = 0.0f;
	}

	public override void PhaseInit()
	{
		base.PhaseInit();
		mPhase = Phase.Fight;
		InitMoveTime();
	}

	protected override void LateUpdate()
	{
		mMoveTimer += Time.deltaTime;
		base.LateUpdate();
	}

	protected override Vector3 GetOffset()
	{
		float rate = (m_MoveTime > 0.0f) ? Mathf.Clamp01(mMoveTimer / m_MoveTime) : 1.0f;
		switch (mPhase)
		{
		case Phase.HookOff:
			return Vector3.Lerp(m_Offset, m_HookOffOffset, rate);
		case Phase.Return:
			return Vector3.Lerp(m_HookOffOffset, m_Offset, rate);
		default:
			return m_Offset;
		}
	}

	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterUnderwaterFightCamera(this);
	}
}
