/// <summary>
/// 潜水時のカメラ: the diver's view under water.
/// </summary>
public class DiverCamera : CameraBase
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
		manager.RegisterDiverCamera(this);
	}
}
