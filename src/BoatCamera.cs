/// <summary>
/// ボートカメラ: follows the boat.
/// </summary>
public class BoatCamera : CameraBase
{
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterBoatCamera(this);
	}
}
