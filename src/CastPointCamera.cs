using UnityEngine;

/// <summary>
/// ポイント選択カメラ: looks down on the water while the player picks where to cast. The fish
/// range box shows where the fish are.
/// </summary>
public class CastPointCamera : CameraBase
{
	//! 魚の範囲ボックス
	[SerializeField]
	[Header("魚の範囲ボックス")]
	private Transform m_FishRangeBox;

	/// <summary>
	/// 魚の範囲ボックスの位置
	/// </summary>
	public Vector3 GetFishRangeBoxPos()
	{
		return m_FishRangeBox.position;
	}

	protected override void Register(StageCameraManager manager)
	{
		manager.RegisterCastPointCamera(this);
	}
}
