using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each course's lock display and click collider on or off.
/// </summary>
public class StageSelctGUI :MonoBehaviour
{
    //クリック判定
    [SerializeField]
    private GameObject[] m_LockGUI;

    [SerializeField]
    private Text[] m_LookCoinNum;

    [SerializeField]
    private GameObject[] m_FishIcon;
    


    // Use this for initialization
    void Start()
    {
    }


    /// <summary>
    /// Runs on enable and again in every Update, so a course unlocked while the screen is open
    /// shows at once.
    /// </summary>
    private void OnEnable()
    {
        //解禁してるかどうか
        SettingLockGUI();

    }
    /// <summary>
    /// 各コースの解禁状態に合わせてロック表示を切り替える関数
    /// </summary>
    private void SettingLockGUI()
    {
        for (int i = 0; i < m_LockGUI.Length; ++i)
        {
            //解禁できてたら
            int needLvIndex = (i == 0) ? 1 : ((i == 1) ? 0 : i);

            // A course is open if the player's level reaches its OpenNeedLv entry needLvIndex (courses 0
            // and 1 swap places there, as StageSelectIcon reads it) or its release flag is set.
            if (Bass3Define.OpenNeedLv[needLvIndex] <= Singleton<GameManager>.Instance.PlayerData.LV || Singleton<GameManager>.Instance.CourseReleaseFlag[i])
            {
                m_FishIcon[i].SetActive(true);
                m_LockGUI[i].SetActive(false);
                // The collider sits on the lock object's parent; it is disabled so a locked course
                // ignores clicks.
                m_LockGUI[i].transform.parent.GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                m_FishIcon[i].SetActive(false);
                m_LockGUI[i].SetActive(true);
                m_LockGUI[i].transform.parent.GetComponent<BoxCollider>().enabled = false;
            }


            //全解禁
            if (Singleton<GameManager>.Instance.PlayerData.BuyUpgrade)
            {
                // Buying the upgrade overrides the lock test and opens every course.
                m_FishIcon[i].SetActive(true);
                m_LockGUI[i].SetActive(false);
                m_LockGUI[i].transform.parent.GetComponent<BoxCollider>().enabled = true;
            }


            //全解禁
            if (Singleton<DebugManager>.Instance.DebugParams.IsNotDrawLockIconFlag)
            {
                // The debug flag also opens every course, whatever the checks above decided.
                m_FishIcon[i].SetActive(true);
                m_LockGUI[i].SetActive(false);
                m_LockGUI[i].transform.parent.GetComponent<BoxCollider>().enabled = true;
            }

        }

    }

	// Update is called once per frame
	void Update () 
	{
        SettingLockGUI();     
	}
}
