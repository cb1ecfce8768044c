using UnityEngine;

/// <summary>
/// 解像度に合わせて位置を拡縮する
/// The local position set for the base resolution is multiplied, per axis, by the resolution
/// scale once at start; Scale is that factor.
/// </summary>
public class AutoScalePosition : MonoBehaviour
{
	private bool mIsScaled = false;
	private Vector3 mScale = Vector3.one;

	/// <summary>
	/// 位置に掛けた拡縮率 (x, y は解像度の比率、z は 1)
	/// </summary>
	public Vector3 Scale
	{
		get
		{
			ScalePosition();
			return mScale;
		}
	}

	void Start()
	{
		ScalePosition();
	}

	private void ScalePosition()
	{
		if (mIsScaled)
		{
			return;
		}
		mIsScaled = true;
		Vector2 resolutionScale = Utility.GetResolutionScale();
		mScale = new Vector3(resolutionScale.x, resolutionScale.y, 1.0f);
		Vector3 pos = transform.localPosition;
		transform.localPosition = new Vector3(pos.x * mScale.x, pos.y * mScale.y, pos.z);
	}
}
