using UnityEngine;

/// <summary>
/// スプライトの透明度を往復させる (光って見せる)
/// While shown, the alpha of the sprite goes from 1 down to m_MinAlpha and back every m_Cycle
/// seconds.
/// </summary>
public class SpriteAlphaBouncingAnimation : MonoBehaviour
{
	/// <summary>
	/// 対象のスプライト (なければ自身の tk2dSprite)
	/// </summary>
	[SerializeField]
	private tk2dSprite m_Sprite;

	/// <summary>
	/// 最も薄い時の透明度
	/// </summary>
	[SerializeField]
	private float m_MinAlpha = 0.2f;

	/// <summary>
	/// 一往復の時間 (秒)
	/// </summary>
	[SerializeField]
	private float m_Cycle = 1.0f;

	private float mTimer = 0.0f;

	void OnEnable()
	{
		mTimer = 0.0f;
		SetAlpha();
	}

	void Update()
	{
		mTimer = (mTimer + Time.deltaTime) % m_Cycle;
		SetAlpha();
	}

	private void SetAlpha()
	{
		tk2dSprite sprite = m_Sprite ? m_Sprite : GetComponent<tk2dSprite>();
		if (!sprite)
		{
			return;
		}
		// cos gives 1 at the start of the cycle and the minimum halfway through.
		float rate = 0.5f + 0.5f * Mathf.Cos(mTimer / m_Cycle * Mathf.PI * 2.0f);
		Color color = sprite.color;
		color.a = Mathf.Lerp(m_MinAlpha, 1.0f, rate);
		sprite.color = color;
	}
}
