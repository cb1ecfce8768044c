/// <summary>
/// 別窓カメラ: the sub-window view kept on beside the boat camera.
/// </summary>
public class AnotherWindowCamera : CameraBase
{
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterAnotherWindowCamera(this);
	}
}
