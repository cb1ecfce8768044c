/// <summary>
/// プレイヤーのカメラ. Its state, set through StageCameraManager.ChangePlayerCameraState, decides
/// whether it follows the player, only turns to watch it, or holds its pose; it shakes in all.
/// </summary>
public class PlayerCamera : CameraBase
{
	public enum StateType
	{
		Follow,		//!< 追従する
		Watch,		//!< その場から見る
		Stop,		//!< 止まる
	}

	private StateType mState = StateType.Follow;

	public StateType State
	{
		get { return mState; }
		set { mState = value; }
	}

	protected override bool IsFollowing
	{
		get { return mState == StateType.Follow; }
	}

	protected override bool IsLooking
	{
		get { return mState != StateType.Stop; }
	}

	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterPlayerCamera(this);
	}
}
