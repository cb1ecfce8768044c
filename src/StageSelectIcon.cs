/*
 * Handles a press on one course icon of the stage-select screen. PressedStageSelectIcon plays the
 * button sound and checks whether the course is open. A locked course opens CourseReleaseGUI; an
 * open one sets the GameManager course type and swaps the current screen for the mission or
 * free-fishing screen, depending on game status. The level lookup swaps courses 0 and 1 in
 * OpenNeedLv, as StageSelctGUI does.
 */
using UnityEngine;

public class StageSelectIcon : MonoBehaviour 
{
	/// <summary>
	/// Serves as the CourseType value, as the CourseReleaseFlag index and, apart from the 0/1 swap,
	/// as the OpenNeedLv index.
	/// </summary>
	[SerializeField]
	private int mStageSelectIndex;			//何ステージ目か

	[SerializeField]
	private GameObject m_CurrentStageSelectGUI;

	[SerializeField]				//戻るボタン等
	private MissionGUI m_MissionGUI;

	[SerializeField]
	private GameObject m_ConditionSelectGUI;
    [SerializeField]
    private GameObject m_RotationMissionGUI;

    [SerializeField]
    private CourseReleaseGUI m_CourseReleaseGUI;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
	
	}

	


	//選択されたアイコンの場合//
	private void PressedStageSelectIcon()
	{
        //開放判定をここでする
        int needLvIndex = (mStageSelectIndex == 0) ? 1 : ((mStageSelectIndex == 1) ? 0 : mStageSelectIndex);
        
        // The sound plays before the check, so locked and open presses both give feedback.
        Singleton<SoundManager>.Instance.PlaySE("seButton");

        //解禁できていなかったら
        if (Bass3Define.OpenNeedLv[needLvIndex] > Singleton<GameManager>.Instance.PlayerData.LV
            && !Singleton<GameManager>.Instance.PlayerData.BuyUpgrade
            && !Singleton<GameManager>.Instance.CourseReleaseFlag[mStageSelectIndex])
        {
            // The course is locked only when the level is too low, no upgrade was bought and its
            // release flag is clear; the swapped needLvIndex is passed on.
            m_CourseReleaseGUI.Open(needLvIndex);
            
        }
        else
        {
            Singleton<GameManager>.Instance.setCourseType((GameManager.CourseType)mStageSelectIndex);
            // Under other statuses the course type is still set, but no screen is switched.
            if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission)
			{
                PressMissionStageSelectIcon();
			}
			else if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
			{
				PressFreeFishingSelectIcon();
			}
        }
	}

    //ミッション画面
    private void PressMissionStageSelectIcon()
    {
        //アクティブ関係の調整
        if (m_CurrentStageSelectGUI)
        {
            m_CurrentStageSelectGUI.SetActive(false);
        }

        if (m_MissionGUI)
        {

            m_MissionGUI.MissionInfoUpdate();
            m_MissionGUI.gameObject.SetActive(true);
        }

        if (m_RotationMissionGUI)
        {
            // CurrentRotationGUI tells the mission GUI which rotation GUI was opened with it.
            m_RotationMissionGUI.SetActive(true);        //何が開いているのか教える
            m_MissionGUI.CurrentRotationGUI = m_RotationMissionGUI;

        }
    }

    //フリー画面
    private void PressFreeFishingSelectIcon()
    {
        m_ConditionSelectGUI.SetActive(true);
        m_CurrentStageSelectGUI.SetActive(false);
    }


}
