using UnityEngine;

/// <summary>
/// 拡大しながら弾んで出てくるアニメーション
/// Plays each time the object is shown (or on StartAnimation): the scale grows from 0, overshoots
/// and settles on the object's own scale after m_Time seconds. At the end m_EndMessage is sent
/// to m_EndTarget, for example "ScaleBouncingComp" to CongratulationsGUI.
/// </summary>
public class ScaleBouncingAnimation : MonoBehaviour
{
	/// <summary>
	/// アニメーションの時間 (秒)
	/// </summary>
	[SerializeField]
	private float m_Time = 0.5f;

	/// <summary>
	/// 弾む速さ (半回転の数)
	/// </summary>
	[SerializeField]
	private float m_Frequency = 2.5f;

	/// <summary>
	/// 終了を知らせる相手
	/// </summary>
	[SerializeField]
	private GameObject m_EndTarget;

	/// <summary>
	/// 終了時に送るメッセージ
	/// </summary>
	[SerializeField]
	private string m_EndMessage = "ScaleBouncingComp";

	private bool mIsAnimation = false;
	private float mTimer = 0.0f;
	private Vector3 mBaseScale = Vector3.one;

	void Awake()
	{
		mBaseScale = transform.localScale;
	}

	void OnEnable()
	{
		StartAnimation();
	}

	/// <summary>
	/// アニメーション開始
	/// </summary>
	public void StartAnimation()
	{
		mTimer = 0.0f;
		mIsAnimation = true;
		SetScale(0.0f);
	}

	void Update()
	{
		if (!mIsAnimation)
		{
			return;
		}
		mTimer += Time.deltaTime;
		if (mTimer < m_Time)
		{
			SetScale(mTimer / m_Time);
			return;
		}
		transform.localScale = mBaseScale;
		mIsAnimation = false;
		if (m_EndTarget && !string.IsNullOrEmpty(m_EndMessage))
		{
			m_EndTarget.SendMessage(m_EndMessage);
		}
	}

	/// <summary>
	/// rate 0..1 の拡縮：0 から始まり、行き過ぎながら 1 に収まる
	/// </summary>
	private void SetScale(float rate)
	{
		float scale = 1.0f - Mathf.Cos(rate * Mathf.PI * m_Frequency) * (1.0f - rate) * (1.0f - rate);
		transform.localScale = mBaseScale * scale;
	}
}
