/*
 * Shows the result panel for a landed fish and applies the catch to game state. SettingText is the
 * entry point. It fills in the panel, pays coins and experience, and records the catch for bingo,
 * rankings, records, missions and tournament replay. It then starts WaitHideGUI, which hides the
 * panel after a set time. When experience causes a level-up, startMissionClear steps through a bit
 * mask of follow-up windows one at a time: Update delays the level-up window, and
 * CloseLevelUpGUIWindow moves on to the next one. CastingReturn and closeRectangle return the
 * player to casting, optionally through an ad, and no method here resets the tournament counters
 * between catches.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 着水GUI用クラス
/// 使用先：LandingGUI.prefab
/// </summary>
public class LandingGUI : GUIBase
{

	/// <summary>
	/// Number of stage-fish slots per course that are scanned in GetFishFlgData when a FreeFishing
	/// catch is flagged; only the first slot whose fish number matches gets set.
	/// </summary>
	private const int stageFishKind = 5;

	/// <summary>
    /// 魚の名前
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text m_NameText;

    /// <summary>
    /// 魚の重さ
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text m_WeightNumText;

    /// <summary>
    /// 魚の長さ
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text m_LengthText;

    /// <summary>
    /// 魚のコイン額
    /// </summary>
    [SerializeField]
    private UnityEngine.UI.Text m_CoinNumText;

    /// <summary>
    /// 「NEW RECORD」の画像
    /// </summary>
    [SerializeField]
    private GameObject m_NewRecordIcon;

    /// <summary>
    /// Size badge. SettingText picks its sprite from the fish's SizeType, or uses the boss badge
    /// for a boss fish.
    /// </summary>
    [SerializeField]
    private tk2dSprite mSizeSprite;

    /// <summary>
    /// Receives a text file name built from the fish type number, so the fish name it shows follows
    /// the current language.
    /// </summary>
    [SerializeField]
    private AutoTextSetter mFishNameAutoText;

    [SerializeField]
    private SpriteAlphaBouncingAnimation m_NewRecordEmission;

    /// <summary>
    /// リリース判定のテキストの、表示切替対象となるフレーム
    /// 0---ステージ条件以下の場合のフレーム
    /// 1---ターゲット魚じゃない場合のフレーム
    /// </summary>
    [SerializeField]
    private GameObject[] m_ReleaseFrame;

    /// <summary>
    /// リリース判定のテキスト
    /// 0---ステージ条件以下の場合のテキスト
    /// 1---ターゲット魚じゃない場合のテキスト
    /// </summary>
    [SerializeField]
    private Text[] m_ReleaseText;

    /// <summary>
    /// クリアフラグ
    /// </summary>
    private bool mOpenMissionClear = false;

    //経験値
    [SerializeField]
    private Text mExp;

    /// <summary>
    /// レベルアップのフラグ
    /// </summary>
    [SerializeField]
    private bool mLevelUpFlag;

    /// <summary>
    /// レベルアップGUI
    /// </summary>
    [SerializeField]
    private GameObject mLevelUpGUI;

    /// <summary>
    /// Course-release window; startMissionClear activates its GameObject for the CourseRelease step
    /// of the chain.
    /// </summary>
    [SerializeField]
    private FieldOpenGUI mFieldOpenGUI;

    [SerializeField]
    private int mFieldOpenCount = 0;

    /// <summary>
    /// 背景矩形
    /// </summary>
    [SerializeField]
    private tk2dSprite mBackRectangle;

    /// <summary>
    /// ウインドウを開く前の待ち時間がある場合のフラグ
    /// </summary>
    private bool mWindowWaitFlag = false;

    /// <summary>
    /// ウインドウを開く前の待ち時間がある場合の時間
    /// </summary>
    private float mWindowWaitTime = 0f;

    /// <summary>
    /// ライト
    /// ライト管理変数
    /// 着水中は消す
    /// </summary>
    [SerializeField]
    private Light m_LightUnder;

    /// <summary>
    /// ライト
    /// ライト管理変数
    /// 着水中に点ける
    /// </summary>
    [SerializeField]
    private Light m_LightLanding;

    /// <summary>
    /// 重さ単位
    /// </summary>
    [SerializeField]
    private Text mWeightUnit;

    /// <summary>
    /// 長さ単位
    /// </summary>
    [SerializeField]
    private Text mLengthUnit;

    /// <summary>
    /// シェアボタン
    /// </summary>
    [SerializeField]
    private GameObject mShareButton;

    /// <summary>
    /// シェア時のロゴ
    /// </summary>
    [SerializeField]
    private GameObject mShareLogo;

    /// <summary>
    /// 時間表示の親
    /// </summary>
    [SerializeField]
    private GameObject mTimeParent;
	
	/// <summary>
	/// ダブル
	/// </summary>
	[SerializeField]
	private GameObject mDouble;

    /// <summary>
    /// Tackle-release window; startMissionClear activates it for the TackleRelease step of the
    /// chain.
    /// </summary>
    [SerializeField]
    private GameObject m_TackleOpenGUI;

    /// <summary>
    /// 魚の画像
    /// </summary>
    [SerializeField,Header("魚の画像")]
    private tk2dSprite m_FishSprite;

    //武器ボタン
    [SerializeField,Header("武器ボタン")]
    private GameObject m_WeaponButton;

    /// <summary>
    /// One flag per tournament level. SettingText only ever sets these flags true and never clears
    /// them, so a level reached on an earlier catch still counts toward tournamentClear on later
    /// catches.
    /// </summary>
    private bool[] mLvCheck = new bool[Bass3Define.TournamentLvNum];

    /// <summary>
    /// Steps of the follow-up window chain after a level-up. Each value is used both as a step
    /// number and, shifted, as a bit in m_OpenLvStatusMask: step s is queued by bit 1 &lt;&lt; s.
    /// So LvUP is bit value 2, TackleRelease is 4 and CourseRelease is 8, and None has no bit.
    /// </summary>
    private enum OpenLvStatus
    {
		//何も出さない
		None = 0,
		//レベルアップGUI
		LvUP,
		//タックル解放GUI
		TackleRelease,
		//コース解放GUI
		CourseRelease
	}
	/// <summary>
	/// Bits of the steps still to show. startMissionClear clears each bit as its window opens, and
	/// a mask of 0 means the chain is finished.
	/// </summary>
	private OpenLvStatus m_OpenLvStatusMask = OpenLvStatus.None;
	/// <summary>
	/// Last step reached. startMissionClear only moves it forward, and SettingText resets it to
	/// None together with the mask for each catch.
	/// </summary>
	private OpenLvStatus m_OpenLvStatus = OpenLvStatus.None;

    /// <summary>
    /// Whether the share button may appear for this catch. It is true for Big or Monster fish and
    /// is set false again when the catch clears the mission.
    /// </summary>
    private bool mIsShareDrawButton = false;

    /// <summary>
    /// Tournament catches that count as targets, using the same tuna rule that sets
    /// designationKind.
    /// </summary>
    private int mReplayTargetFishNum = 0;
    /// <summary>
    /// Tournament catches recorded so far. It is also the next free index in the replay data
    /// arrays, so each catch writes one slot and then moves it on.
    /// </summary>
    private int mReplayFishNum = 0;
    /// <summary>
    /// Running sum of fish.Weight over tournament catches. It feeds the 15000 level check and the
    /// hundredths part of the ranking score.
    /// </summary>
    private float mReplayWeight = 0f;

    /// <summary>
    /// True while the return to casting goes through an interstitial ad; closeRectangle then skips
    /// its close sound and resets the flag.
    /// </summary>
    private bool isinterstitial = false;
    /// <summary>
    /// Output slots for AddPlayerExp, reset to false on every catch; isCourseRelease queues the
    /// course-release step when a level-up happens.
    /// </summary>
    private bool isGetTackle = false;
    private bool isCourseRelease = false;

    /// <summary>
    /// The follow-up window the chain has open now. Update activates it after the level-up delay,
    /// and CloseLevelUpGUIWindow hides it.
    /// </summary>
    private GameObject m_OpenedGUI = null;

    /// <summary>
    /// リリース判定のテキスト
    /// </summary>
    public enum ReleaseTextType : int
    {
        /// <summary>
        /// Indices into m_ReleaseFrame and m_ReleaseText. Num is the loop bound displayReleaseText
        /// uses for both arrays, so each array must hold at least Num elements once it is
        /// non-empty.
        /// </summary>
        Small = 0,
        NotTarget,
        Num
    }

	/// <summary>
	/// Runs on each opening, so the unit labels match the language check that SettingText uses when
	/// it converts values. It also resets the virtual pad's analog starting point.
	/// </summary>
	public override void OpenStart()
    {

        //単位の表記を英語と日本語で変える

        if (LanguageManager.Instance.CheckUSAEnglish())
        {
            mWeightUnit.text = Bass3Define.WeightUnit_en;
            mLengthUnit.text = Bass3Define.LengthUnit_en;
        }
        else
        {
            mWeightUnit.text = Bass3Define.WeightUnit_jp;
            mLengthUnit.text = Bass3Define.LengthUnit_jp;
        }
		Singleton<VirtualPad>.Instance.setInitAnalogKeyPoint();
    }

	/// <summary>
	/// Return-to-casting handler. With ads enabled it passes control to the ad flow, which later
	/// calls closeRectangle on this object by method name; with ads off it calls closeRectangle at
	/// once.
	/// </summary>
	public void CastingReturn()
	{
        if(mShareButton)
        {
            // The share button is hidden before leaving so it does not stay visible during the ad
            // or on the next panel.
            mShareButton.SetActive(false);

        }

        Singleton<InGameGUIManager>.Instance.FightEndTouchFlag = true;

        if (!Singleton<GameManager>.Instance.IsAdNoDisplay)
        {
            isinterstitial = false;
            // Registers closeRectangle by its method name as the ad flow's callback, so renaming
            // that method breaks the link silently.
            AdMobInterstitialManager.Instance.show_Action(gameObject, "closeRectangle", false);

            // If no interstitial is ready, the rectangle ad is shown and an interstitial is
            // requested for a later return. Otherwise the interstitial path is taken and
            // isinterstitial tells closeRectangle to skip its sound.
            if (!AdMobInterstitialManager.Instance.ShowInterstitial)
            {
                TormeToRectangle.Instance.Display();
                AdMobInterstitialManager.Instance.requestInterstitial();
                isinterstitial = false;
            }
            else
            {
                AdMobInterstitialManager.Instance.SetNextRequest();
                isinterstitial = true;
            }
            // Stops the stage timer while the ad is up; closeRectangle restarts it. A stopped
            // timer also makes a running WaitHideGUI hide the panel on its next frame.
            Singleton<StageFlow>.Instance.IsTimeTimer = false;
            Singleton<SoundManager>.Instance.PlaySE("seButton");
            // The rectangle ad is also told to send closeRectangle to this object when it closes.
            TormeToRectangle.Instance.SetSendObject(gameObject, "closeRectangle");
        }
        else
        {
            closeRectangle();
        }
	}

    /// <summary>
    /// Returns play to casting. It closes the ad and this panel, restarts the timer, switches the
    /// GUI, buttons and camera to casting, and destroys the landed fish. It then restores the
    /// overlays for the current mode and the lights, and sets the NPC pause flag.
    /// </summary>
    public void closeRectangle()
    {
        // A sound plays only when no interstitial was shown: the button sound when ads are off,
        // and the cancel sound when a rectangle ad was closed.
        if (!isinterstitial)
        {
            if (Singleton<GameManager>.Instance.IsAdNoDisplay)
            {
                Singleton<SoundManager>.Instance.PlaySE("seButton");
            }
            else
            {
                Singleton<SoundManager>.Instance.PlaySE("seCancel");
            }
        }
        isinterstitial = false;

        Singleton<GameManager>.Instance.CloseRectangle();
        // The panel's background rectangle is turned off here; nothing in SettingText turns it
        // back on.
        mBackRectangle.gameObject.SetActive(false);
        Singleton<StageFlow>.Instance.IsTimeTimer = true;

        Singleton<InGameGUIManager>.Instance.CloseGUI();
        // The GUI manager closes the open GUI first and then switches to the casting GUI with
        // virtual pad buttons; the camera change follows.
        Singleton<InGameGUIManager>.Instance.ChangeCastingGUI();
        Singleton<InGameGUIManager>.Instance.changeButton(CommonGUI.ButtonType.VirtualPad);

        Singleton<StageCameraManager>.Instance.ChangeCamera(StageCameraManager.CameraType.CastingCamera);

        //魚の情報を消す
        if (Singleton<FishManager>.Instance.FightFish)
        {
            // Destroys the landed fish and clears the reference, so later code sees no fight fish
            // instead of a destroyed object.
            Object.Destroy(Singleton<FishManager>.Instance.FightFish);
            Singleton<FishManager>.Instance.FightFish = null;
        }
        Singleton<StageFlow>.Instance.IsTimeTimer = true;

        Singleton<InGameGUIManager>.Instance.setPauseButtonActive(true);

        // Mission and VS restore either the VS ranking and NPC fish icons or the solo mission UI.
        // Tournament restores the ranking and NPC icons as well, and FreeFishing and Tutorial
        // restore neither.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
        {
            if (Singleton<GameManager>.Instance.GetMissionInformation.missionType == GameManager.MissionType.VS_Mission)
            {
                // VSミッションの時
                Singleton<MissionMoveGUI>.Instance.SetForcingRanking();
                Singleton<MissionMoveGUI>.Instance.RenderEnabled(true);
                Singleton<NpcGetFishIconGUI>.Instance.HideSprite(true);
            }
            else
            {
                // ソロミッションの時
                Singleton<SoloMissionGUI>.Instance.HideSoloMissionUi(true);
            }
        }
        else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
        {
            Singleton<MissionMoveGUI>.Instance.SetForcingRanking();
            Singleton<MissionMoveGUI>.Instance.RenderEnabled(true); 
            Singleton<NpcGetFishIconGUI>.Instance.HideSprite(true);
        }


        closeLandinglight();
        // Light swap back to underwater and the lure equip check both run after the mode overlays
        // are restored.
        Singleton<InGameGUIManager>.Instance.ConditionsLureEquipOpen();
        Singleton<GameManager>.Instance.NpcPauseFlag = true;
        // Runs NoneFishClear after 0.1 seconds, looked up by method name, so the string must match
        // that method's name.
        Invoke("NoneFishClear", 0.1f);
    }

    /// <summary>
    /// Hides the big-bass searcher icon; closeRectangle calls it through a short delayed Invoke.
    /// </summary>
    private void NoneFishClear()
    {
        Singleton<FishManager>.Instance.BigBassSearcherHideIcon();
    }

    /// <summary>
    /// リリース判定のテキストを表示するメソッド
    /// リリース判定のテキストは上記のメンバ定数を参照
    /// </summary>
    /// <param name="list">PlayerGetFishList情報</param>
    void displayReleaseText(PlayerManager.PlayerGetFishList list)
    {
        //リリースフレームとテキストの全てのオブジェクトを非アクティブに
        if (m_ReleaseFrame.Length == 0)
        {
            // An empty frame array means no release UI is set up, so the method neither hides nor
            // shows anything.
            return;
        }
        // Hides every release frame and text first, so the message from the previous catch does
        // not remain when this catch needs none.
        for (int i = 0; i < (int)ReleaseTextType.Num; i++)
        {
            m_ReleaseFrame[i].SetActive(false);
            m_ReleaseText[i].gameObject.SetActive(false);
        }

        //StageFish入手時はリリースチェックしない
        if (Singleton<GameManager>.Instance.GameStatus != GameManager.GameStatusNum.FreeFishing)
        {
            //ターゲット魚じゃない場合　【優先順位２番】
            if (!list.designationKind)
            {
                //下部フレームとテキストをアクティブに
                m_ReleaseFrame[(int)ReleaseTextType.NotTarget].SetActive(true);
                // This case is checked first, so a non-target fish shows only this message even
                // when it is also under size. In FreeFishing neither message is shown.
                m_ReleaseText[(int)ReleaseTextType.NotTarget].gameObject.SetActive(true);
            }
            //ターゲット魚だけどステージ条件以下【優先順位１番】
            else if (!list.smallOrMore)
            {
                //下部フレームとテキストをアクティブに
                m_ReleaseFrame[(int)ReleaseTextType.Small].SetActive(true);
                // The under-size message is shown only for a target fish whose smallOrMore is
                // false.
                m_ReleaseText[(int)ReleaseTextType.Small].gameObject.SetActive(true);
            }
        }
        return;
    }

	/// <summary>
	/// 一定時間計測後にGUIを消す
	/// </summary>
    private IEnumerator WaitHideGUI()
    {
        // Plays the landing jingle, then adds deltaTime each frame until Shot_LandingUITime
        // seconds have passed. For example, with a value of 3 at 60 fps that is about 180 frames.
        Singleton<SoundManager>.Instance.PlaySE("jingLanding");
        //一定時間待ってから次の画面に移る処理
        float time = 0;
        while (Singleton<DefineTable>.Instance.GameParame.Shot_LandingUITime > time)
        {
            //時間切れまたはタイマー停止中の場合　続きの処理を行わない
            if (Singleton<GameManager>.Instance.IsTimeUpFlag || !Singleton<StageFlow>.Instance.IsTimeTimer)
            {
                // Time-up or a stopped stage timer, such as during CastingReturn's ad flow, ends
                // the wait early. The panel is just hidden, and the clear window and weapon button
                // are skipped.
                GUI.SetActive(false);
                yield break;
            }
            time += Time.deltaTime;
            yield return null;
        }

        //時間切れの場合　続きの処理を行わない
        if (Singleton<GameManager>.Instance.IsTimeUpFlag || !Singleton<StageFlow>.Instance.IsTimeTimer)
        {
            // The same check runs again after the loop, because the flags can change during the
            // frame in which the loop ends.
            GUI.SetActive(false);
            yield break;
        }

        // Shows the clear window if the level-up chain has not shown it yet. Both places reset the
        // flag, so the window appears once per clearing catch.
        if (mOpenMissionClear)
        {
            Singleton<InGameGUIManager>.Instance.ClearGUI.SetActive(true);
            mOpenMissionClear = false;
            
        }

        //武器ボタンを表示
        m_WeaponButton.SetActive(true);

        //結果GUIを開かず自分自身を閉じる
        GUI.SetActive(false);
    }

    /// <summary>
    /// 魚の情報を描画
    /// オブジェクトにHideTextMeshを付けてレイヤーバトルのカメラの上に表示
    /// </summary>
    /// <param name="fish">対象お魚のFish</param>
	public void SettingText(Fish fish)
	{
        // The icon name is the FishIconName prefix plus the fish type number padded to two digits;
        // for example, type 7 adds "07".
        m_FishSprite.SetSprite(Singleton<DefineTable>.Instance.FishParame.FishIconName  + fish.getFishTypeNum().ToString("D2"));
        GUI.SetActive(true);

        StopCoroutine("WaitHideGUI");
        // Restarts the hide countdown from zero, so a catch made during an earlier countdown gets
        // the full display time. Stopping by name works only because the coroutine is also started
        // by name.
        StartCoroutine("WaitHideGUI");

        // Per-species table row, indexed by the fish type's integer value; its CoinNum and FishExp
        // lists are indexed by the integer SizeType.
        BassFishData fishbassData = Singleton<FishManager>.Instance.FishExcelData.BassFishData[(int)fish.getFishType()];
        if (fish)
        {
            //戦果が反映
            m_WeaponButton.SetActive(false);

            //ビンゴ用魚リセット
            if (Singleton<PlayerManager>.Instance.BingoFishStatus.Status != fish.getFishType())
            {
                // Counts consecutive catches of one species for bingo. A different species
                // restarts the count at 1 and the same species adds 1, so catching A, A, B gives
                // 1, 2, 1.
                Singleton<PlayerManager>.Instance.BingoFishStatus.Status = fish.getFishType();
                Singleton<PlayerManager>.Instance.BingoFishStatus.Num = 1;
            }
            else
            {
                ++Singleton<PlayerManager>.Instance.BingoFishStatus.Num;
                
            }
            if (Singleton<BingoGUI>.IsAlive)
            {
                // The bingo check runs only when a bingo GUI exists.
                Singleton<BingoGUI>.Instance.CheckBingoActive(Singleton<PlayerManager>.Instance.BingoFishStatus.Num);
            }

            // Switches to the landing light; closeLandinglight switches back when the player
            // returns to casting.
            startLandinglight();

            //サーバーに魚のデータを送る
            Singleton<GameManager>.Instance.IsFishingSendProfileData = true;

            //着水したお魚の重さと長さを取得
            float weight = fish.Weight;
            float centimeterSize = fish.CentimeterSize;
            if (LanguageManager.Instance.CheckUSAEnglish())
            {
                // US English shows pounds and inches: weight is multiplied by OneLbs and length is
                // divided by OneInch. Only these display copies change, and fish.Weight and
                // fish.CentimeterSize stay metric for records and rankings.
                weight = weight * Bass3Define.OneLbs;
                centimeterSize = centimeterSize / Bass3Define.OneInch;
            }

            //魚の重量と長さの表示
            m_WeightNumText.text = Utility.ToHalfAdjust(weight, 2).ToString("f2");
            // Both values are rounded to two decimals by ToHalfAdjust and then printed with
            // exactly two decimals.
            m_LengthText.text = Utility.ToHalfAdjust(centimeterSize, 2).ToString("f2");

            //獲得コインの表示
            int tmp = fishbassData.CoinNum[(int)fish.SizeType].Reward;
            // The coin reward comes from the size-type entry; outside Tutorial the same amount is
            // added to the player's money below.
            m_CoinNumText.text = tmp.ToString();	//魚のコイン表示

            // Read by the SizeType's integer value, so 0 picks monster and 3 picks small; a boss
            // then replaces this with its own badge.
            string[] sizeTypeFileName = { "monster", "big", "middle", "small" };
            mSizeSprite.SetSprite("g_fishsize_" + sizeTypeFileName[(int)fish.SizeType]);
            if (fish.IsBoss)
            {
                mSizeSprite.SetSprite("g_fishsize_boss");
            }

            //ファイルの名前で、言葉を変えてくいれる
            mFishNameAutoText.setTextFileName("common/fish_name_" + ((int)fish.getFishType()).ToString("D2"), 0);

            // The share button starts hidden for each catch. It is shown below only for Big or
            // Monster catches that cause no level-up, and it is hidden again on mission clear.
            mIsShareDrawButton = false;

            if(mShareButton)
            {
                mShareButton.SetActive(mIsShareDrawButton);
            }
            else
            {
                Singleton<DebugManager>.Instance.DebugLogError("シェアボタンがありません");
            }

            if (fish.SizeType == SchoolChild.SizeType.Big || fish.SizeType == SchoolChild.SizeType.Monster)
            {
                mIsShareDrawButton = true;
            }

            // Reset on every catch and overwritten by AddPlayerExp outside Tutorial. In Tutorial
            // they stay false and no follow-up windows are queued.
            isGetTackle = false;
            isCourseRelease = false;

            mLevelUpFlag = false;

            // Starts a fresh window chain for this catch, so steps left over from an earlier catch
            // are dropped.
            m_OpenLvStatusMask = OpenLvStatus.None;
            m_OpenLvStatus = OpenLvStatus.None;

            // Outside Tutorial the catch pays coins, experience and stamina, and the data is
            // saved. Experience and stamina use Reward times the coin coefficient rounded to a
            // whole number; for example, Reward 20 with a coefficient of 1.4 gives 20 times 1,
            // which is 20. Weekly experience takes the bare Reward.
            if (Singleton<GameManager>.Instance.GameStatus != GameManager.GameStatusNum.Tutorial)
            {
                //コインをプレイデータに入れる
                Singleton<GameManager>.Instance.AddPlayerMoney(tmp);

                //経験値を入れるかどうかを判断し、アップしたらレベルアップするかどうかを決定
                mLevelUpFlag = Singleton<GameManager>.Instance.AddPlayerExp(fishbassData.FishExp[(int)fish.SizeType].Reward * Mathf.RoundToInt(Singleton<ItemManager>.Instance.CoinUpCoefficient),out isGetTackle,out isCourseRelease);

                //元気ポイント加算
                Singleton<PlayerManager>.Instance.Player.AddStamina(fishbassData.FishExp[(int)fish.SizeType].Reward * Mathf.RoundToInt(Singleton<ItemManager>.Instance.CoinUpCoefficient));

                //週間経験値を加算
                Singleton<GameManager>.Instance.PlayerData.setWeeklyExp(fishbassData.FishExp[(int)fish.SizeType].Reward);

                if (mLevelUpFlag)
                {
					// Queues the first step. Value 2 is bit 1 << 1, which startMissionClear reads
					// as the LvUP step when the chain starts from None.
					m_OpenLvStatusMask |= OpenLvStatus.TackleRelease;
                    // Stamina is refreshed for the level-up before the window chain starts.
                    Singleton<PlayerManager>.Instance.Player.UpdateStamina();

                    // Reset so the level-up window's delay in Update counts from zero.
                    mWindowWaitTime = 0f;

                    if (isCourseRelease)
                    {
                        // Bit 1 << 3, which is 8, queues the CourseRelease step. The chain then
                        // shows the level-up window and, after it closes, the course-release
                        // window.
                        m_OpenLvStatusMask |= (OpenLvStatus)(1 << (int)OpenLvStatus.CourseRelease);
                    }
                    // Starts the chain now. mOpenMissionClear still holds its value from before
                    // this catch, and the clear window appears when the chain ends or when
                    // WaitHideGUI finishes, whichever comes first.
                    startMissionClear();
                }
                else
                {
                    //レベルアップしていない場合はボタンを表示しておく
                    if (mShareButton)
                    {
                        // With no level-up, Big and Monster catches get the share button right
                        // away.
                        mShareButton.SetActive(mIsShareDrawButton);
                    }
                }

                if (mExp)
                {
                    // The shown value uses the same rounded coefficient as the experience added.
                    mExp.text = (fishbassData.FishExp[(int)fish.SizeType].Reward * Mathf.RoundToInt(Singleton<ItemManager>.Instance.CoinUpCoefficient)).ToString();
                }
				
                //全データをセーブ
                Singleton<GameManager>.Instance.Save();
            }

            #region stageFish取得フラグ
            // FreeFishing catches count toward quests and add the point value for their size type.
            if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
            {
                Singleton<GameManager>.Instance.setQuestFish(fish.getFishType(), fish.SizeType);
                Singleton<PointScoreManager>.Instance.AddPoint((int)fishbassData.AddPoint[(int)fish.SizeType]);
            }
            #endregion stageFish取得フラグ

            //ランキングデータセット
            Singleton<GameManager>.Instance.PlayerData.SetFishRankingData(fish.getFishType(), fish.CentimeterSize, fish.Weight);
            // Rankings, overall and per course, get the metric values, not the converted display
            // values.
            Singleton<GameManager>.Instance.PlayerData.StageFishRanks[(int)Singleton<GameManager>.Instance.getCourseType()].SetFishRankingData(fish.getFishType(), fish.CentimeterSize, fish.Weight);

            //プレイデータを取得し、データを入力する
            PlayerManager.PlayerGetFishList tmp_list;
            // Catch record passed to displayReleaseText and then PlayerManager; its flags are
            // settled by game mode below.
            tmp_list = new PlayerManager.PlayerGetFishList();
            tmp_list.fishType = fish.getFishType();
            tmp_list.scale = (int)fish.SizeType;
            tmp_list.weight = fish.Weight;
            tmp_list.length = fish.CentimeterSize;
            tmp_list.hourTime = Singleton<StageFlow>.Instance.getTimeIndex();
            tmp_list.minuteTime = (int)Singleton<StageFlow>.Instance.getTimesCountTimer();
            tmp_list.gameTime = Singleton<StageFlow>.Instance.getGameTime();

            // Default keeper test on metric length. In Mission and VS it is replaced below by the
            // mission's own thresholds.
            if (tmp_list.length >= Singleton<GameManager>.Instance.KeeperSize)
            {
                tmp_list.smallOrMore = true;
            }
            else
            {
                tmp_list.smallOrMore = false;
            }

            if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
            {
                // ターゲット魚かどうか
                MissionInfoTbl.MissionInfo missionInfo = Singleton<GameManager>.Instance.GetMissionInformation;
                // Any in the first slot makes every species a target. Otherwise the loop stops
                // with true at the first match, and each miss sets false, so the result is false
                // only when no target matches.
                if (missionInfo.targetFishName[0] != FishManager.FishType.Any)
                {
                    for (int j = 0; j < missionInfo.targetFishName.Length; j++)
                    {
                        if (fish.getFishType() == missionInfo.targetFishName[j])
                        {
                            tmp_list.designationKind = true;
                            break;
                        }
                        tmp_list.designationKind = false;
                    }
                }
                else
                {
                    tmp_list.designationKind = true;
                }

                float necessaryFishWeight = 0;
                float necessaryFishLength = 0;

                // The thresholds come through LocalizeInfo, and the fish values below get the same
                // US conversion as the display before the comparison.
                necessaryFishWeight = Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight);

                necessaryFishLength = Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, false);

                float weihgts = tmp_list.weight;
                float lengths = tmp_list.length;

                // Weight and length must both reach their thresholds; for example, a fish heavy
                // enough but too short sets smallOrMore to false.
                if (LanguageManager.Instance.CheckUSAEnglish())
                {
                    weihgts = weihgts * Bass3Define.OneLbs;
                    lengths = lengths / Bass3Define.OneInch;
                }

                // 規定以上の魚かどうか
                if (weihgts >= necessaryFishWeight && lengths >= necessaryFishLength)
                {
                    tmp_list.smallOrMore = true;
                }
                else
                {
                    tmp_list.smallOrMore = false;
                }

                // 規定サイズタイプかどうか
                if (missionInfo.conditionType == GameManager.ConditionType.Solo_FishSizeType)
                {
                    // Size-type missions replace that result: a scale value at or below
                    // necessarySizeType passes, whatever the weight and length gave.
                    if (tmp_list.scale <= (int)missionInfo.necessarySizeType)
                    {
                        tmp_list.smallOrMore = true;
                    }
                    else
                    {
                        tmp_list.smallOrMore = false;
                    }
                }

                //セーブデータにミッション魚ゲットフラグ追加
                int targetIndex = 0;
                // With several targets, the matching index is saved as FishGetNum and its
                // GetFishFlag is set. If nothing matches, FishGetNum and targetIndex are left at
                // 0, and with a single target targetIndex stays 0.
                if (missionInfo.targetFishName.Length > 1)
                {
                    for (int j = 0; j < missionInfo.targetFishName.Length; ++j)
                    {
                        if (tmp_list.fishType == missionInfo.targetFishName[j])
                        {
                            Singleton<PlayerManager>.Instance.Player.FishGetNum = j;
                            targetIndex = j;
                            Singleton<PlayerManager>.Instance.Player.GetFishFlag[j] = true;
                            break;
                        }
                        else
                        {
                            Singleton<PlayerManager>.Instance.Player.FishGetNum = 0;
                            targetIndex = 0;
                        }
                    }
                }
                
                // Second designation pass, against the target at targetIndex only. The kind is
                // recorded with setFishKindType only while getFishKind reports it unrecorded and
                // the catch qualifies by size.
                if (missionInfo.targetFishName[targetIndex] != FishManager.FishType.Any)
                {
                    if (fish.getFishType() == missionInfo.targetFishName[targetIndex])
                    {
                        if (Singleton<PlayerManager>.Instance.getFishKind(fish.getFishType()) == false && tmp_list.smallOrMore == true)
                        {
                            Singleton<PlayerManager>.Instance.setFishKindType(fish.getFishType());
                        }
                        tmp_list.designationKind = true;
                    }
                    else
                    {
                        tmp_list.designationKind = false;
                    }
                }
                else
                {
                    tmp_list.designationKind = true;
                    if (Singleton<PlayerManager>.Instance.getFishKind(fish.getFishType()) == false && tmp_list.smallOrMore == true)
                    {
                        Singleton<PlayerManager>.Instance.setFishKindType(fish.getFishType());
                    }
                }
            }
            else if ( Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament )
            {
				// ターゲット魚かどうか
				bool tmpTargetFish = false;

				// tmpTargetFish becomes true when the fish matches any listed tournament target.
				for ( int j = 0; j < Singleton<GameManager>.Instance.GetTournamentData.target.Length; j++ )
				{
                    if (fish.getFishType() == Singleton<GameManager>.Instance.GetTournamentData.target[j])
                    {
                        //課題１槍一本釣行はターゲットのマグロが二種類
                        tmpTargetFish = true;
                    }
				}
                if (Singleton<GameManager>.Instance.GetTournamentData.target[0] != FishManager.FishType.Any)
				{
                    bool tournamentTuna = false;
                    for (int i = 0; i < Singleton<GameManager>.Instance.GetTournamentData.target.Length; i++)
                    {
                        // If any target is YellowfinTuna, both YellowfinTuna and BluefinTuna count
                        // as targets and other species do not. Otherwise a match with any listed
                        // target counts, and Any in the first slot accepts every catch.
                        if (Singleton<GameManager>.Instance.GetTournamentData.target[i] == FishManager.FishType.YellowfinTuna)
                        {
                            tournamentTuna = true;
                        }
                    }

                    if (tournamentTuna)
                    {
                        if (fish.getFishType() == FishManager.FishType.YellowfinTuna)
                        {
                            tmp_list.designationKind = true;
                        }
                        else if (fish.getFishType() == FishManager.FishType.BluefinTuna)
                        {
                            tmp_list.designationKind = true;
                        }
                        else
                        {
                            tmp_list.designationKind = false;
                        }
                    }
                    else if (tmpTargetFish)
                    {
                        tmp_list.designationKind = true;
                    }
                    else
                    {
                        tmp_list.designationKind = false;
                    }
                }
                else
                {
                    tmp_list.designationKind = true;
                }
			}
			else
			{
                // FreeFishing and Tutorial treat every catch as a target, so in Tutorial only the
                // keeper-length result can bring up a release message.
                tmp_list.designationKind = true;
			}

            //vec 1枚目のリリース判定のテキストを表示
            displayReleaseText(tmp_list);

            //お魚の種類をセット
            Singleton<PlayerManager>.Instance.SetGetFish(tmp_list);//「2種類以上の場合の対策」はSetGetFish内でやっている

            //ミッションクリアしたかどうか
            Singleton<InGameGUIManager>.Instance.IsClear = mOpenMissionClear = checkMissionClear(fish);

            // mOpenMissionClear also feeds IsClear; a catch that clears the mission never offers
            // the share button.
            if (mOpenMissionClear)
            {
                //共有機能拡張
                mIsShareDrawButton = false;

                if (mShareButton)
                {
                    mShareButton.SetActive(mIsShareDrawButton);
                }
            }

            //ソロミッションの現在達成状況を更新
            Singleton<SoloMissionGUI>.Instance.UpdateScore();

            if (Singleton<GameManager>.Instance.GameStatus != GameManager.GameStatusNum.Tutorial)
            {
                //モンスターの場合は6.0の方式で登録
                if (fish.SizeType == SchoolChild.SizeType.Monster)
                {
                    // Monster catches are also registered by species number, outside Tutorial
                    // only.
                    Singleton<GameManager>.Instance.addMonsterSizeFishing((int)(fish.getFishType()));
                }
            }

        }

        // Personal records, weekly data and stage-fish flags are skipped in Tutorial.
        if (Singleton<GameManager>.Instance.GameStatus != GameManager.GameStatusNum.Tutorial)
        {
            //1.記録更新していたら保存　
            float maxWeight = Singleton<GameManager>.Instance.getMaxWeight((int)(fish.getFishType()));
            float maxLength = Singleton<GameManager>.Instance.getMaxLength((int)(fish.getFishType()));
            // Fish number that the stage-fish slot scan below compares against.
            int tmpFishNumber = (int)(fish.getFishType());

            //魚のバナーに「NEW RECORD」を表示しない
            m_NewRecordIcon.SetActive(false);

            //記録更新していたら保存　記録更新のGUIを表示
            if (fish.Weight > maxWeight)
            {
				// A new record needs strictly more weight; equal weight does not count. The length
				// saved with it is this fish's length, even if an earlier fish was longer.
				Singleton<GameManager>.Instance.setMaxWeight((int)(fish.getFishType()), fish.Weight);
				Singleton<GameManager>.Instance.setMaxLength((int)(fish.getFishType()), fish.CentimeterSize);

                //魚のバナーに「NEW RECORD」を表示
                m_NewRecordIcon.SetActive(true);
            }

            //2. 毎週繰り返しランキングに登録（選択した魚の記録データと比較して内容で更新）
            bool IsWeeklyData = Singleton<GameManager>.Instance.setWeeklyFishData((int)(fish.getFishType()), fish.Weight, fish.CentimeterSize);
            // The weekly update flag is set only when setWeeklyFishData reports a change.
            if (IsWeeklyData)
            {
                Singleton<GameManager>.Instance.SetWeeklyFishDataUpdateFlag((int)(fish.getFishType()), IsWeeklyData);
            }

            //全データをセーブ
            Singleton<GameManager>.Instance.Save();

            #region StageFish入手フラグ
            if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
            {
                // Marks the first course slot that holds this fish's number; a fish in no slot
                // changes nothing.
                for (int i = 0; i < stageFishKind; i++)
                {
                    if (tmpFishNumber == Singleton<GameManager>.Instance.GetFishFlgData[(int)Singleton<GameManager>.Instance.getCourseType(), i])
                    {
                        Singleton<GameManager>.Instance.setFishFlag((int)Singleton<GameManager>.Instance.getCourseType(), i, true);
                        break;
                    }
                }
            }
            #endregion StageFish入手フラグ
        }

        #region 大会：ここからリプレイ用データ入手

        // Tournament catches also build replay data and level flags, and these add up in the
        // fields across calls.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
        {
            bool tmpTargetFish2 = false;

            // Target counting repeats the designation rule above: the tuna pair first, then the
            // listed targets, with Any counting every catch.
            for (int i = 0; i < Singleton<GameManager>.Instance.GetTournamentData.target.Length; i++)
            {
                //課題１槍一本釣行はターゲットのマグロが二種類
                if (fish.getFishType() == Singleton<GameManager>.Instance.GetTournamentData.target[i])
                {
                    tmpTargetFish2 = true;
                }
            }

            if (Singleton<GameManager>.Instance.GetTournamentData.target[0] != FishManager.FishType.Any)
            {
                bool tournamentTuna = false;
                for (int i = 0 ; i < Singleton<GameManager>.Instance.GetTournamentData.target.Length ; i ++)
                {
                    if (Singleton<GameManager>.Instance.GetTournamentData.target[i] == FishManager.FishType.YellowfinTuna)
                    {
                        tournamentTuna = true;
                    }
                }

                if (tournamentTuna)
                {
                    if (fish.getFishType() == FishManager.FishType.YellowfinTuna)
                    {
                        mReplayTargetFishNum++;
                    }
                    else if (fish.getFishType() == FishManager.FishType.BluefinTuna)
                    {
                        mReplayTargetFishNum++;
                    }
                    else
                    {
                        ;//何もしない
                    }
                }
                else if (tmpTargetFish2)
                { 
                    //ターゲットの魚を倒したとき＋１
                    mReplayTargetFishNum++;
                }
                else
                {
                    ;
                }
            }
            else
            {
                // With Any as the first target, every tournament catch adds to the target count.
                mReplayTargetFishNum++;
            }

            //情報を保存する用(タイマー)
            Singleton<GameManager>.Instance.TournamentReplayDataPlayer.PlayDataTime[mReplayFishNum] = (int)Singleton<StageFlow>.Instance.getGameTime();
            //情報を保存する用(魚種)
            Singleton<GameManager>.Instance.TournamentReplayDataPlayer.PlayDataFishKind[mReplayFishNum] = (int)fish.getFishType();
            //情報を保存する用(重さ)
            Singleton<GameManager>.Instance.TournamentReplayDataPlayer.PlayDataWeight[mReplayFishNum] = (int)(fish.Weight * 100f);
            //情報を保存する用(長さ)
            Singleton<GameManager>.Instance.TournamentReplayDataPlayer.PlayDataLength[mReplayFishNum] = (int)(fish.CentimeterSize * 100f);

            //重さ累積
            mReplayWeight += fish.Weight;

            //情報を保存する用(合計Num)
            ++mReplayFishNum;

            //課題達成の分かれ筋
            switch (Singleton<GameManager>.Instance.GetTournamentData.condition)
            {
                //重さ
                case GameManager.TournamentConditionType.TotalWeight:

                    // TotalWeight levels: levels 0 to 2 at 1, 2 and 3 target catches; level 3 for
                    // a target of size Big or larger under the tuna rule; level 4 once the summed
                    // weight reaches 15000 in fish.Weight units.
                    if (mReplayTargetFishNum >= 1)
                    {
                        mLvCheck[0] = true;
                    }
                    if (mReplayTargetFishNum >= 2)
                    {
                        mLvCheck[1] = true;
                    }
                    if (mReplayTargetFishNum >= 3)
                    {
                        mLvCheck[2] = true;
                    }

                    bool tournamentTuna2 = false;
                    for (int i = 0; i < Singleton<GameManager>.Instance.GetTournamentData.target.Length; i++)
                    {
                        if (fish.getFishType() == Singleton<GameManager>.Instance.GetTournamentData.target[i])
                        {
                            tournamentTuna2 = true;
                        }
                    }

                    bool tournamentTuna3 = false;
                    for (int i = 0; i < Singleton<GameManager>.Instance.GetTournamentData.target.Length; i++)
                    {
                        if (Singleton<GameManager>.Instance.GetTournamentData.target[i] == FishManager.FishType.YellowfinTuna)
                        {
                            tournamentTuna3 = true;
                        }
                    }

                    //クロマグ条件
                    if (tournamentTuna3)
                    {
                        if (fish.getFishType() == FishManager.FishType.YellowfinTuna)
                        {
                            // SizeType at or below Big means, under the size sprite order, a Big
                            // or Monster fish.
                            if (fish.SizeType <= SchoolChild.SizeType.Big)
                            {
                                mLvCheck[3] = true;
                            }
                        }
                        else if (fish.getFishType() == FishManager.FishType.BluefinTuna)
                        {
                            if (fish.SizeType <= SchoolChild.SizeType.Big)
                            {
                                mLvCheck[3] = true;
                            }
                        }
                        else
                        {
                            ;//何もしない
                        }
                    }
                    else if (tournamentTuna2)
                    {
                        if (fish.SizeType <= SchoolChild.SizeType.Big)
                        {
                            mLvCheck[3] = true;
                        }
                    }
                    else
                    {
                        ;//何もしない
                    }

                    // Compares the raw summed weight, not the hundredths stored in the replay
                    // arrays.
                    if (mReplayWeight >= 15000)
                    {
                        mLvCheck[4] = true;
                    }
                    break;

                    //釣果数
                case GameManager.TournamentConditionType.FishNum:
                    // FishNum levels: levels 0 to 3 at 1 to 4 target catches; level 4 at 5 catches
                    // of any species, counted by mReplayFishNum.
                    if (mReplayTargetFishNum >= 1)
                    {
                        mLvCheck[0] = true;
                    }
                    if (mReplayTargetFishNum >= 2)
                    {
                        mLvCheck[1] = true;
                    }
                    if (mReplayTargetFishNum >= 3)
                    {
                        mLvCheck[2] = true;
                    }
                    if (mReplayTargetFishNum >= 4)
                    {
                        mLvCheck[3] = true;
                    }
                    if (mReplayFishNum >= 5)
                    {
                        mLvCheck[4] = true;
                    }
                    break;

                    //最大長さ
                case GameManager.TournamentConditionType.MaxLength:
                    // MaxLength levels: levels 0 to 2 from the target count; level 3 for a Big or
                    // Monster target; level 4 for a target at or below Monster, which under the
                    // size sprite order means Monster only.
                    if (mReplayTargetFishNum >= 1)
                    {
                        mLvCheck[0] = true;
                    }
                    if (mReplayTargetFishNum >= 2)
                    {
                        mLvCheck[1] = true;
                    }
                    if (mReplayTargetFishNum >= 3)
                    {
                        mLvCheck[2] = true;
                    }

                    // Same tuna rule as the TotalWeight case, used twice below: once for the Big
                    // check and once for the Monster check.
                    bool tournamentTuna4 = false;
                    for (int i = 0; i < Singleton<GameManager>.Instance.GetTournamentData.target.Length; i++)
                    {
                        if (Singleton<GameManager>.Instance.GetTournamentData.target[i] == FishManager.FishType.YellowfinTuna)
                        {
                            tournamentTuna4 = true;
                        }
                    }

                    bool tournamentTuna5 = false;
                    for (int i = 0; i < Singleton<GameManager>.Instance.GetTournamentData.target.Length; i++)
                    {
                        if (fish.getFishType() == Singleton<GameManager>.Instance.GetTournamentData.target[i])
                        {
                            tournamentTuna5 = true;
                        }
                    }

                    //クロマグ条件
                    if (tournamentTuna4)
                    {
                        if (fish.getFishType() == FishManager.FishType.YellowfinTuna)
                        {
                            if (fish.SizeType <= SchoolChild.SizeType.Big)
                            {
                                mLvCheck[3] = true;
                            }
                        }
                        else if (fish.getFishType() == FishManager.FishType.BluefinTuna)
                        {
                            if (fish.SizeType <= SchoolChild.SizeType.Big)
                            {
                                mLvCheck[3] = true;
                            }
                        }
                        else
                        {
                            ;//何もしない
                        }
                    }
                    else if (tournamentTuna5)
                    {
                        if (fish.SizeType <= SchoolChild.SizeType.Big)
                        {
                            mLvCheck[3] = true;
                        }
                    }
                    else
                    {
                        ;//何もしない
                    }

                    //クロマグ条件
                    if (tournamentTuna4)
                    {
                        if (fish.getFishType() == FishManager.FishType.YellowfinTuna)
                        {
                            if (fish.SizeType <= SchoolChild.SizeType.Monster)
                            {
                                mLvCheck[4] = true;
                            }
                        }
                        else if (fish.getFishType() == FishManager.FishType.BluefinTuna)
                        {
                            if (fish.SizeType <= SchoolChild.SizeType.Monster)
                            {
                                mLvCheck[4] = true;
                            }
                        }
                        else
                        {
                            ;//何もしない
                        }
                    }
                    else if (tournamentTuna5)
                    {
                        if (fish.SizeType <= SchoolChild.SizeType.Monster)
                        {
                            mLvCheck[4] = true;
                        }
                    }
                    else
                    {
                        ;//何もしない
                    }
                    break;
            }


            //5課題それぞれの課題達成[true]or未達成[false]を判定し
            //0～５の課題達成数を数える
            int tournamentClear = 0;
            // Counts the level flags that are set, from 0 up to TournamentLvNum.
            for (int i = 0; i < Bass3Define.TournamentLvNum; i++)
            {
                if (mLvCheck[i] == true)
                {
                    tournamentClear++;
                }
            }

            //大会の日付と課題達成数からレベルIDを作成
            int todayData = (Singleton<NCMBEventManager>.Instance.EventCourseDay +
                             Singleton<GameManager>.Instance.TournamentIndex) / Bass3Define.TournamentNum;

            // Integer division groups the event day, then the level ID packs that group with the
            // cleared count; for example, group 3 with 4 levels cleared gives 34.
            int tournamentLvIDData = todayData * 10 + tournamentClear;
            Singleton<GameManager>.Instance.TournamentReplayDataPlayer.PlayDataLvID = tournamentLvIDData;
            // Taking part records the event week in the tournament's slot, and the player's score as
            // the ranking reads it: the week times FishNumIndexSort plus the total weight in hundredths.
            int eventWeek = Singleton<GameManager>.Instance.GetTournamentNum;
            Singleton<GameManager>.Instance.PlayerData.TournamentParticipation[eventWeek] = eventWeek;
            Singleton<GameManager>.Instance.TournamentReplayDataPlayer.RankingData = eventWeek * Bass3Define.FishNumIndexSort + (long)(mReplayWeight * 100f);
        }
        #endregion
		
		//全データをセーブ
		Singleton<GameManager>.Instance.Save();
	}


	/// <summary>
	/// 常時呼び出し
	/// レベルアップ画面ウインドウを開く際に一瞬待つ時間
	/// </summary>
	void Update()
	{
		if ( mWindowWaitFlag )
		{
			// Rises by 30 per second, half of 60 times deltaTime, so reaching 30 takes about one
			// second. At 60 fps each frame adds 0.5, and the window opens after 60 frames.
			mWindowWaitTime += ( 1f / 2f ) * 60f * Time.deltaTime;
			if ( mWindowWaitTime >= 30f )
			{
				mWindowWaitFlag = false;
				mWindowWaitTime = 0f;

                // Only the LvUP step sets the wait flag, so this delayed opening and the level-up
                // sound apply to the level-up window alone.
                m_OpenedGUI.SetActive(true);

				//課題クリアの時のとは違う音指定
				Singleton<SoundManager>.Instance.PlaySE("seLevelup");
			}
		}
		return;
	}

	/// <summary>
	/// ミッションのクリア条件を判定するメソッド
	/// </summary>
	/// <param name="fish">獲得した魚のインスタンス</param>
	/// <returns>クリア条件達成率 true:クリア条件達成false:クリア条件未達成</returns>
	public bool checkMissionClear(Fish fish)
	{
        // Returns whether the mission is cleared, judged from PlayerManager tallies after this
        // catch was handed to SetGetFish. TreasureBox missions clear on the treasure count alone,
        // without looking at the fish.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission ||
            Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
        {
            MissionInfoTbl.MissionInfo missionInfo = Singleton<GameManager>.Instance.GetMissionInformation;
            if (missionInfo.conditionType == GameManager.ConditionType.TreasureBox)
            {
                if ( Singleton<TreasureManager>.Instance.TreasureGetCount >= missionInfo.necessaryFishNum )
                {
                    return true;
                }
                return false;
            }
        }
        // Number of target entries matching this fish; a value of zero makes a fish-specific solo
        // mission fail at once.
        int targetFishNum = 0;						//ターゲットの対象魚種の合計(複数魚ミッション判定用)

        float weight = fish.Weight;
        float length = fish.CentimeterSize;
        // In US English, weight and length are converted to pounds and inches, as on the display.
        if (LanguageManager.Instance.CheckUSAEnglish())
        {
            weight = weight * Bass3Define.OneLbs;
            length = length / Bass3Define.OneInch;
        }

        //共通設定
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
        {
            MissionInfoTbl.MissionInfo missionInfo = Singleton<GameManager>.Instance.GetMissionInformation;
            if (missionInfo.missionType == GameManager.MissionType.Solo_Mission)
            {
                // Every solo condition first requires this fish to reach the mission weight. A
                // lighter fish returns false even if earlier catches already meet the count, and
                // the threshold then serves as the weight filter for the count conditions.
                float necessaryFishWeight = 0;//151

				//151_現在の魚の重量が規定重量以上の場合は魚種判定より変数に魚重量格納
				if ( weight >= Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.necessaryFishWeight ) )
				{
					necessaryFishWeight = Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.necessaryFishWeight );
				}
				//151_判定対象魚の重量が規定重量に到達していなかった場合は抜ける
				else
				{
					return false;
				}
                //ミッション対象魚種適用
                if (missionInfo.targetFishName[0] == FishManager.FishType.Any)
                {
                    // Any-species missions record the kind only for fish at keeper length or
                    // longer, measured in metric.
                    if (fish.CentimeterSize >= Singleton<GameManager>.Instance.KeeperSize)
                    {
                        Singleton<PlayerManager>.Instance.setFishKind(fish.getFishType());
                    }
                    // Each case compares a PlayerManager tally with the mission number. A case
                    // that falls short breaks out, and the method ends with false.
                    switch (missionInfo.conditionType)
                    {
						//自己記録釣果数
						case GameManager.ConditionType.Solo_FishNum:
							if ( Singleton<PlayerManager>.Instance.getFishNum() >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

						//自己記録総重量
						case GameManager.ConditionType.Solo_FishTotalWeigtht:
							if ( Singleton<PlayerManager>.Instance.getTotalWeight() >= Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.fishGrossWeight ) )
							{
								return true;
							}
							break;

						//厳選魚種の規定数釣果 
						case GameManager.ConditionType.Solo_FishNumKide:
							if ( Singleton<PlayerManager>.Instance.getFishKindNum() >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

						//規定重さ以上の釣果数
						case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                            if (Singleton<PlayerManager>.Instance.getFishNum(necessaryFishWeight) >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;

						//規定サイズ以上
						case GameManager.ConditionType.Solo_FishSize:
							if ( Singleton<PlayerManager>.Instance.getFishNum_Length( Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength( missionInfo.necessaryFishLength, missionInfo.targetFishName[0] != FishManager.FishType.Any ) ) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

						//規定のサイズタイプ以上
						case GameManager.ConditionType.Solo_FishSizeType:
							if ( Singleton<PlayerManager>.Instance.getFishNum_SizeType( missionInfo.necessarySizeType ) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

						//モンスターサイズ以上
						case GameManager.ConditionType.BossMission:
							if ( Singleton<PlayerManager>.Instance.getFishNum_SizeType( SchoolChild.SizeType.Monster ) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;
                    }
                }
                else
                {
                    // Counts the matches so that a non-target fish can end the check early.
                    for (int i = 0; i < missionInfo.targetFishName.Length; i++)
                    {
                        if (fish.getFishType() == missionInfo.targetFishName[i])
                        {
                            targetFishNum++;
                        }
                    }

                    if (targetFishNum == 0)
                    {
                        return false;
                    }

                    int fishNum = 0;
                    float totalWeigth = 0;
                    //複数魚ミッションシングルの合計を取得
                    if (missionInfo.fishConditionType == GameManager.FishConditionType.Single)
                    {
                        // Single: tallies over all listed targets are summed; for example, targets
                        // A and B with 2 and 1 catches give 3 against necessaryFishNum.
                        // Solo_FishWeigthtThatsAll counts only this fish's species.
                        switch (missionInfo.conditionType)
                        {
						//自己記録釣果数
						case GameManager.ConditionType.Solo_FishNumKide:	//課題10の処理
						case GameManager.ConditionType.Solo_FishNum:
                            for (int i = 0; i < missionInfo.targetFishName.Length; ++i)
                            {
                                fishNum += Singleton<PlayerManager>.Instance.getFishNum(missionInfo.targetFishName[i]);
                            }
                            if (fishNum >= missionInfo.necessaryFishNum)
                            {
                                return true;
                            }
                            break;

							//自己記録総重量
							case GameManager.ConditionType.Solo_FishTotalWeigtht:
								for ( int i = 0; i < missionInfo.targetFishName.Length; ++i )
								{
									totalWeigth += Singleton<PlayerManager>.Instance.getTotalWeight( missionInfo.targetFishName[i] );
								}
								if ( totalWeigth >= Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.fishGrossWeight ) )
								{
									return true;
								}
								break;

							//規定重さ以上の釣果数
							case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
                                fishNum += Singleton<PlayerManager>.Instance.getFishNum(fish.getFishType(), necessaryFishWeight);
                                if (fishNum >= missionInfo.necessaryFishNum)
                                {
                                    return true;
                                }
                                break;

						//規定サイズ以上
						case GameManager.ConditionType.Solo_FishSize:
							for ( int i = 0; i < missionInfo.targetFishName.Length; i++ )
							{
								fishNum += Singleton<PlayerManager>.Instance.getFishNum_Length( Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength( missionInfo.necessaryFishLength, missionInfo.targetFishName[i] != FishManager.FishType.Any ) );
							}
							if ( fishNum >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

							//規定のサイズタイプ以上
							case GameManager.ConditionType.Solo_FishSizeType:
								for ( int i = 0; i < missionInfo.targetFishName.Length; i++ )
								{
									fishNum += Singleton<PlayerManager>.Instance.getFishNum_SizeType( missionInfo.targetFishName[i], missionInfo.necessarySizeType );
								}
								if ( fishNum >= missionInfo.necessaryFishNum )
								{
									return true;
								}
								break;

							//モンスターサイズ以上
							case GameManager.ConditionType.BossMission:
							if ( Singleton<PlayerManager>.Instance.getFishNum_SizeType( SchoolChild.SizeType.Monster ) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;
                        }
                    }
                    //複数魚ミッションマルチの合計を取得
                    else
                    {
                        // Multi: each of the first two targets must reach necessaryFishNum on its
                        // own, so 3 of A and 1 of B fails a need of 2. Total weight and the weight
                        // count look only at this fish's species.
                        switch (missionInfo.conditionType)
                        {
						//自己記録釣果数
						case GameManager.ConditionType.Solo_FishNumKide:	//課題10の処理
						case GameManager.ConditionType.Solo_FishNum:
                            //複数 like たぬきとアナゴ２匹ずつ
                            if (Singleton<PlayerManager>.Instance.getFishNum(missionInfo.targetFishName[0]) >= missionInfo.necessaryFishNum &&
                                Singleton<PlayerManager>.Instance.getFishNum(missionInfo.targetFishName[1]) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

							//自己記録総重量
							case GameManager.ConditionType.Solo_FishTotalWeigtht:
								if ( Singleton<PlayerManager>.Instance.getTotalWeight( fish.getFishType() ) >= Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.fishGrossWeight ) )
								{
									return true;
								}
								break;

							//規定重さ以上の釣果数
							case GameManager.ConditionType.Solo_FishWeigthtThatsAll:
								if ( Singleton<PlayerManager>.Instance.getFishNum( fish.getFishType(), Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.necessaryFishWeight ) ) >= missionInfo.necessaryFishNum )
								{
									return true;
								}
								break;

							//規定サイズ以上
							case GameManager.ConditionType.Solo_FishSize:
								if ( Singleton<PlayerManager>.Instance.getFishNum_Length( Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength( missionInfo.necessaryFishLength, missionInfo.targetFishName[0] != FishManager.FishType.Any ) ) >= missionInfo.necessaryFishNum
                                    && Singleton<PlayerManager>.Instance.getFishNum_Length(Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength(missionInfo.necessaryFishLength, missionInfo.targetFishName[1] != FishManager.FishType.Any)) >= missionInfo.necessaryFishNum )
								{
									return true;
								}
								break;

							//規定のサイズタイプ以上
							case GameManager.ConditionType.Solo_FishSizeType:
								if ( Singleton<PlayerManager>.Instance.getFishNum_SizeType( missionInfo.targetFishName[0], missionInfo.necessarySizeType ) >= missionInfo.necessaryFishNum && Singleton<PlayerManager>.Instance.getFishNum_SizeType( missionInfo.targetFishName[1], missionInfo.necessarySizeType ) >= missionInfo.necessaryFishNum )
								{
									return true;
								}
								break;

							//モンスターサイズ以上
							case GameManager.ConditionType.BossMission:
							if ( Singleton<PlayerManager>.Instance.getFishNum_SizeType( SchoolChild.SizeType.Monster ) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;
                        }
                    }
                    // A fish-specific solo mission that meets no case ends here with false.
                    return false;
                }
            }
            else//競争共通設定
            {
                // VS also requires this fish to reach the mission weight before any tally is
                // checked, and a lighter fish returns false.
                float necessaryFishWeight = 0;              //ミッションが要求してくるゲットしなければならない魚の重さ
                //魚重量判定 魚種類判定より
                if (weight >= Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight))
                {
                    necessaryFishWeight = Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb(missionInfo.necessaryFishWeight);
                }
                else
                {
                    return false;
                }

                //ミッション対象魚種適用
                if (missionInfo.targetFishName[0] == FishManager.FishType.Any)
                {
                    // Any-species VS checks use the tallies over all catches: a count filtered by
                    // weight, a count filtered by length, or the total weight.
                    switch (missionInfo.conditionType)
                    {
						//単発の重さ釣果数
						case GameManager.ConditionType.VS_SpeedFishingNum:
							if ( Singleton<PlayerManager>.Instance.getFishNum( necessaryFishWeight ) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

						//単発の全長釣果数
						case GameManager.ConditionType.VS_SpeedFishingLength:
							if ( Singleton<PlayerManager>.Instance.getFishNum_Length( Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength( missionInfo.necessaryFishLength, missionInfo.targetFishName[0] != FishManager.FishType.Any ) ) >= missionInfo.necessaryFishNum )
							{
								return true;
							}
							break;

							//累計釣果重量
						case GameManager.ConditionType.VS_SpeedFishingWeight:
							if ( Singleton<PlayerManager>.Instance.getTotalWeight() >= Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.fishGrossWeight ) )
							{
								return true;
							}
							break;
                    }
                }
                else//設定魚種が設定されている場合
                {
                    // With listed targets the tallies take the whole target array;
                    // VS_SpeedFishingLength compares the longest target catch with the mission
                    // length.
                    switch (missionInfo.conditionType)
                    {
							//単発の重さ釣果数
							case GameManager.ConditionType.VS_SpeedFishingNum:
								if ( Singleton<PlayerManager>.Instance.getFishNum( missionInfo.targetFishName, necessaryFishWeight ) >= missionInfo.necessaryFishNum )
								{
									return true;
								}
								break;

							//累計釣果重量
							case GameManager.ConditionType.VS_SpeedFishingWeight:
								if ( Singleton<PlayerManager>.Instance.getTotalWeight( missionInfo.targetFishName ) >= Singleton<GameManager>.Instance.LocalizeInfo.GetLbsToGlamb( missionInfo.fishGrossWeight ) )
								{
									return true;
								}
								break;

							//単発の全長釣果数
							case GameManager.ConditionType.VS_SpeedFishingLength:
								if ( Singleton<PlayerManager>.Instance.getMaxLength( missionInfo.targetFishName ) >= Singleton<GameManager>.Instance.LocalizeInfo.GetFtToLength( missionInfo.necessaryFishLength, false ) )
								{
									return true;
								}
								break;
                    }
                    return false;
                }
            }
        }
        // Tournament, FreeFishing and Tutorial catches, and any condition that is not met, reach
        // this line and return false.
        return false;
    }

    /// <summary>
    /// クリアが検出された時のメソッド
    /// </summary>
	void startMissionClear()
	{
		// Tutorial only sets TutorialLanding the first time and shows no follow-up or clear
		// windows.
		if ( Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial )
		{
			if ( !Singleton<InGameGUIManager>.Instance.TutorialLanding )
			{
				Singleton<InGameGUIManager>.Instance.TutorialLanding = true;
			}
			return;
		}

        // Moves m_OpenLvStatus forward until the next step's bit, 1 << (status + 1), is queued. An
        // empty mask, or a step past CourseRelease, ends the chain and shows the clear window if
        // one is pending. For example, mask 10 from None: the first call finds bit 2 and opens
        // LvUP. The next skips TackleRelease's bit 4, finds bit 8 and opens CourseRelease, and the
        // third sees an empty mask.
        while (((int)m_OpenLvStatusMask & (1 << ((int)m_OpenLvStatus + 1))) == 0)
        {
            if (((int)m_OpenLvStatusMask) == 0 || m_OpenLvStatus > OpenLvStatus.CourseRelease)
            {
                //クリアGUIを出す
                if (mOpenMissionClear)
                {
                    Singleton<InGameGUIManager>.Instance.ClearGUI.SetActive(true);
                    mOpenMissionClear = false;
                }
                return;
            }
            m_OpenLvStatus++;
        }
        // Clears the found bit before stepping forward, so the same step cannot open twice.
        m_OpenLvStatusMask = (OpenLvStatus)((int)m_OpenLvStatusMask & ~(1 << ((int)m_OpenLvStatus + 1)));
        m_OpenLvStatus++;

        switch (m_OpenLvStatus)
        {
            case OpenLvStatus.LvUP:
                // The level-up window is not activated here; Update does that after its delay. The
                // tackle and course windows open at once.
                mWindowWaitFlag = true;
                m_OpenedGUI = mLevelUpGUI;
                break;
            case OpenLvStatus.TackleRelease:
                //銛開放GUIを起動する
                m_OpenedGUI = m_TackleOpenGUI;
                m_OpenedGUI.SetActive(true);
                break;
            case OpenLvStatus.CourseRelease:
                //コース解放GUIを起動する
                m_OpenedGUI = mFieldOpenGUI.gameObject;
                m_OpenedGUI.SetActive(true);
                break;
        }

    }

    /// <summary>
    /// Closes the current follow-up window and lets startMissionClear open the next one or end the
    /// chain with the clear window.
    /// </summary>
    private void CloseLevelUpGUIWindow()
    {
        if (m_OpenedGUI.activeSelf)
        {
            m_OpenedGUI.SetActive(false);
        }

        startMissionClear();

        Singleton<SoundManager>.Instance.PlaySE("seButton");
    }

    /// <summary>
    /// シェアボタンのタッチ
    /// </summary>
    /// <returns>The share button.</returns>
    private IEnumerator TouchShareButton()
    {
        // Hides the button and the time display and shows the logo while the share runs. After two
        // seconds the logo and time display come back, and the button stays hidden.
        Singleton<SoundManager>.Instance.PlaySE("seButton");

        //シェアボタンが押されたとき
        if (mShareButton)
        {
            mShareButton.SetActive(false);
        }
        mShareLogo.SetActive(true);
        mTimeParent.SetActive(false);

        // ShareAction is called while the logo is showing and the time display is hidden.
        Singleton<GameManager>.Instance.ShareAction();

        yield return new WaitForSeconds(2f);

        if (mShareButton)
        {
            mShareButton.SetActive(false);

        }
        mShareLogo.SetActive(false);
        mTimeParent.SetActive(true);


    }

    /// <summary>
    /// Turns off the underwater light and turns on the landing light; closeLandinglight does the
    /// reverse.
    /// </summary>
    public void startLandinglight()
    {
        m_LightUnder.gameObject.SetActive(false);
        m_LightLanding.gameObject.SetActive(true);
    }

    public void closeLandinglight()
    {
        m_LightUnder.gameObject.SetActive(true);
        m_LightLanding.gameObject.SetActive(false);
    }
}
