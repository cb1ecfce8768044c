/*
 * Fills a tank with fish when the scene starts, and can later move every fish to a new spot. Awake
 * measures the tank and its no-spawn area from each MeshCollider's largest vertex x and y, scaled
 * by the transforms. Start then rebuilds the player's saved fish when the saved flag marks this as
 * the player's own tank and its GUI is set; otherwise it spawns m_FishNum random fish. Each spawn
 * appends one entry to the inherited lists _roamers, mPosBuffer and mBaseWaypoints, with
 * FishNumber set to the loop index. ChangeBassPoint relies on that order when it overwrites entry
 * i.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Prime31.TransitionKit;

//魚が常時ランダムに配置される水槽
public class AquariumFishGenerator : SchoolController
{   
    /// <summary>
    /// Parent transform for every spawned fish; both spawn paths pass it to Instantiate.
    /// </summary>
    [SerializeField, Header("魚の集合地点")]
    GameObject m_FishSummary;
    
    /// <summary>
    /// Its MeshCollider's largest vertex x, after scaling, becomes mForbiddenEntry, the inner bound
    /// of the random spawn distance.
    /// </summary>
    [SerializeField, Header("配置禁止エリア")]
    GameObject	m_ForbiddenEntry;

    /// <summary>
    /// Number of random fish in a normal tank, and the number of entries requested for
    /// mCreatePosIndex.
    /// </summary>
    [SerializeField ,Header("生成する個数")]
    int m_FishNum;

    [SerializeField ,Header("マイ水槽のGUI")]
    private GameObject m_MyWaterTankGUI;

    [SerializeField ,Header("生成する場所")]
    private FishCreatePosManager m_FishCreatePosManager;

    /// <summary>
    /// Bit n set allows fish type n to spawn; a zero mask lets RandomCreateFish pick from every
    /// prefab instead.
    /// </summary>
    [SerializeField, Header("特定の魚のみのマスク"), EnumMask]
    private FishManager.FishType m_TargetFishTypeMask; //生育可能な魚

    //水槽の半径
    private float mAquariumRadius;

    //生成禁止範囲
    private float mForbiddenEntry;

    //水槽の高さ
    private float mAquariumHeight;

    /// <summary>
    /// Loaded in Awake and read only by CreateFish, for the size ranges of each fish type.
    /// </summary>
    private FishExcelData mFishData;

    [System.NonSerialized]
    public List<Fish> m_FishTask = new List<Fish>();

    /// <summary>
    /// Maps a fish number to a preset spawn point; filled only when m_FishCreatePosManager is set.
    /// </summary>
    private int[] mCreatePosIndex;

    /// <summary>
    /// Built in CreateAquarium from the mask; it stays null when the mask is zero, and
    /// RandomCreateFish reads it only when the mask is nonzero.
    /// </summary>
    private FishManager.FishType[] m_TargetFishType;


    public GameObject MyWaterTankGUI
    {
        get { return m_MyWaterTankGUI; }
    }


	//冒頭処理
	void Awake()
    {
        //水槽のメッシュ情報を取得
		Vector3[] vertices = this.gameObject.GetComponent<MeshCollider>().sharedMesh.vertices;

        //生成禁止区域の情報を取得
        Vector3[] forbiddenvertices = m_ForbiddenEntry.GetComponent<MeshCollider>().sharedMesh.vertices;

        //メッシュの情報から半径，高さ，生成禁止区域を割り出す
		for (int i = 0; i < vertices.Length; i++)
		{
			// Keeps the largest x and y; the fields start at 0, so a mesh lying wholly on the
			// negative side yields 0. Example: vertices reaching x = 0.5 with a local x scale of 4
			// give a radius of 2 after scaling.
			mAquariumRadius = mAquariumRadius < vertices[i].x ? vertices[i].x : mAquariumRadius;
			mAquariumHeight = mAquariumHeight < vertices[i].y ? vertices[i].y : mAquariumHeight;
        }
        for (int i = 0; i < forbiddenvertices.Length; i++)
        {
            mForbiddenEntry = mForbiddenEntry < forbiddenvertices[i].x ? forbiddenvertices[i].x : mForbiddenEntry;
        }
        //スケーリング
		mAquariumRadius *= this.transform.localScale.x;
		mAquariumHeight *= this.transform.localScale.y;
		// The no-spawn size is scaled by both the tank's x scale and the forbidden object's own x
		// scale.
		mForbiddenEntry *= this.transform.localScale.x * m_ForbiddenEntry.GetComponent<MeshCollider>().transform.localScale.x;

        //割り出した半径値，生成禁止エリアの値をデバッグログに書き込む
        Singleton<DebugManager>.Instance.DebugLog("AquariumFishGenerator:" + mAquariumRadius + " " + mForbiddenEntry);

        // マイ水槽かどうか
        if (m_MyWaterTankGUI != null)
        {
            // The tank GUI is shown only when the saved data marks this as the player's own tank.
            m_MyWaterTankGUI.SetActive(Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank);
        }

        // ロード処理
        mFishData = Resources.Load("Data/FishInfo") as FishExcelData;

        // 生成場所の割り当て順をランダムに決める
        if (m_FishCreatePosManager != null)
        {
            // mCreatePosIndex is indexed by fish number in RandomCreateFish and ChangeBassPoint, so the
            // preset points must cover m_FishNum and the roamer count.
            mCreatePosIndex = new int[m_FishNum];

            // The result is read as mCreatePosIndex[num] for each fish, so it needs one entry per
            // spawned fish, each a valid index into FishCreatePos.
            mCreatePosIndex = Utility.MultipleRandom(m_FishNum, 0, m_FishCreatePosManager.FishCreatePos.Length);
        }
    }

    //実行時処理
	void Start()
	{
        // Placement uses the sizes measured in Awake; the tank's collider is turned off only after
        // all fish exist.
        CreateAquarium();

        this.gameObject.GetComponent<MeshCollider>().enabled = false;
	}


	// create the requested number of children
	//子サポートの自動生成
	void CreateAquarium()
	{
        // マイ水槽の時は釣った魚を配置
        if (Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank && m_MyWaterTankGUI != null)
        {
            // FishSizeRankingList is read at indices 0 to num-1, so it needs at least GetFishNum()
            // entries.
            int num = Singleton<GameManager>.Instance.PlayerData.GetFishNum();

            for ( int i = 0; i < num; ++i)
            {
                 CreateFish(i, Singleton<GameManager>.Instance.PlayerData.FishSizeRankingList[i]);
            }
        }
        else
        {
            // マスクが設定されていれば
            if (m_TargetFishTypeMask != 0)
            {
                // マスクされた魚のリストを作成
                List<FishManager.FishType> targetFish = new List<FishManager.FishType>();
                // Example: a mask of 5 (bits 0 and 2) yields target types 0 and 2; bits at or
                // above FishKindNum are ignored.
                for (int fishType = 0; fishType < SaveData.PlayerData.FishKindNum; ++fishType)
                {
                    // マスクのフラグが存在したらリストに入れる
                    if (((int)m_TargetFishTypeMask & 1L << fishType) != 0)
                    {
                        targetFish.Add((FishManager.FishType)fishType);
                    }
                }

                // リストを配列にする
                m_TargetFishType = targetFish.ToArray();
            }

            // 通常の魚水槽の時
            for (int i = 0; i < m_FishNum; ++i)
            {
                // The loop index becomes the fish number, which also selects the preset point
                // through mCreatePosIndex.
                RandomCreateFish(i);
            }
        }
	}

    //ランダムな種類の魚を水槽内に生成する関数
    private void RandomCreateFish(int num)
    {
        int FishType = 0;

        // 魚のタイプ指定
        if (m_TargetFishTypeMask != 0)
        {
            // The upper bound of the draw is exclusive, so each listed type is equally likely.
            FishType = Mathf.Clamp(Utility.Random(0, m_TargetFishType.Length), 0, m_TargetFishType.Length - 1);
            // The drawn slot is mapped back to the real fish type, which then indexes
            // m_FishPrefab.FishPrefab.
            FishType = (int)m_TargetFishType[FishType];
        }
        else
        {
            FishType = Mathf.Clamp(Utility.Random(0, m_FishPrefab.FishPrefab.Length), 0, m_FishPrefab.FishPrefab.Length - 1);
        }

        //360度
        float angle = Utility.Random(-180, 180);

        float radian = angle * Mathf.Deg2Rad;
        Vector3 random = new Vector3(Mathf.Cos(radian), Mathf.Sin(radian), 0);

        //X軸，Z軸の符号をランダムに決める
        int sign = Utility.Random(0, 2);
        int sign2 = Utility.Random(0, 2);

        // Each axis gets a random sign, so x and z are drawn between the radius and the no-spawn
        // size on one side of the centre.
        float setZAxis = sign == 0 ? -1 : 1;
        float setXAxis = sign2 == 0 ? -1 : 1;

        //水槽に対してランダムな座標を生成
        Vector3 create_fish_pos = new Vector3(Utility.Random(mAquariumRadius * setXAxis, mForbiddenEntry * setXAxis), Utility.Random(-mAquariumHeight, mAquariumHeight), Utility.Random(mAquariumRadius * setZAxis, mForbiddenEntry * setZAxis));
        
        sign = Utility.Random(0, 2);
        sign2 = Utility.Random(0, 2);
        // Only this re-rolled sign is used below. A -1 makes the distance negative and sends the
        // fish opposite its drawn direction. Example: radius 2, no-spawn 0.5, direction (0.71, 0,
        // 0.71) and distance 1.2 put the fish about (0.85, 0, 0.85) from the tank before the
        // height is added.
        setZAxis = sign == 0 ? -1 : 1;

        //yだけ保存して
        float YPos = create_fish_pos.y;

        //yを0にして水平方向だけにする
        create_fish_pos.y = 0;

        //水槽の座標に，ランダムな座標を正規化して半径と禁止範囲の間のランダムな距離をかけた物を足して
        //魚が生成できる座標を求める
        Vector3 CreatePos = this.transform.position + create_fish_pos.normalized * Utility.Random(mAquariumRadius * setZAxis, mForbiddenEntry * setZAxis); ;

        // 事前に指定された場所に生成
        if (m_FishCreatePosManager != null)
        {
            // A preset point replaces the random spot, but the saved random height is still added
            // afterwards, so the fish sits up to mAquariumHeight above or below it.
            CreatePos = m_FishCreatePosManager.FishCreatePos[mCreatePosIndex[num]].position;
        }

        //さっき保存したYの値を足す
        CreatePos.y = YPos + CreatePos.y;

        // 求めた場所＆角度で魚を生成
        Fish fish = Instantiate(m_FishPrefab.FishPrefab[FishType], CreatePos, Quaternion.Euler(Vector3.zero), m_FishSummary.transform);
        
        //リストに追加
        m_FishTask.Add(fish);

        //生成した魚の情報を設定
        SchoolChild instance = fish.GetComponent<SchoolChild>();
        instance._spawner = this;
        instance.FishNumber = num;
        instance.StuckCounter = 1000f;
        // Random fish keep a zero basePos, while CreateFish uses the spawn spot.
        instance.basePos = Vector3.zero;
        // mPosBuffer, _roamers and mBaseWaypoints each gain one entry per fish in the same order,
        // so index i stays tied to fish i.
        mPosBuffer.Add(Vector3.zero);
        if (m_FishCreatePosManager != null)
        {
            instance.transform.localRotation = m_FishCreatePosManager.FishCreatePos[mCreatePosIndex[num]].localRotation;
        }
        _roamers.Add(instance);
        //親子関係に追加
        AddChildToParent(instance.transform);

        mBaseWaypoints.Add(CreatePos);
        // The school's swim area is the tank radius, reassigned with each fish.
        mBaseArea = mAquariumRadius;
    }

    //保存された魚をその大きさで生成する
    private void CreateFish(int num, SaveData.PlayerData.FishSizeRanking info)
    {
        float angle = Utility.Random(-180, 180);
        float radian = angle * Mathf.Deg2Rad;
        Vector3 random = new Vector3(Mathf.Cos(radian), Mathf.Sin(radian), 0);
        int sign = Utility.Random(0, 2);
        int sign2 = Utility.Random(0, 2);
        float setZAxis = sign == 0 ? -1 : 1;
        float setXAxis = sign2 == 0 ? -1 : 1;//0ならマイナス，1ならプラス

        // ランダムにいきなり生成
        Vector3 createPos = new Vector3(Utility.Random(mAquariumRadius * setXAxis, mForbiddenEntry* setXAxis), Utility.Random(-mAquariumHeight, mAquariumHeight), Utility.Random(mAquariumRadius * setZAxis, mForbiddenEntry* setZAxis));

        sign = Utility.Random(0, 2);
        sign2 = Utility.Random(0, 2);
        setZAxis = sign == 0 ? -1 : 1;

        // Y軸の値を保存しておく
        float fishY = createPos.y;
        createPos.y = 0;
        
        // 半径と生成禁止区域の間の距離で配置
        Vector3 CreatePos = this.transform.position + createPos.normalized * Utility.Random(mAquariumRadius * setZAxis, mForbiddenEntry * setZAxis); ;

        // 保存しておいたY軸の値を足す
        CreatePos.y = fishY + CreatePos.y;
        
        // 魚の長さからサイズを決める
        SchoolChild.SizeType sizetype = SchoolChild.SizeType.Monster;
        // Checks index 3 first and stops at the first range whose Total is at least the fish's
        // length; if none matches, Monster stays. Example: with totals 20, 30, 40, 50, a length of
        // 35 picks index 3, and a length of 60 keeps Monster.
        for ( int i = 3 ;i > -1; --i )
        {
            float Length = mFishData.BassFishData[(int)info.Fish].SizeRange[i].Total;
            if(Length >= info.FishLength)
            {
                sizetype = (SchoolChild.SizeType)i;
                break;
            }
        }
        mPosBuffer.Add(Vector3.zero);

        // The saved fish type is the same int that indexes both the prefab array and the size
        // table.
        Fish fish = Instantiate(m_FishPrefab.FishPrefab[(int)info.Fish], CreatePos, Quaternion.Euler(Vector3.zero), m_FishSummary.transform);
        m_FishTask.Add(fish);
        SchoolChild instance = fish.GetComponent<SchoolChild>();
        instance._spawner = this;
        instance.FishNumber = num;
        // Saved fish use their spawn spot as basePos.
        instance.basePos = CreatePos;
        instance.setSizeType(sizetype);

        // 初期位置への掃除を回避
        instance.StuckCounter = 1000f;
        _roamers.Add(instance);
        AddChildToParent(instance.transform);

        mBaseWaypoints.Add(CreatePos);
        mBaseArea = mAquariumRadius;
    }

    //魚の泳ぐ基準点を変える関数
    public void ChangeBassPoint()
    {
        // Each roamer is moved in place, and its index i also selects its preset point from
        // mCreatePosIndex.
        for(int i = 0; i < _roamers.Count;++i)
        {

            int FishType = Mathf.Clamp(Utility.Random(0, m_FishPrefab.FishPrefab.Length + 1), 0, m_FishPrefab.FishPrefab.Length - 1);
            float angle = Utility.Random(-180, 180);
            float radian = angle * Mathf.Deg2Rad;
            Vector3 random = new Vector3(Mathf.Cos(radian), Mathf.Sin(radian), 0);
            int sign = Utility.Random(0, 2);
            int sign2 = Utility.Random(0, 2);
            float setZAxis = sign == 0 ? -1 : 1;
            float setXAxis = sign2 == 0 ? -1 : 1;

            // ランダムにいきなり生成
            Vector3 createPos = new Vector3(Utility.Random(mAquariumRadius * setXAxis, mForbiddenEntry * setXAxis), Utility.Random(-mAquariumHeight, mAquariumHeight), Utility.Random(mAquariumRadius * setZAxis, mForbiddenEntry * setZAxis));
            sign = Utility.Random(0, 2);
            sign2 = Utility.Random(0, 2);
            setZAxis = sign == 0 ? -1 : 1;

            // Y軸の値を保存しておく
            float fishY = createPos.y;
            createPos.y = 0;
            
            // 半径と生成禁止区域の間の距離で配置
            Vector3 CreatePos = this.transform.position + createPos.normalized * Utility.Random(mAquariumRadius * setZAxis, mForbiddenEntry* setZAxis); ;

            // 魚の生成場所決めがあれば
            if (m_FishCreatePosManager != null)
            {
                CreatePos = m_FishCreatePosManager.FishCreatePos[mCreatePosIndex[i]].position;
            }



            // The entries at index i are replaced, so these lists keep one entry per fish.
            mPosBuffer[i] = Vector3.zero;
            // The height offset is added after the preset override, as in RandomCreateFish.
            CreatePos.y = fishY + CreatePos.y;
            _roamers[i].basePos = Vector3.zero;
            //魚の位置をランダムで決めた座標にもってく
            _roamers[i].transform.position = CreatePos;
            mBaseWaypoints[i] = CreatePos;

            
            // Runs only after this fish's position, basePos and base waypoint have been replaced.
            _roamers[i].SetRandomWaypointMulti();
        }
        //魚の泳ぐ範囲を指定
        mBaseArea = mAquariumRadius;
    }

    // マイ水槽に移動するかどうか
    private void PushChange()
    {
        Singleton<SoundManager>.Instance.PlaySE("seButton");

        // The tank choice is flipped, marked as changed, and saved before MainMenu is loaded.
        Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank = !Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank;
        if( Singleton<GameManager>.Instance.PlayerData.IsMyWaterTank)
        {
            // マイ水槽に移動した時に始めてここを通る
            Singleton<GameManager>.Instance.IsAboutAquarium = true;
        }

        // Set whichever way the flag was flipped; IsAboutAquarium is set only when switching to
        // the player's own tank.
        Singleton<GameManager>.Instance.IsChangeAquarium = true;
        Singleton<GameManager>.Instance.Save();
        Singleton<GameManager>.Instance.LoadNextScene("MainMenu");
            
    }
}
