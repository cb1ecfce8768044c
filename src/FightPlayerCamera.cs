/// <summary>
/// ファイト用プレイヤーカメラ.
/// </summary>
public class FightPlayerCamera : CameraBase
{
	/// <summary>
	/// Same hook as the other cameras, filed as the fight player's camera.
	/// </summary>
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterFightPlayerCamera(this);
	}
}
