/*
 * Persistent singleton that stores fishing-spot probability tables as public fields: fish-count
 * odds for shallow, deep and other spots, target and non-target fish kinds, and their appearance
 * odds. On Awake the kept instance loads InitFishingPointExcelData from Resources and fills only
 * the 4x4 shallow fish-count table. The other arrays keep whatever values are assigned in the
 * inspector or by other code.
 */
using UnityEngine;

// 初期化データのExcelデータ
public class AppInitFishPoint : Singleton<AppInitFishPoint>
{
    // シートで使用している(プレハブで指定する)初期化データ
    InitFishingPointExcelData mData;

    // そのスポットで出る魚の数確率 浅場
    [Tooltip("そのスポットで出現する魚の数確率 浅場")]
    [SerializeField]
    public int[,] mSpotFishNumProbabilityShallow;

    // そのスポットで出る魚の数確率 深場
    [Tooltip("そのスポットで出現する魚の数確率 深場")]
    [SerializeField]
    public int[] mSpotFishNumProbabilityDeep;

    // そのスポットで出る魚の数確率 その他
    [Tooltip("そのスポットで出現する魚の数確率 その他")]
    [SerializeField]
    public int[] mSpotFishNumProbabilityOther;
    
    // 対象魚がそのスポットに何種類あるか
    [Tooltip("対象魚数")]
    [SerializeField]
    public int mSpotTargetFishKindNum;

    [SerializeField]
    [Tooltip("対象魚が二種類になる確率")]
    public int[] mSpotFishKindNumProbability;

    // 対象魚の番号
    [SerializeField]
    [Tooltip("対象魚種類番号")]
    public int[] mSpotTargetFishKind;

    // 対象魚出現確率
    [Tooltip("対象魚出現確率")]
    [SerializeField]
    public int[] mSpotTargetProbability;

    // 浅い場所にいる外道魚出現確率
    [SerializeField]
    [Tooltip("外道魚出現確率 浅場")]
    public int[] mSpotNonTargetFishNumProbabilityShallow;

    // 深い場所にいる外道魚出現確率 
    [SerializeField]
    [Tooltip("外道魚出現確率 深場")]
    public int[] mSpotNonTargetFishNumProbabilityDeep;

    // 関係ない魚がいる時 外道魚出現確率
    [Tooltip("外道魚出現確率 その他")]
    [SerializeField]
    public int[] mSpotNonTargetFishNumProbabilityOther;

    // ターゲットが1匹以上いて、かつ浅場、普通、深場のどのかいるの時
    [SerializeField]
    [Tooltip("ターゲットが1匹以上の時")]
    public int[] mSpotNonTargetFishNumProbability;

    // そのスポットに外道魚が何種類ある
    [SerializeField]
    [Tooltip("外道種類数")]
    public int mSpotNonTargetFishKindNum;

    // 外道魚の番号
    [Tooltip("外道種類番号")]
    [SerializeField]
    public int[] mSpotNonTargetFishKind;

    // 外道出現確率
    [SerializeField]
    [Tooltip("外道魚出現確率")]
    public int[] mSpotNonTargetProbability;

    //-----------------------------------------------------------

    void Awake()
    {
        // 他に誰かいるなら（Instanceが自分でないなら）自分を破棄。
        if (this != Singleton<AppInitFishPoint>.Instance)
        {
            // Returning here means a duplicate never loads the asset or builds its own table.
            Destroy(this.gameObject);
            return;
        }

        DontDestroyOnLoad(this.gameObject);

		tk2dCamera mCamera;
		GameObject ob = GameObject.Find ("GUICamera");
		mCamera = ob.GetComponent<tk2dCamera>();

        mData = Resources.Load<InitFishingPointExcelData>("Data/InitFishingPointExcelData");

        // 釣り演出に使用する初期化データ
        mSpotFishNumProbabilityShallow          = new int[4, 4];
            // Row s of the table comes from sheets[0].list[s] and column i from that row's shallow
            // array, so list[2]'s value at index 3 lands in [2, 3]; sheet 0 needs at least four
            // rows with at least four values each, or indexing throws.
            for (int s = 0; s < 4; ++s)
            {
                for (int i = 0; i < 4; ++i)
                {
                    mSpotFishNumProbabilityShallow[s, i] = mData.sheets[0].list[s].mSpotFishNumProbabilityShallow[i];
                }
            }
        }
}
