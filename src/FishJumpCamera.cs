/// <summary>
/// 魚の躍動を撮るカメラ: a fish jumping out of the water.
/// </summary>
public class FishJumpCamera : CameraBase
{
	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterFishJumpCamera(this);
	}
}
