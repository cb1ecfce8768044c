using UnityEngine;

/// <summary>
/// コース選択の回転GUI
/// The course icons stand on a ring; the arrows turn it one course at a time and the icon in
/// front is the chosen course (GameManager's course type). The time zone arrows pick the time
/// zone. The go button presses the front icon.
/// </summary>
public class RotationGUI_Fly : MonoBehaviour
{
	/// <summary>
	/// コースのアイコン (コースの順)
	/// </summary>
	[SerializeField]
	private Transform[] m_CourseIcon;

	/// <summary>
	/// 輪の半径 (ローカル座標)
	/// </summary>
	[SerializeField]
	private float m_Radius = 300.0f;

	/// <summary>
	/// 回る速さ (1秒あたりに縮める残りの割合)
	/// </summary>
	[SerializeField]
	private float m_RotationSpeed = 8.0f;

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
	/// 輪の今の角度 (度)。mSelect * 一コマの角度 に近づく
	/// </summary>
	private float mAngle = 0.0f;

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
	/// 毎フレームの更新：輪を回し、正面のコースをゲームに伝える
	/// </summary>
	public void CourseInfoUpdate()
	{
		if (CourseNum() == 0)
		{
			return;
		}
		mAngle = Mathf.Lerp(mAngle, mSelect * StepAngle(), Mathf.Clamp01(m_RotationSpeed * Time.deltaTime));
		PlaceIcons();
		if ((int)Singleton<GameManager>.Instance.getCourseType() != mSelect)
		{
			Singleton<GameManager>.Instance.setCourseType((GameManager.CourseType)mSelect);
		}
	}

	/// <summary>
	/// ゲームのコースに合わせて選び直し、輪をその位置に置く
	/// </summary>
	public void Re_CourseInfoSetUP()
	{
		int courseNum = CourseNum();
		mSelect = courseNum == 0 ? 0 : Mathf.Clamp((int)Singleton<GameManager>.Instance.getCourseType(), 0, courseNum - 1);
		mAngle = mSelect * StepAngle();
		PlaceIcons();
		UpdateTimeZoneSprite();
	}

	private void PressRight()
	{
		Turn(1);
	}

	private void PressLeft()
	{
		Turn(-1);
	}

	private void PressTimeZoneRight()
	{
		ChangeTimeZone(1);
	}

	private void PressTimeZoneLeft()
	{
		ChangeTimeZone(-1);
	}

	/// <summary>
	/// 決定ボタン：正面のコースのアイコンを押す
	/// </summary>
	private void PressGoStage()
	{
		if (CourseNum() == 0)
		{
			return;
		}
		m_CourseIcon[mSelect].gameObject.SendMessage("PressedStageSelectIcon");
	}

	/// <summary>
	/// 一コース回す (端は反対の端につながる)
	/// </summary>
	private void Turn(int add)
	{
		int courseNum = CourseNum();
		if (courseNum == 0)
		{
			return;
		}
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		int next = (mSelect + add + courseNum) % courseNum;
		// The ring keeps turning the short way across the wrap.
		mAngle += (next - mSelect - add) * StepAngle();
		mSelect = next;
	}

	private void ChangeTimeZone(int add)
	{
		if (m_TimeZoneNum <= 0)
		{
			return;
		}
		Singleton<SoundManager>.Instance.PlaySE("seButton");
		mTimeZone = (mTimeZone + add + m_TimeZoneNum) % m_TimeZoneNum;
		UpdateTimeZoneSprite();
	}

	private void UpdateTimeZoneSprite()
	{
		if (m_TimeZoneSprite)
		{
			m_TimeZoneSprite.SetSprite("icon_time_" + mTimeZone.ToString("D2"));
		}
	}

	/// <summary>
	/// アイコンを輪の上に並べる：角度 0 が正面 (手前の下)
	/// </summary>
	private void PlaceIcons()
	{
		for (int i = 0; i < CourseNum(); i++)
		{
			if (!m_CourseIcon[i])
			{
				continue;
			}
			float rad = (i * StepAngle() - mAngle) * Mathf.Deg2Rad;
			m_CourseIcon[i].localPosition = new Vector3(Mathf.Sin(rad) * m_Radius, 0.0f, -Mathf.Cos(rad) * m_Radius);
		}
	}

	private int CourseNum()
	{
		return m_CourseIcon == null ? 0 : m_CourseIcon.Length;
	}

	private float StepAngle()
	{
		return CourseNum() == 0 ? 0.0f : 360.0f / CourseNum();
	}
}
