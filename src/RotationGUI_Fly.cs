using UnityEngine;

/// <summary>
/// コース選択の回転GUI
/// The arrow steps the chosen course (GameManager's course type) one course at a time; the time
/// zone arrow steps the time zone. The go button presses the chosen course's icon.
/// </summary>
public class RotationGUI_Fly : MonoBehaviour
{
	/// <summary>
	/// コースのアイコン (コースの順)
	/// </summary>
	[SerializeField]
	private Transform[] m_CourseIcon;

	/// <summary>
	/// 時間帯の画像
	/// </summary>
	[SerializeField]
	private tk2dSprite m_TimeZoneSprite;

	/// <summary>
	/// 時間帯の数
	/// </summary>
	[SerializeField]
	private int m_TimeZoneNum = 4;

	private int mSelect = 0;
	private int mTimeZone = 0;

	/// <summary>
	/// 選んでいる時間帯
	/// </summary>
	public int TimeZone
	{
		get { return mTimeZone; }
	}

	void OnEnable()
	{
		Re_CourseInfoSetUP();
	}

	/// <summary>
	/// 毎フレームの更新：選んでいるコースをゲームに伝える
	/// </summary>
	public void CourseInfoUpdate()
	{
		if (CourseNum() == 0)
		{
			return;
		}
		if ((int)Singleton<GameManager>.Instance.getCourseType() != mSelect)
		{
			Singleton<GameManager>.Instance.setCourseType((GameManager.CourseType)mSelect);
		}
	}

	/// <summary>
	/// ゲームのコースに合わせて選び直す
	/// </summary>
	public void Re_CourseInfoSetUP()
	{
		int courseNum = CourseNum();
		mSelect = courseNum == 0 ? 0 : Mathf.Clamp((int)Singleton<GameManager>.Instance.getCourseType(), 0, courseNum - 1);
		UpdateTimeZoneSprite();
	}

	/// <summary>
	/// 次のコースを選ぶ (最後の次は最初)
	/// </summary>
	private void PressRight()
	{
		int courseNum = CourseNum();
		if (courseNum == 0)
		{
			return;
		}
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		mSelect = (mSelect + 1) % courseNum;
	}

	private void PressTimeZoneRight()
	{
		if (m_TimeZoneNum <= 0)
		{
			return;
		}
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		mTimeZone = (mTimeZone + 1) % m_TimeZoneNum;
		UpdateTimeZoneSprite();
	}

	/// <summary>
	/// 決定ボタン：選んでいるコースのアイコンを押す
	/// </summary>
	private void PressGoStage()
	{
		if (CourseNum() == 0)
		{
			return;
		}
		m_CourseIcon[mSelect].gameObject.SendMessage("PressedStageSelectIcon");
	}

	private void UpdateTimeZoneSprite()
	{
		if (m_TimeZoneSprite)
		{
			m_TimeZoneSprite.SetSprite("icon_time_" + mTimeZone.ToString("D2"));
		}
	}

	private int CourseNum()
	{
		return m_CourseIcon == null ? 0 : m_CourseIcon.Length;
	}
}
