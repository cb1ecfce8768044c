/// <summary>
/// 着水時のカメラ.
/// </summary>
public class LandingCamera : CameraBase
{
	/// <summary>
	/// Hands this camera to the stage camera manager as its landing camera.
	/// </summary>
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterLandingCamera(this);
	}
}
