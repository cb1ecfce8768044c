using UnityEngine;

/// <summary>
/// The stage's clock: it runs while IsTimeTimer is on and ends the stage at the end time.
/// </summary>
public class StageFlow : Singleton<StageFlow>
{
	[SerializeField, Header("ゲーム内1分の秒数")]
	private float m_SecondsPerMinute = 1.0f;
	[SerializeField, Header("手前の水面")]
	private Renderer m_FrontWater;

	private float mGameTime;
	private bool mIsTimeTimer = true;

	public bool IsTimeTimer
	{
		get { return mIsTimeTimer; }
		set { mIsTimeTimer = value; }
	}

	public Renderer FrontWater { get { return m_FrontWater; } }

	void Update()
	{
		if (!mIsTimeTimer || Singleton<GameManager>.Instance.IsTimeUpFlag) { return; }
		mGameTime += Time.deltaTime;
		if (getTimeIndex() * 60 + getTimesCountTimer() >= Singleton<GameManager>.Instance.GetEndTime() * 60f)
		{
			Singleton<GameManager>.Instance.IsTimeUpFlag = true;
			mIsTimeTimer = false;
		}
	}

	/// <summary>
	/// Seconds the stage clock has run.
	/// </summary>
	public float getGameTime() { return mGameTime; }

	float ClockMinutes
	{
		get
		{
			return Singleton<GameManager>.Instance.GetStartTime() * 60f + mGameTime / m_SecondsPerMinute;
		}
	}

	/// <summary>
	/// The hour of the stage clock.
	/// </summary>
	public int getTimeIndex() { return (int)(ClockMinutes / 60f); }

	/// <summary>
	/// The minutes of the stage clock within the hour.
	/// </summary>
	public float getTimesCountTimer() { return ClockMinutes % 60f; }
}
