/// <summary>
/// 標本を見るようのカメラ: the landed fish, kept on beside the landing camera.
/// </summary>
public class FishViewCamera : CameraBase
{
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterFishViewCamera(this);
	}
}
