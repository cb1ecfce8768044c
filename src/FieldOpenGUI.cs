using UnityEngine;

/// <summary>
/// コース解放のお知らせGUI
/// When shown, it presents the course that the player's level has opened last: the highest
/// entry of Bass3Define.OpenNeedLv that the level reaches.
/// </summary>
public class FieldOpenGUI : MonoBehaviour
{
	/// <summary>
	/// コース名の画像名 (コースの順)
	/// </summary>
	private readonly string[] CourseTitleName = new string[]
	{ "thunder", "circle", "north", "lake" };

	/// <summary>
	/// コース名表示
	/// </summary>
	[SerializeField]
	private tk2dSprite m_CourseTitle;

	/// <summary>
	/// コースマップ画像
	/// </summary>
	[SerializeField]
	private tk2dSprite m_Map;

	void OnEnable()
	{
		int lv = Singleton<GameManager>.Instance.PlayerLV;
		int openNum = 0;
		for (int i = 0; i < Bass3Define.OpenNeedLv.Length; i++)
		{
			if (Bass3Define.OpenNeedLv[i] <= lv)
			{
				openNum = i;
			}
		}
		// OpenNeedLv lists courses 0 and 1 the other way round, as the stage select icons read it.
		int course = (openNum == 0) ? 1 : ((openNum == 1) ? 0 : openNum);

		if (m_CourseTitle)
		{
			string lang = LanguageManager.Instance.NotJapaneseLanguage() ? "_en" : "_jp";
			m_CourseTitle.SetSprite("moji_fieldopen_" + CourseTitleName[course] + lang);
		}
		if (m_Map)
		{
			m_Map.SetSprite("g_map" + course.ToString("D2"));
		}
	}
}
