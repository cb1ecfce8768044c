/// <summary>
/// ファイトカメラ: watches the fish fight from above the water.
/// </summary>
public class FightCamera : CameraBase
{
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterFightCamera(this);
	}
}
