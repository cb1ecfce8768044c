/*
 * Picks which fish appear at a fishing spot and how big they are, and keeps sharks and regular
 * fish topped up across a stage. GenerationProbability loads its data assets in Awake.
 * SetTargetFish then rescales the per-kind weights, bends them for missions, versus play and
 * tournaments, rolls a fish count and a kind for each fish, and asks the named child
 * SchoolController to spawn each one around one shared base position, with a size from
 * getFiahSize; unless the tutorial fish is forced, SetNonTargetFish follows with its result.
 * StageFishGeneration gathers the SchoolController children of its object: in Mission play it
 * marks a boss point or fills attack-fish points in treasure-box missions, and in FreeFishing it
 * seeds initial sharks at shark points. After that seeding, Update adds sharks on a timer while
 * under a cap and refills regular fish when FishManager.FishAll falls below a threshold.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class GenerationProbability : MonoBehaviour
{
    [SerializeField,Tooltip("魚配置用深さ")] private FishInitPositionDepth mFishInitPositionDepth;

    /// <summary>
    /// Depth layers for placing fish; num follows the real layers, so its value 3 is their count.
    /// </summary>
    private enum FishInitPositionDepth
    {
        shallow = 0,
        deep,
        other,
        num
    };

    const int SeasonNum = 4;
    //そのスポットで出現する魚の数が格納されている
    InitFishingPointExcelData mData;

    //そのスポットで出現する魚のサイズが格納されている
    InitFishingPointFishSizeExcelData mFishSizeData;

    /// <summary>
    /// Cumulative percent weights for the number of target fish, where entry i is the chance of i +
    /// 1 fish. SetTargetFish adds them up in order and stops at the first running total above its
    /// roll, so {50, 30, 20} with a roll of 62 gives 2 fish. If the running total never passes the
    /// roll, no fish spawn and SetTargetFish returns false.
    /// </summary>
    [Header("そのスポットで出現する魚の数確率 設定されている層で決める")]
    [SerializeField]
    public int[] mSpotFishNumProbabilityShallow;

    [Header("対象魚数")]
    [SerializeField]
    public int mSpotTargetFishKindNum = 0;

    [Header("対象魚が二種類になる確率")]
    [SerializeField]
    public int mSpotFishKindNumProbability = 0;

    /// <summary>
    /// Parallel to mSpotTargetProbability: index i pairs a fish type with its weight, and Fishkinds
    /// stores these indices.
    /// </summary>
    [Header("対象魚種類番号")]
    [SerializeField]
    public FishManager.FishType[] mSpotTargetFishKind;

	/// <summary>
	/// Weights in percent. SetTargetFish overwrites them in place (generation rate, mission and
	/// tournament rules), so after Awake they no longer hold the inspector values.
	/// </summary>
	[Header("対象魚出現確率")]
    [SerializeField]
	public int[] mSpotTargetProbability;

    [Header("外道魚出現確率 設定されている層で決める")]
    [SerializeField]
    public int[] mSpotNonTargetFishNumProbabilityShallow;
    [Header("ターゲットが1匹の時")]
    [SerializeField]
    public int[] mSpotNonTargetFishNumProbability;
    [Header("ターゲットが2匹以上の時")]
    [SerializeField]
    public int[] mSpotNonTargetFishNumProbability2;

    [Header("外道種類数")]
    [SerializeField]
    public int mSpotNonTargetFishKindNum = 0;

    [Header("外道種類番号")]
    [SerializeField]
    public FishManager.FishType[] mSpotNonTargetFishKind;

    [SerializeField]
    [Header("外道魚出現確率")]
    public int[] mSpotNonTargetProbability;
    /// <summary>
    /// Passed with mBasePosition to every SetFishScaleNum call from this spot.
    /// </summary>
    [SerializeField]
    [Header("魚が出現する範囲")]
    public float mArea = 6.0f;

    /// <summary>
    /// Cumulative percent weights indexed by SchoolChild.SizeType and read by getFiahSize, so it
    /// needs at least SizeType.Num entries. When assist is active for the player level,
    /// SetTargetFish replaces it with the assist table.
    /// </summary>
    [Header("そのスポットで出現する魚のサイズ")]
    [SerializeField]
    public float[] mSpotFishSizeProbability;
    [Header("チュートリアル用魚設定フラグ")]
    [SerializeField]
    public bool mTutorialForcedFish = false;
    [SerializeField, Header("魚を集める時のオブジェクトを使うフラグ")]
    private bool isFishSumally;
    //生成する時に使う
    [System.NonSerialized]
    public bool IsBossActive = false;//ボスが出現するかのフラグ
    /// <summary>
    /// Set by the first spawned school, so the base position is fetched only once per spot.
    /// </summary>
    bool mInitBasePosition = false;//基準座標が初期化しているか
    /// <summary>
    /// -1 until SetTargetFish rolls a non-zero fish count.
    /// </summary>
    int mMakeTargetFishNum = -1;//ターゲットの魚がその生け簀の出現数

    /// <summary>
    /// Taken from the first school's GetRandomBasePosition and reused for every later school at
    /// this spot, so all groups gather around one point.
    /// </summary>
    Vector3 mBasePosition = new Vector3(0.0f, 0.0f, 0.0f);//魚を集めるための基準となる座標

    /// <summary>
    /// Set to 1 in Awake, so SetTargetFish reports its group to the DeepFish counters.
    /// </summary>
    int procGroupNum = 0;  //生成する回数

    /// <summary>
    /// One entry per fish to spawn, each an index into mSpotTargetFishKind, filled by
    /// SetTargetFish.
    /// </summary>
    int[] Fishkinds;
    FishGenerationExcelData mFishGenerationInfo;


    // Use this for initialization
    void Awake()
    {
        // Every spot writes this global flag in Awake, so with several spots the value comes from
        // the last one to wake.
        Singleton<GameManager>.Instance.TutorialForcedFishFlag = mTutorialForcedFish;

        gameObject.SetActive(true);
        // Counts spots in GameManager; DebugFishTypeNum compares per-slot fish totals against this
        // count.
        Singleton<GameManager>.Instance.CountFishingPointNum++;

        // Loaded before SetTargetFish runs, because it reads mFishGenerationInfo for its rate
        // table.
        mData = Resources.Load<InitFishingPointExcelData>("Data/InitFishingPointExcelData");
        mFishSizeData = Resources.Load<InitFishingPointFishSizeExcelData>("Data/InitFishPointFishSize");
        mFishGenerationInfo = Resources.Load<FishGenerationExcelData>("Data/FishGenerationInfo");

        procGroupNum = 1;

        // For each free-map fish slot i, debug mode records the inspector weight of the first
        // target kind that matches that slot's fish type. It runs before SetTargetFish rewrites
        // the weights, so the raw values are recorded.
        if (Singleton<DebugManager>.Instance.DebugParams.IsDebugMode)
        {
            for (int i = 0; i < Singleton<GameManager>.Instance.GetFreeMapInfoPoint().FishType.Length; i++)
            {
                for (int j = 0; j < mSpotTargetFishKind.Length; j++)
                {
                    if (mSpotTargetFishKind[j] == Singleton<GameManager>.Instance.GetFreeMapInfoPoint().FishType[i])
                    {
                        Singleton<GameManager>.Instance.SetFishCreateAverage(i, mSpotTargetProbability[j]);
                        break;
                    }
                }
            }
            Singleton<GameManager>.Instance.SetFishPointCount();
        }
        // False when the count roll gives no fish or a school child is missing; SetNonTargetFish
        // receives it.
        bool Flag = SetTargetFish();

        if (!mTutorialForcedFish)
        {
            SetNonTargetFish(Flag);
        }
    }
    void ActiveFishPoint()
    {
        //アクティブな生け簀加算
        Singleton<GameManager>.Instance.CountFishingPointNum++;
    }

    public bool SetTargetFish()
    {
        // Course is only passed on to DebugFishTypeNum.
        int Course = (int)Singleton<GameManager>.Instance.getCourseType();

            for (int i = 0; i < mSpotTargetProbability.Length; i++)
            {

            // Zero weights are skipped, so a kind left out at this spot stays out.
            if (mSpotTargetProbability[i] == 0) continue;

            // The rate row is chosen by the fish type's numeric value: row j matches when j equals
            // (int)mSpotTargetFishKind[i]. That row rescales the weight using the end time and the
            // weather.
            for (int j = 0; j < mFishGenerationInfo.FishConditionGenerationRate.Length; j++)
            {
                if (((int)(mSpotTargetFishKind[i]) == j))
                {
                    mSpotTargetProbability[i] = mFishGenerationInfo.FishConditionGenerationRate[j].GetStageGenerationRate(
                        mSpotTargetProbability[i],
                        Singleton<GameManager>.Instance.GetEndTime(),
                        Singleton<GameManager>.Instance.getWeather()
                        );
                    break;
                }
            }
        }

        int MaxProbability = 0;
        int MaxProbabilityIndex = 0;
        int TargetProbability = 0;
        int TargetFishFlag = 0;
        // Read up front because the boss steps further down also use it.
        MissionInfoTbl.MissionInfo Mission = Singleton<GameManager>.Instance.GetMissionInformation;

        //ミッションの対象魚の出現確率を補正する
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
        {
            // FishType.Any as the first target leaves the weights unchanged.
            if (Mission.targetFishName[0] != FishManager.FishType.Any)
            {
                float TargetFishNum = 0;
                MaxProbability = mSpotTargetProbability[0];
                for (int i = 0; i < mSpotTargetProbability.Length; i++)
                {
                    if (MaxProbability < mSpotTargetProbability[i])
                    {
                        MaxProbability = mSpotTargetProbability[i];
                        MaxProbabilityIndex = i;
                    }
                    for (int j = 0; j < Mission.targetFishName.Length; j++)
                    {
                        if (mSpotTargetFishKind[i] == Mission.targetFishName[j])
                        {
                            TargetProbability = mSpotTargetProbability[i];
                            // Bit i marks slot i as a mission target; the next loop uses it to
                            // split the assist probability.
                            TargetFishFlag |= 1 << i;
                            TargetFishNum++;
                        }
                    }
                }
                // Replaces every weight with an equal share of AssistCreateProbability. Mission
                // fish split it among the spot's mission targets and the other kinds split it among
                // the rest. Example: 60 with 3 slots and 1 target gives the target 60 and each other
                // kind 30.
                for (int i = 0; i < mSpotTargetProbability.Length; i++)
                {
                    if ((TargetFishFlag & 1 << i) != 0)
                    {
                        // TargetFishNum is a float, so the target share is divided in floating
                        // point and then truncated, while the other kinds are rounded up.
                        mSpotTargetProbability[i] = (int)(Singleton<DefineTable>.Instance.FishParame.AssistCreateProbability / TargetFishNum);
                    }
                    else
                    {
                        mSpotTargetProbability[i] = Mathf.CeilToInt(Singleton<DefineTable>.Instance.FishParame.AssistCreateProbability / (mSpotTargetProbability.Length - TargetFishNum));
                    }
                }
            }
        }

        //大会の対象魚を一番出やすい魚と入れ替える
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
        {
            // Swaps the weights of the heaviest kind and the tournament target so the target
            // becomes the likeliest. For example, weights {50, 30, 20} with the target in slot 2
            // become {20, 30, 50}. Only the first mSpotTargetFishKindNum slots are scanned, ties
            // keep the earlier slot as heaviest, and if several kinds match, the last one is
            // swapped.
            if (Singleton<GameManager>.Instance.GetTournamentData.target[0] != FishManager.FishType.Any)
            {
                MaxProbability = mSpotTargetProbability[0];
                int TargetIndex = -1;
                for (int i = 0; i < mSpotTargetFishKindNum; i++)
                {
                    if (MaxProbability < mSpotTargetProbability[i])
                    {
                        MaxProbability = mSpotTargetProbability[i];
                        MaxProbabilityIndex = i;
                    }
                    for (int j = 0; j < Singleton<GameManager>.Instance.GetTournamentData.target.Length; j++)
                    {
                        if (mSpotTargetFishKind[i] == Singleton<GameManager>.Instance.GetTournamentData.target[j])
                        {
                            TargetProbability = mSpotTargetProbability[i];
                            TargetIndex = i;
                            break;
                        }
                    }
                }
                if (TargetIndex >= 0)
                {
                    mSpotTargetProbability[MaxProbabilityIndex] = TargetProbability;
                    mSpotTargetProbability[TargetIndex] = MaxProbability;
                }
            }
        }

        //各スポットでターゲットが何匹くるかの確率を出す(決定する)
        int RandomProbability = Utility.Random(0, 100);
        int TmpSpotNumProbability = 0;
        int SpotNumProbability = 0;

        // This roll picks the fish count against mSpotFishNumProbabilityShallow.
        RandomProbability = Utility.Random(0, 100);

        for (int i = 0; i < mSpotFishNumProbabilityShallow.Length; i++)
        {
            TmpSpotNumProbability += mSpotFishNumProbabilityShallow[i];

            if (TmpSpotNumProbability > RandomProbability)
            {
                SpotNumProbability = i + 1;
                break;
            }
        }

        // The forced tutorial spot always gets 3 fish, whatever the roll.
        if(mTutorialForcedFish && Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial)
        {
            SpotNumProbability = 3;
        }
        // No bucket was reached, so nothing spawns, and the DeepFish counters and
        // mMakeTargetFishNum stay as they were.
        if(SpotNumProbability == 0)
        {
            return false;
        }

        // Counts one group and SpotNumProbability fish in GameManager.
        if (procGroupNum != 0)
        {
            Singleton<GameManager>.Instance.DeepFishGroupAdd();
            Singleton<GameManager>.Instance.DeepFishAdd(SpotNumProbability);
        }

        mMakeTargetFishNum = SpotNumProbability;

        //それぞれの生け簀での魚を二種類にする確率
        //出現数が一匹のときには、無視してますで
        int TmpProbability = Utility.Random(0, 100);
        int SpotFishKindNum = 1;

        // A single fish is never split into two kinds.
        if (SpotNumProbability != 1)
        {
            if (mSpotFishKindNumProbability >= TmpProbability)
            {
                SpotFishKindNum = 2;

            }

        }

        //ランダムで出てきた数、生け簀生成
        int kindRoll = Utility.Random(0, 100);

        TmpSpotNumProbability = 0;

        Fishkinds = new int[SpotNumProbability];
        int ProbabilityIndex = 0;

        // Draws one kind per fish. Each hit rerolls in 0 to (100 minus the weight just chosen),
        // which makes it likelier that the next fish is a different kind. When no bucket is
        // reached, the fallback picks the heaviest kind but does not advance the index, so the
        // loop repeats for the same slot with the running total carried on. When every weight is
        // 0 there is nothing to carry on, so the fallback's kind (slot 0) is taken and the draw moves on.
        while (ProbabilityIndex < SpotNumProbability)
        {
            // -1 marks the slot as not yet filled, which the fallback test below checks.
            Fishkinds[ProbabilityIndex] = -1;

            //ターゲットの魚の種類を取得
            for (int i = 0; i < mSpotTargetProbability.Length; i++)
            {
                TmpSpotNumProbability += mSpotTargetProbability[i];

                // A zero weight never wins a slot, even when the running total already reaches the
                // roll.
                if (mSpotTargetProbability[i] != 0 && TmpSpotNumProbability >= kindRoll)
                {
                    Fishkinds[ProbabilityIndex] = i;
                    ProbabilityIndex += 1;
                    TmpSpotNumProbability = 0;

                    // Example: after a kind with weight 60 is drawn, the next roll comes from
                    // Utility.Random(0, 40).
                    kindRoll = Utility.Random(0, 100 - mSpotTargetProbability[i]);
                    break;
                }

                // Reached on the last kind when nothing was drawn this pass. The fallback takes
                // the heaviest weight, and among equal weights the first.
                if (Fishkinds[ProbabilityIndex] == -1 && i >= mSpotTargetProbability.Length - 1)
                {
                    int TmpFishNumber = 0;
                    int TmpFishProbabilityNumber = 0;
                    for (int j = 0; j < mSpotTargetProbability.Length; j++) {

                        if (TmpFishProbabilityNumber < mSpotTargetProbability[j])
                        {
                            TmpFishProbabilityNumber = mSpotTargetProbability[j];
                            TmpFishNumber = j;
                        }

                    }

                    Fishkinds[ProbabilityIndex] = TmpFishNumber;
                    if (TmpSpotNumProbability == 0) ProbabilityIndex += 1;
                }
            }
        }

        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
        {
            // In a boss mission with the boss flag set, the first fish is forced to the mission
            // target kind when the spot lists it. This lets the boss check in the spawn loop meet
            // it.
            if (Mission.conditionType == GameManager.ConditionType.BossMission && IsBossActive)
            {
                for (int k = 0; k < mSpotTargetFishKindNum; k++)
                {
                    if (mSpotTargetFishKind[k] == Mission.targetFishName[0])
                    {
                        Fishkinds[0] = k;
                        break;
                    }
                }
            }
        }

        //最後に一気に生け簀を発生させますよ。

        kindRoll = Utility.Random(0, 100);
        int makeIndex = -1;


        for (int i = 0; i < SpotNumProbability; i++)
        {
            makeIndex = Fishkinds[i];
            if (makeIndex == -1)
            {
                makeIndex = 0;
            }

            // The fish type's numeric value picks the child name from Bass3Define.InitPosFishName;
            // the forced tutorial spot uses type 1.
            int fishNum = (int)mSpotTargetFishKind[makeIndex];

            if(mTutorialForcedFish && Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial)
            {
                fishNum = 1;
            }

            DebugFishTypeNum(Course, fishNum);

            string mSpotFishString = (Bass3Define.InitPosChildName + Bass3Define.InitPosFishName[fishNum]);

            Debug.Log("FishSchoolの名前:" + mSpotFishString);

            // Schools are found by child name. A missing one logs an error and returns false,
            // leaving fish spawned earlier in this loop in place.
            Transform SchoolTransform = transform.Find(mSpotFishString);
            GameObject SchoolObject = null;

            if (SchoolTransform)
            {
                SchoolObject = transform.Find(mSpotFishString).gameObject;
            }
            else
            {
                Debug.LogError("存在しないFishSchoolのオブジェクトです:" + mSpotFishString);
                return false;
            }

            if (SchoolObject != null)
            {
                //設定されている場合は、出現させれる
                if (mInitBasePosition == false)
                {
                    SchoolController mSchoolController

                        = SchoolObject.GetComponent<SchoolController>();

                    mBasePosition = mSchoolController.GetRandomBasePosition();
                    mInitBasePosition = true;
                }

                // The assist table, chosen by the mission condition and fish type, replaces
                // mSpotFishSizeProbability for this fish and every later one here.
                if (Singleton<DefineTable>.Instance.FishParame.IsAssistActive(Singleton<GameManager>.Instance.PlayerLV))
                {
                    mSpotFishSizeProbability = Singleton<DefineTable>.Instance.FishParame.GetAssistSize(Singleton<GameManager>.Instance.GetMissionInformation.conditionType, fishNum);
                }

                SchoolChild.SizeType Size = getFiahSize((int)mSpotTargetFishKind[makeIndex]);

                if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
                {
                    // The boss spawns as Monster with the flag argument true. IsBossActive is then
                    // cleared so only one boss appears, and continue skips the normal spawn for
                    // this fish.
                    if (IsBossActive && mSpotTargetFishKind[makeIndex] == Mission.targetFishName[0])
                    {
                        SchoolChild.SizeType Boss1 = SchoolChild.SizeType.Monster;

                        SchoolObject.GetComponent<SchoolController>().SetFishScaleNum(

                               Boss1
                               , mBasePosition
                               , mArea
                               , true
                               );

                        IsBossActive = false;

                        continue;
                    }

                    // In boss missions, other fish that rolled Normal are raised to Big.
                    if (Mission.conditionType == GameManager.ConditionType.BossMission)
                    {
                        if(Size == SchoolChild.SizeType.Normal)
                        {
                            Size = SchoolChild.SizeType.Big;
                        }
                           
                    }
                }
                // The forced tutorial spot always uses Middle, overriding the earlier size.
                if (mTutorialForcedFish && Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial)
                {
                    Size = SchoolChild.SizeType.Middle;
                }

                SchoolObject.GetComponent<SchoolController>().SetFishScaleNum(
                   Size
                    ,mBasePosition
                    ,mArea
                    ,false
                    );

            }
            else
            {
                Debug.LogError("GenerationProbability name");
            }
        }

        return true;
    }

    /// <summary>
    /// Calls StageFishNum(i) for each stage slot whose free-map fish type (map info 0, current
    /// course) equals fishNum. It then sums GetStageFishNum separately for slot 1 and for the other
    /// slots, and compares each sum with CountFishingPointNum.
    /// </summary>
    void DebugFishTypeNum(int Course, int fishNum)
    {
		int mStaticFishNum = 0;
		int mStaticFishNum2 = 0;
		for (int i = 0; i < SaveData.PlayerData.StageFishSlotNum; i++)
		{
            if (fishNum == (int)
                Singleton<GameManager>.Instance.MapExcelData.MapInfo[0].FreeMap[(int)Singleton<GameManager>.Instance.getCourseType()].FishType[i])
            {
                Singleton<GameManager>.Instance.StageFishNum(i);
            }


            if (i !=1)
            {
                mStaticFishNum +=Singleton<GameManager>.Instance.GetStageFishNum(i);
            }
            else
            {
                mStaticFishNum2 += Singleton<GameManager>.Instance.GetStageFishNum(i);
            }
		}
        if (mStaticFishNum != Singleton<GameManager>.Instance.CountFishingPointNum)
        {
            int c = Singleton<GameManager>.Instance.CountFishingPointNum;
            c = Singleton<GameManager>.Instance.CountFishingPointNum;
		}
		if (mStaticFishNum2 != Singleton<GameManager>.Instance.CountFishingPointNum)
		{
			int c = Singleton<GameManager>.Instance.CountFishingPointNum;
			c = Singleton<GameManager>.Instance.CountFishingPointNum;
		}
	}

    /// <summary>
    /// Rolls a float from 0 to 100 and returns the first SizeType whose running total of
    /// mSpotFishSizeProbability reaches it. With {20, 50, 30}, a roll of 65 passes 20, reaches 70
    /// and gives index 1. If the totals never reach the roll, Small is returned.
    /// </summary>
    public SchoolChild.SizeType getFiahSize(int fishNum)
    {
        float Proba = Utility.Random(0.0f, 100.0f);
        float NeedRate = 0;

        for (int i = 0; i < (int)SchoolChild.SizeType.Num; i++)
        {
            NeedRate += mSpotFishSizeProbability[i];
            if (NeedRate >= Proba)
            {
                return (SchoolChild.SizeType)i;
            }
        }

        return SchoolChild.SizeType.Small;
    }

    /// <summary>
    /// Zero until the first school of this spot spawns.
    /// </summary>
    public Vector3 BasePosition
    {
        get
        {
            return mBasePosition;
        }
    }
}

public class StageFishGeneration : Singleton<StageFishGeneration>
{
    /// <summary>
    /// Counted against SharkCreate_MaxNum in Update and pruned by FishOnCheck.
    /// </summary>
    [NoPlayConstField]
    public List<Fish> ExtraShark = new List<Fish>();

    //魚が出現する加減点
    SchoolController[] mFishPoint;
    /// <summary>
    /// Points whose first fish type is an attack fish, or the children of a "shark" object; extra
    /// sharks are added only here.
    /// </summary>
    SchoolController[] mSharkFishPoint;
    //初期値の余分に発生するサメの情報
    bool isExtraSharkCreate = false;
    PlayerInfoData mPlayerInfoData;
    /// <summary>
    /// Seconds since the last extra-shark check, reset after each SharkCreate_WaitTime.
    /// </summary>
    float mExtraTime = 0;
    /// <summary>
    /// Seconds since the last fish-count check, reset after each FishNumInvestigateTime.
    /// </summary>
    float mExtraFisNumTime = 0;
    /// <summary>
    /// Order in which shark points get sharks. mSharkCount is the index into it and the number of
    /// sharks placed since the last reshuffle.
    /// </summary>
    int[] mSharkRandomNum;
    int mSharkCount = 0;

    FishGenerationExcelData mFishGenerationInfo;


    // Use this for initialization
    void Awake()
    {
        mPlayerInfoData = Resources.Load("Data/PlayerInfo") as PlayerInfoData;

        mFishGenerationInfo = Resources.Load<FishGenerationExcelData>("Data/FishGenerationInfo");

        // Mission play reads its points, applies the mission condition, then drops the array.
        if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission)
        {
            mFishPoint = GetComponentsInChildren<SchoolController>();
            MissionFishChangeActive();
        }
        else if (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
        {
            // A child named "shark" holds the shark points; without it, CheckSharkPoint picks them
            // by fish type.
            if (transform.Find("shark"))
            {
                mFishPoint = GetComponentsInChildren<SchoolController>();
                mSharkFishPoint = transform.Find("shark").GetComponentsInChildren<SchoolController>();
            }
            else
            {

                CheckSharkPoint();
            }
            //余分に魚を発生させる場合
            InitSurvivalSharkCreate();

        }
    }


    void MissionFishChangeActive()
    {
		// Only the boss and treasure-box conditions change anything; other conditions just drop
		// the point array.
		switch (Singleton<GameManager>.Instance.GetMissionInformation.conditionType)
		{

			case GameManager.ConditionType.BossMission:
				CreateBossMissionFish();
				break;

			case GameManager.ConditionType.TreasureBox:
				CreateTreasure();
				break;
		}
        mFishPoint = null;
	}

    void CreateBossMissionFish()
    {
        List<SchoolController> CreatePointList = new List<SchoolController>();
        MissionInfoTbl.MissionInfo Mission = Singleton<GameManager>.Instance.GetMissionInformation;
        // Distances are measured in the XZ plane, ignoring height.
        for (int i = 0; i < mFishPoint.Length; i++)
        {
            Vector2 C1;
            C1.x = Singleton<PlayerManager>.Instance.Player.transform.position.x;
            C1.y = Singleton<PlayerManager>.Instance.Player.transform.position.z;

            Vector2 C2;
            C2.x = mFishPoint[i].transform.position.x;
            C2.y = mFishPoint[i].transform.position.z;

            bool ActiveFish = false;
			// Only points whose added fish types include the mission's first target are
			// candidates.
			for (int j = 0; j < mFishPoint[i].getAddFishType().Length; j++)
            {
                if (mFishPoint[i].getAddFishType()[j] == Mission.targetFishName[0])
                {
                    ActiveFish = true;
                    break;
                }
            }
            //ミッション達成する魚以外はいらない
            if (!ActiveFish)
            {
                continue;
            }

            // Only target points within half the cast length of the player can hold the boss. If
            // none qualify, no boss is placed.
            if (Utility.GetCircleToPointCollision(C1, C2, mPlayerInfoData.TackleStatus[0].CastLength / 2.0f))
            {
                CreatePointList.Add(mFishPoint[i]);
            }
        }

        //このボスミッションは出現地点にボスがランダムで出現
        int RandomPoint = Utility.Random(0, CreatePointList.Count);
        if (CreatePointList.Count > 0) CreatePointList[RandomPoint].IsBossActive = true;
        CreatePointList.Clear();
        CreatePointList = null;

    }
    /// <summary>
    /// Points without fish types are skipped, and only the first listed type decides whether a
    /// point is an attack-fish point.
    /// </summary>
    public void CheckSharkPoint()
    {
        mFishPoint = GetComponentsInChildren<SchoolController>();

        List<SchoolController> Temp = new List<SchoolController>();
        for (int i = 0; i < mFishPoint.Length; i++)
        {

            if (mFishPoint[i].getAddFishType().Length == 0)
            {
                continue;
            }

            if (Singleton<DefineTable>.Instance.FishParame.GetAttackFish(mFishPoint[i].getAddFishType()[0]))
            {
                Temp.Add(mFishPoint[i]);
            }

        }

        mSharkFishPoint = Temp.ToArray();
    }
    public void InitSurvivalSharkCreate()
    {
        int mSharkRandomCount = 0;
        // Sorting only the first SharkCreate_InitNum entries (fewer if there are fewer points)
        // puts them in point order for the walk below.
        mSharkRandomNum = Utility.MultipleRandom(mSharkFishPoint.Length, 0, mSharkFishPoint.Length);
        System.Array.Sort(mSharkRandomNum, 0, Mathf.Min(Singleton<DefineTable>.Instance.FishParame.SharkCreate_InitNum, mSharkRandomNum.Length));

        for (int i = 0; i < mSharkFishPoint.Length; i++)
        {
            // Every shark point is flagged for shark creation, even those that get no initial
            // shark.
            mSharkFishPoint[i].IsSharkCreate = true;
            // The first SharkCreate_InitNum entries of the shuffle are in ascending order, so
            // walking the points in order meets each of them and each gets an initial shark.
            if (mSharkRandomNum[mSharkRandomCount] == i&&mSharkCount< Singleton<DefineTable>.Instance.FishParame.SharkCreate_InitNum)
            {
                mSharkFishPoint[i].AddFish(1, true, true);
                mSharkCount++;
                mSharkRandomCount++;
            }

        }
        isExtraSharkCreate = true;
    }

    public void Update()
    {
        if (!isExtraSharkCreate) { return; }
        if (!Singleton<StageFlow>.Instance.IsTimeTimer) { return; }

        // Every SharkCreate_WaitTime seconds of running timer, sharks are added if the count is
        // below SharkCreate_MaxNum. The wait restarts even when the cap blocks the addition.
        if (mExtraTime > Singleton<DefineTable>.Instance.FishParame.SharkCreate_WaitTime)
        {

            if (ExtraShark.Count < Singleton<DefineTable>.Instance.FishParame.SharkCreate_MaxNum && mSharkFishPoint.Length > 0)
            {
                ExtraSharkCreate();
            }
            mExtraTime = 0;
        }
        mExtraTime += Time.deltaTime;

        //残りの出現数確認
        if (mExtraFisNumTime > Singleton<DefineTable>.Instance.FishParame.FishNumInvestigateTime)
        {

            mExtraFisNumTime = 0;
            // FishAll times 100 is compared as a percentage. With FishNumAddRate 30, a refill runs
            // once FishAll falls below 0.7.
            if (Singleton<FishManager>.Instance.FishAll * 100f < 100f - Singleton<DefineTable>.Instance.FishParame.FishNumAddRate)
            {
                SurvivalFishCreate();
            }
        }
        mExtraFisNumTime += Time.deltaTime;
    }

    /// <summary>
    /// The rate table is chosen by FishOnCount, and its entries are cumulative percent weights for
    /// 1, 2 and more sharks. For example, {70, 30} with a roll of 75 passes 70, reaches 100 and
    /// adds 2 sharks; if the sum never passes the roll, the count stays 0.
    /// </summary>
    public void ExtraSharkCreate()
    {
        int SpotNumProbability = 0;
        int RandomProbability = Utility.Random(0, 100);
        int TmpSpotNumProbability = 0;
        for (int i = 0; i < Singleton<DefineTable>.Instance.FishParame.GetSharkCreate_Rate(Singleton<FishManager>.Instance.FishOnCount).Length; i++)
        {
            TmpSpotNumProbability += Singleton<DefineTable>.Instance.FishParame.GetSharkCreate_Rate(Singleton<FishManager>.Instance.FishOnCount)[i];

            if (TmpSpotNumProbability > RandomProbability)
            {
                SpotNumProbability = Mathf.Clamp(i + 1, 0, Singleton<DefineTable>.Instance.FishParame.GetSharkCreate_Rate(Singleton<FishManager>.Instance.FishOnCount).Length);
                break;
            }
        }



        //mSharkRamdomで行う対象をちゃんと選択して配列の最後まで行ったらリセットか
        // Reshuffles once every point has had a turn (the first shark may have had the only
        // one), so mSharkCount is a valid index into mSharkRandomNum.
        if (  mSharkCount >= mSharkFishPoint.Length)
        {
            mSharkRandomNum = null;
            mSharkRandomNum = Utility.MultipleRandom(mSharkFishPoint.Length, 0, mSharkFishPoint.Length);
            mSharkCount = 0;
        }
        // The shark size table is set on the chosen point before AddFish, so that point's sharks
        // use the size rates for the current FishOnCount.
        mSharkFishPoint[mSharkRandomNum[mSharkCount]].mSpotFishSizeProbability = mFishGenerationInfo.SharkSizeRate_Single(Singleton<FishManager>.Instance.FishOnCount);
        mSharkFishPoint[mSharkRandomNum[mSharkCount]].AddFish(SpotNumProbability, true, true);
        mSharkCount++;
        
        Singleton<DebugManager>.Instance.DebugLog("魚が追加されました");

    }

    /// <summary>
    /// Ignored until the initial sharks are seeded.
    /// </summary>
    public void FishOnCheck(Fish fish)
    {
        if (!isExtraSharkCreate) { return; }
        ExtraShark.Remove(fish);
    }

    /// <summary>
    /// Takes DeleteFishNum off FishAllCreate. It then adds one regular fish to each non-attack
    /// point, visited in random order, stopping once the added count reaches DeleteFishNum, and
    /// finally resets DeleteFishNum to 0.
    /// </summary>
    public void SurvivalFishCreate()
    {

        Singleton<FishManager>.Instance.FishAllCreate -= Singleton<FishManager>.Instance.DeleteFishNum;

        int[] mMoreCreateRandom = Utility.MultipleRandom(mFishPoint.Length, 0, mFishPoint.Length);
        int mMoreCreateCount = 0;
        for (int i = 0; i < mFishPoint.Length; i++)
        {
            if(mFishPoint[mMoreCreateRandom[i]].getAddFishType().Length > 0 && !Singleton<DefineTable>.Instance.FishParame.GetAttackFish(mFishPoint[mMoreCreateRandom[i]].getAddFishType()[0])){
                mFishPoint[mMoreCreateRandom[i]].AddFish(1, true, true);
                mMoreCreateCount++;
            }
            if (mMoreCreateCount >= Singleton<FishManager>.Instance.DeleteFishNum)
            {
                break;
            }
        }
        Singleton<FishManager>.Instance.DeleteFishNum = 0;



    }

    /// <summary>
    /// Fills every attack-fish point. Its first count weight becomes the rounded shark decision
    /// rate, it is flagged for sharks, and it gets as many fish as its count-weight array has
    /// entries, with both flags false.
    /// </summary>
    public void CreateTreasure()
    {
        List<SchoolController> CreatePointList = new List<SchoolController>();
        for (int i = 0; i < mFishPoint.Length; i++)
        {
            if (mFishPoint[i].getAddFishType().Length > 0 && Singleton<DefineTable>.Instance.FishParame.GetAttackFish(mFishPoint[i].getAddFishType()[0]))
            {
                CreatePointList.Add(mFishPoint[i]);
            }
        }
        for (int i = 0; i < CreatePointList.Count; i++)
        {
            for (int j = 0; j < CreatePointList[i].mSpotFishNumProbability.Length; j++)
            {
                CreatePointList[i].mSpotFishNumProbability[0] = Mathf.RoundToInt(Singleton<DefineTable>.Instance.FishParame.GetSharkDecisionRate());
            }
            CreatePointList[i].IsSharkCreate = true;
            CreatePointList[i].AddFish(CreatePointList[i].mSpotFishNumProbability.Length, false,false);
        }

    }

}
