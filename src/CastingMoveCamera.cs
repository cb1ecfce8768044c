/// <summary>
/// キャスティングの移動の際に使用するカメラ: follows the lure in flight.
/// </summary>
public class CastingMoveCamera : CameraBase
{
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterCastingMoveCamera(this);
	}
}
