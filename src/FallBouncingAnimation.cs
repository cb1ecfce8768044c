using UnityEngine;

/// <summary>
/// 上から落ちてきて跳ねるアニメーション
/// The object drops from m_FallHeight above where it rests, bounces with smaller hops and lands
/// back on its place after m_Time seconds.
/// </summary>
public class FallBouncingAnimation : MonoBehaviour
{
	/// <summary>
	/// 落ち始める高さ (基準解像度のローカル座標)
	/// </summary>
	[SerializeField]
	private float m_FallHeight = 200.0f;

	/// <summary>
	/// アニメーションの時間 (秒)
	/// </summary>
	[SerializeField]
	private float m_Time = 0.6f;

	/// <summary>
	/// 着地までに跳ねる回数 (最初の着地を含む)
	/// </summary>
	[SerializeField]
	private int m_BounceNum = 2;

	private bool mIsAnimation = false;
	private float mTimer = 0.0f;
	private float mHeight = 0.0f;
	private Vector3 mRestPosition;

	/// <summary>
	/// アニメーションの時間 (秒)
	/// </summary>
	public float AnimationTime
	{
		get { return m_Time; }
	}

	/// <summary>
	/// アニメーション開始
	/// </summary>
	/// <param name="scale">解像度の拡縮率：落ちる高さに掛ける</param>
	public void StartAnimation(Vector3 scale)
	{
		// A restart keeps the resting place of the running animation.
		if (!mIsAnimation)
		{
			mRestPosition = transform.localPosition;
		}
		mHeight = m_FallHeight * scale.y;
		mTimer = 0.0f;
		mIsAnimation = true;
		SetHeight(0.0f);
	}

	void Update()
	{
		if (!mIsAnimation)
		{
			return;
		}
		mTimer += Time.deltaTime;
		if (mTimer >= m_Time)
		{
			transform.localPosition = mRestPosition;
			mIsAnimation = false;
			return;
		}
		SetHeight(mTimer / m_Time);
	}

	/// <summary>
	/// rate 0..1 の高さ：|cos| の山が跳ねを、(1 - rate)^2 が減衰を表す
	/// </summary>
	private void SetHeight(float rate)
	{
		float decay = (1.0f - rate) * (1.0f - rate);
		float bounce = Mathf.Abs(Mathf.Cos(rate * Mathf.PI * (m_BounceNum - 0.5f)));
		transform.localPosition = mRestPosition + Vector3.up * (mHeight * decay * bounce);
	}
}
