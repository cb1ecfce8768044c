/// <summary>
/// 魚の強襲カメラ: the moment a fish strikes the lure.
/// </summary>
public class FishHitCamera : CameraBase
{
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterFishHitCamera(this);
	}
}
