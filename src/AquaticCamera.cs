/// <summary>
/// 回遊魚との水中ファイトで使うカメラ: underwater fight with a roaming fish.
/// </summary>
public class AquaticCamera : CameraBase
{
	/// <summary>
	/// It looks from under the water surface.
	/// </summary>
	public override bool IsUnderWaterCamera
	{
		get { return true; }
	}

	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterAquaticCamera(this);
	}
}
