using System;
using UnityEngine;

/// <summary>
/// 押している間有効なボタン。指を滑らせて乗せても押したことになり、外すと離したことになる
/// A press raises PushEvent and a release raises ReleaseEvent. The pointer is checked each frame
/// against the button's area on the screen.
/// </summary>
public class PushSlideButton : MonoBehaviour
{
	public event Action<PushSlideButton> PushEvent;
	public event Action<PushSlideButton> ReleaseEvent;

	/// <summary>
	/// ボタンの画像 (なければ自身の tk2dSprite)
	/// </summary>
	[SerializeField]
	private tk2dSprite m_Sprite;

	/// <summary>
	/// ボタンを映すカメラ (なければ GameManager の GUICamera)
	/// </summary>
	[SerializeField]
	private Camera m_Camera;

	/// <summary>
	/// 反応する範囲 (スクリーン座標での幅と高さ)
	/// </summary>
	[SerializeField]
	private Vector2 m_TouchSize = new Vector2(160.0f, 160.0f);

	private string mDownSprite;
	private string mUpSprite;

	private bool mIsPush = false;

	void Update()
	{
		bool isOver = IsPointerOver();
		if (!mIsPush && isOver)
		{
			OnPress();
		}
		else if (mIsPush && !isOver)
		{
			OnRelease();
		}
	}

	void OnDisable()
	{
		OnRelease();
	}

	/// <summary>
	/// 押された時
	/// </summary>
	private void OnPress()
	{
		if (mIsPush)
		{
			return;
		}
		mIsPush = true;
		UpdateSprite();
		if (PushEvent != null)
		{
			PushEvent(this);
		}
	}

	/// <summary>
	/// 離された時
	/// </summary>
	private void OnRelease()
	{
		if (!mIsPush)
		{
			return;
		}
		mIsPush = false;
		UpdateSprite();
		if (ReleaseEvent != null)
		{
			ReleaseEvent(this);
		}
	}

	/// <summary>
	/// 押した時と離した時の画像を変える
	/// </summary>
	public void ChangeSprite(string downSprite, string upSprite)
	{
		mDownSprite = downSprite;
		mUpSprite = upSprite;
		UpdateSprite();
	}

	private void UpdateSprite()
	{
		tk2dSprite sprite = m_Sprite ? m_Sprite : GetComponent<tk2dSprite>();
		string name = mIsPush ? mDownSprite : mUpSprite;
		if (sprite && !string.IsNullOrEmpty(name))
		{
			sprite.SetSprite(name);
		}
	}

	/// <summary>
	/// ポインタが押されていて、ボタンの範囲内にあるか
	/// </summary>
	private bool IsPointerOver()
	{
		if (!Input.GetMouseButton(0))
		{
			return false;
		}
		Camera camera = m_Camera;
		if (!camera && Singleton<GameManager>.IsAlive)
		{
			camera = Singleton<GameManager>.Instance.GUICamera;
		}
		if (!camera)
		{
			return false;
		}
		Vector3 screenPos = camera.WorldToScreenPoint(transform.position);
		return Mathf.Abs(Input.mousePosition.x - screenPos.x) <= m_TouchSize.x * 0.5f
			&& Mathf.Abs(Input.mousePosition.y - screenPos.y) <= m_TouchSize.y * 0.5f;
	}
}
