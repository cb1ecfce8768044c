/// <summary>
/// キャスティング時のカメラ.
/// </summary>
public class CastingCamera : CameraBase
{
	/// <summary>
	/// Each camera subclass hands itself to the manager under its own role.
	/// </summary>
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterCastingCamera(this);
	}
}
