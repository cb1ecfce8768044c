using UnityEngine;

/// <summary>
/// バーチャルパッド (アナログキー)
/// The axes are the drag of the touch (the mouse on a desktop) away from the point where the
/// press began, divided by the pad radius and clamped to -1..1. With no press they are 0.
/// </summary>
public class VirtualPad : Singleton<VirtualPad>
{
	/// <summary>
	/// 軸が 1 になるドラッグの長さ (スクリーン座標)
	/// </summary>
	[SerializeField]
	private float m_Radius = 100.0f;

	/// <summary>
	/// ドラッグの起点
	/// </summary>
	private Vector3 mInitPoint = Vector3.zero;

	/// <summary>
	/// 押している最中か
	/// </summary>
	private bool mIsPress = false;

	void Update()
	{
		// Called every frame so that the press start is caught even when nobody reads the axes.
		UpdatePress();
	}

	/// <summary>
	/// アナログキーの起点を今の位置にする
	/// A drag in progress reads 0 from here on, and a new press starts from its own point.
	/// </summary>
	public void setInitAnalogKeyPoint()
	{
		mInitPoint = Input.mousePosition;
		mIsPress = Input.GetMouseButton(0);
	}

	public float getAxisX()
	{
		return UpdatePress() ? Mathf.Clamp((Input.mousePosition.x - mInitPoint.x) / m_Radius, -1.0f, 1.0f) : 0.0f;
	}

	public float getAxisY()
	{
		return UpdatePress() ? Mathf.Clamp((Input.mousePosition.y - mInitPoint.y) / m_Radius, -1.0f, 1.0f) : 0.0f;
	}

	/// <summary>
	/// 押し始めを起点にする。押している間 true を返す
	/// Disabled, the pad gives no input.
	/// </summary>
	private bool UpdatePress()
	{
		if (!isActiveAndEnabled || !Input.GetMouseButton(0))
		{
			mIsPress = false;
			return false;
		}
		if (!mIsPress)
		{
			mIsPress = true;
			mInitPoint = Input.mousePosition;
		}
		return true;
	}
}
