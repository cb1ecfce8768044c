/*
 * Shows the weight-based tournament ranking. Opening it asks the cloud for the ranking and for the
 * player's own rank. Update then waits until no sync connections remain. It builds one scrolled
 * row for each qualifying ranker, fills in the player's own rank, weight and avatar, and hides the
 * tournament selection. Each row sends a TouchRanker message that reaches OpenProfile, which
 * fetches that ranker's profile; Update opens the profile screen once the fetch ends. m_CountNum
 * maps a ranking-array index to its row's name suffix, so OpenProfile and CloseProfile can find
 * and restyle the touched row.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// トーナメントランキングウエイト量表示
/// </summary>
public class TournamentRankingTotalWeightGUI : MonoBehaviour
{
	//オープン遷移の状態
	public enum OpenType
	{
		PauseState = 0,     //ポーズ状態からトーナメント選択を開く
		LandingState = 1,	//ランディングステートからトーナメント選択を開く
	}

	[SerializeField]
	private GameObject m_TournamentGUI;			//トーナメント選択
	[SerializeField]
	private ProfileGUI m_ProfileGUI;			//プロフィール
	[SerializeField]
	private GameObject m_ScrollViewContent;		//スクロールビュー
	/// <summary>
	/// The height of its sizeDelta is set to fit the number of rows built, so the scroll range
	/// follows the list length.
	/// </summary>
	[SerializeField]
	private RectTransform m_ContentRectTrans;	// コンテンツの矩形部分（クリック判定込み）
	[SerializeField]
	private Texture[] m_PlayerFaceImage;		// プレイヤーアイコン
	/// <summary>
	/// Indexed by a single decimal digit to draw a row's rank.
	/// </summary>
	[SerializeField]
	private Texture[] m_RankNumImage;			// 数字のテクスチャ
	[SerializeField]
	private GameObject m_BackButton;			// やめるボタン
	/// <summary>
	/// Four digit objects for the player's own rank, thousands at index 0 down to ones at index 3;
	/// index 3 also carries the minus sign.
	/// </summary>
	[SerializeField]
	private GameObject[] m_PlayerRankNum;		// プレイヤー順位
	[SerializeField]
	private Text m_PlayerName;					// プレイヤー名
	[SerializeField]
	private Text m_PlayerWeight;				// プレイヤーウエイト量
	[SerializeField]
	private GameObject mParent;					// 親
	[SerializeField]
	private GameObject mTournamentRankingTotalWeight;	// トーナメント総合ウエイトランキング
	/// <summary>
	/// Its Y position is reset for a fresh list and saved and restored around the back-key window
	/// in Update; rows are looked up by name under it.
	/// </summary>
	[SerializeField]
	private GameObject mContent;							// コンテンツの矩形部分（クリック判定なし）
	/// <summary>
	/// Indexed by Line.Texture: Plain for normal rows, Pressing for a row whose profile is being
	/// opened.
	/// </summary>
	[SerializeField]
	private Texture[] m_Line;							// 罫線
	[SerializeField]
	private AutoTextSetter mTournamentName;					// トーナメント名
	[SerializeField]
	private tk2dSprite mBackRectangle;						// やめるボタン背景の矩形
	[SerializeField]
	private Texture[] m_PlayerClothesImage;					// プレイヤー服のテクスチャ
	[SerializeField]
	private tk2dSprite mPlayerFace;							// プレイヤーの顔
	[SerializeField]
	private tk2dSprite mPlayerClothes;						// プレイヤーの服
	[SerializeField]
	private Text mWeightUnit;								// ウエイト単位

	/// <summary>
	/// トーナメント総合ウエイトランキング画面の状態
	/// </summary>
	private bool mIsActiveBoatMoveGUI = false;

	/// <summary>
	/// 遷移状態
	/// </summary>
	private OpenType mOpenType;
	//プロフィール画面に遷移する時に必要
	private int[] m_CountNum;   //選択したプレイヤーのナンバー
	/// <summary>
	/// Ranking-array index of the touched ranker, or 25 for the player's own profile; CloseProfile
	/// reads it to restore the row frame.
	/// </summary>
	private int m_IndexNum;		//何番目が選択されているのか
	/// <summary>
	/// Press position, compared in OpenProfile so that a drag, as when scrolling, does not open a
	/// profile.
	/// </summary>
	private Vector3 pushPos;	// クリックしている座標

	/// <summary>
	/// Set when a profile fetch is sent; Update consumes it once sync connections drop to zero.
	/// </summary>
	private bool mLoadProfileFlag = false;
	/// <summary>
	/// Day of the shown ranking; divided by Bass3Define.TournamentNum it gives the tournament index
	/// that entries must match.
	/// </summary>
	private int mEventCourseDay = -1;
	/// <summary>
	/// Up to this many rankers, the content keeps its fixed height and does not scroll.
	/// </summary>
	private const int ViewMax = 5;							// 最大表示数
	/// <summary>
	/// Caps the number of rows counted for the scroll height.
	/// </summary>
	private const int ViewScrollMax = 20;					// スクロール最大表示数
	/// <summary>
	/// Vertical step between rows, before resolution scaling.
	/// </summary>
	private const float AddHeightValue = 60.0f;             //ログが1つ増えるごとに加算する値
	private const float ReferenceWidth = 480.0f;
	private const float ReferenceHeight = -30.0f;
	private const float FixHeight = 300.0f;
	/// <summary>
	/// Entries heavier than this are skipped, so they are neither counted nor shown and do not take
	/// a rank.
	/// </summary>
	private const float WeightMax = 99999.99f;				// 最大ウエイト量
	/// <summary>
	/// Own ranks above this show a minus instead of digits.
	/// </summary>
	private const int RankMax = 9999;						// 最大順位
	/// <summary>
	/// Set by either Open overload; Update builds the list when it is true and all sync connections
	/// have finished.
	/// </summary>
	private bool mLoading = false;
	/// <summary>
	/// Last content Y seen while no back-key window was open.
	/// </summary>
	private float mSaveContentPosY;

	//カラー
	private readonly Color BlueColor = new Color(145.0f/255.0f, 158.0f/255.0f, 195.0f/255.0f);

	/// <summary>
	/// Initializes a new instance of the <see cref="TournamentRankingTotalWeightGUI"/> class.
	/// </summary>
	public TournamentRankingTotalWeightGUI()
	{
	}

	/// <summary>
	/// 初期化
	/// </summary>
	private void Start()
	{
		//プレイヤー名が入る配列の初期化
		m_CountNum = new int[25];
		// 25 matches the row limit of the build loop; -1 marks an index that has no row.
		for(int i = 0; i < 25; i++)
		{
			m_CountNum[i] = -1;
		}

	
	}

	/// <summary>
	/// 更新
	/// </summary>
	private void Update()
	{
		//クラウドからの読み込みが完了したら
		if(mLoading == true && NCMBEventManager.Instance.GetSyncConnectingCount() == 0)
		{
			// Cleared first so the list is built only once per open.
			mLoading = false;
			//親をアクティブ化
			mParent.SetActive(true);
			//ランキング情報を表示
			TournamentRankingTotalWeightInstantiate();
			//トーナメント選択を非アクティブ化
			m_TournamentGUI.SetActive(false);
		}

		//プロフィールのデータを取得できていたら
		if(mLoadProfileFlag == true && NCMBEventManager.Instance.GetSyncConnectingCount() == 0)
		{
			//親を非アクティブ化
			mParent.SetActive(false);
			//プロフィールを表示する
			m_ProfileGUI.openOwnProfileGUI(m_IndexNum, ProfileGUI.OpenProfileNum.TournamentRankingTotalWeight);
			// Cleared so the profile screen is opened only once per fetch.
			mLoadProfileFlag = false;
		}

		//クリックしている座標を取得
		if(Input.GetMouseButtonDown(0))
		{
			// Recorded on press so OpenProfile can measure how far the pointer moved before
			// release.
			pushPos = Input.mousePosition;
		}

		// With no back-key window open, the content Y is recorded every frame. With one open and
		// this screen shown, the recorded Y is put back each frame.
		if(GameManager.Instance.IsOpenBackKeyWindowFlag == false)
		{
			//保管しておく
			mSaveContentPosY = mContent.transform.position.y;
		}
		else
		{
			if(mParent.activeSelf == true)
			{
				//プロフィール設定から戻ってきたらYを設定しなおす（デフォルトで０になっている）
				mContent.transform.SetPositionY(mSaveContentPosY);
			}
		}
	}

	/// <summary>
	/// トーナメント総合ウエイトランキング状態を開く
	/// </summary>
	/// <param name="openType">App状態の遷移タイプ</param>
	public void OpenTournamentRankingTotalWeight(OpenType openType)
	{
		mOpenType = openType;
		// Set before the requests go out, so Update builds the list only after they have finished.
		mLoading = true;
		//ランキングデータを取得
		NCMBEventManager.Instance.GetTournamentRankingData(NCMBEventManager.Instance.EventCourseDay);
		//自分のランキングデータ取得
		NCMBEventManager.Instance.GetTournamentRankingDataOwnRank(NCMBEventManager.Instance.EventCourseDay, Bass3Define.TOURNAMENT_RANK_TYPE.TOURNAMENT_RANK_TYPE_WEIGHT);
	
		//自分自身を表示
		gameObject.SetActive(true);
	
		// Read only when the list is built, which happens in a later Update, so the late
		// assignment still takes effect.
		mEventCourseDay = NCMBEventManager.Instance.EventCourseDay;
	}
	/// <summary>
	/// Same as the first overload, but for an explicit day rather than the current event course
	/// day.
	/// </summary>
	public void OpenTournamentRankingTotalWeight(OpenType openType,int day)
	{
		mOpenType = openType;
		mLoading = true;
		//ランキングデータを取得
		NCMBEventManager.Instance.GetTournamentRankingData(day);
		//自分のランキングデータ取得
		NCMBEventManager.Instance.GetTournamentRankingDataOwnRank(day, Bass3Define.TOURNAMENT_RANK_TYPE.TOURNAMENT_RANK_TYPE_WEIGHT);
	
		//自分自身を表示
		gameObject.SetActive(true);
	
		mEventCourseDay = day;
	}
	/// <summary>
	/// 遷移した時の処理
	/// </summary>
	private void OnEnable()
	{
	}

	/// <summary>
	/// 閉じた時の処理
	/// </summary>
	private void OnDisable()
	{
		//スクロールビューの子供のプレイヤー情報のオブジェクトを削除する
		foreach (Transform childTransform in m_ScrollViewContent.transform)
		{
			// Rows are rebuilt on every open, so the old ones are destroyed on disable; this keeps
			// row names unique for the Find lookups.
			Destroy(childTransform.gameObject);
		}
	}
	
	//各ランカーのログを追加して表示
	private void TournamentRankingTotalWeightInstantiate()
	{
		// Starts as the raw ranker count. Lists longer than ViewMax replace it with the count of
		// entries that pass the filters, capped at ViewScrollMax.
		int RankingArrayEndIndex = GameManager.Instance.TournamentRank;
		//親がアクティブの時はリセットする
		if (mParent.activeSelf == true)
		{
			// A fresh list starts scrolled to the top.
			mContent.transform.SetLocalPositionY(0.0f);
		}

		//サイズ調整
		if(RankingArrayEndIndex <= ViewMax)
		{
			//表示不要
			m_ContentRectTrans.sizeDelta = new Vector2(0.0f, FixHeight);
		}
		else
		{
			int validCount = 0;
			// Applies the same filters as the build loop, so the content height matches the rows
			// actually shown.
			for(int i = 0; i < RankingArrayEndIndex; i++)
			{
				long Datas = GameManager.Instance.TournamentRanking[i].RankingData;
				// RankingData packs two values: the quotient by FishNumIndexSort is a tournament
				// index and the remainder is the weight in hundredths.
				int FrequencyIndex = (int)(GameManager.Instance.TournamentRanking[i].RankingData / Bass3Define.FishNumIndexSort);
				int TournamentIndex = mEventCourseDay / Bass3Define.TournamentNum;
				long FishNum = Datas % Bass3Define.FishNumIndexSort;

				//計算した結果を格納しておく
				float resultWeight = 0.0f;
				//計算した結果を格納しておく
				if (FishNum > 0L)
				{
					// Hundredths to units: a remainder of 12345 becomes 123.45. Zero or negative
					// remainders leave 0.
					resultWeight = FishNum / 100.0f;
				}

				//ウエイトが上限を超えていたら順位は上昇しない
				if (resultWeight > WeightMax)
				{
					continue;
				}
				if (FrequencyIndex != TournamentIndex)
				{
					continue;
				}
				validCount++;
			}
			RankingArrayEndIndex = validCount;
			// The scroll height grows by one scaled step per row beyond ViewMax. For example, 12
			// valid rows at scale 1 give 300 + (12 - 5) * 60 = 720.
			if(RankingArrayEndIndex >= ViewScrollMax)
			{
				RankingArrayEndIndex = ViewScrollMax;
			}
			
			//ログ分スクロールできるサイズに変更
			m_ContentRectTrans.sizeDelta = new Vector2(0.0f, FixHeight*Utility.GetResolutionScale().y + ((RankingArrayEndIndex - ViewMax) * (AddHeightValue*Utility.GetResolutionScale().y)));
		}

		// bufWeight and bufRank hold the previous shown row so that equal weights share a rank;
		// ranklog counts rows placed and sets each row's position and name suffix.
		float bufWeight = -1.0f;
		int bufRank = -1;
		int ranklog = 0;
		Vector2 resolution = AppInfo.Instance.NativeResolution;
		//自分のランクの場所を入れる変数を宣言し初期化
		int playerRank = -1;
		// i walks the source array and j counts rows shown. Skipped entries advance i only, and
		// the guard keeps i within the rankers and the 25 slots of m_CountNum.
		for (int i = 0,j = 0; j < RankingArrayEndIndex; i++)
		{
			// For five or fewer rankers the end index is the raw count, so when entries are
			// skipped this check is what ends the loop.
			if (i >= 25 || i >= GameManager.Instance.TournamentRank)
			{
				break;
			}

			long Datas = GameManager.Instance.TournamentRanking[i].RankingData;
			int FrequencyIndex = (int)(GameManager.Instance.TournamentRanking[i].RankingData / Bass3Define.FishNumIndexSort);
			int TournamentIndex = mEventCourseDay / Bass3Define.TournamentNum;
			long FishNum = Datas % Bass3Define.FishNumIndexSort;

			//計算した結果を格納しておく
			float resultWeight = 0.0f;
			//計算した結果を格納しておく
			if(FishNum > 0L)
			{
				resultWeight = FishNum / 100.0f;
			}

			//ウエイトが上限を超えていたら順位は上昇しない
			if(resultWeight > WeightMax)
			{
				continue;
			}
			if(FrequencyIndex != TournamentIndex)
			{
				continue;
			}
			// Ties take the previous rank, and the next distinct weight takes its row position.
			// For example, weights 50, 50 and 40 show ranks 1, 1 and 3.
			int borderRank = ranklog + 1;
			if(bufWeight == resultWeight)
			{
				borderRank = bufRank;
			}
			
			//対象スクリプトがアタッチされているゲームオブジェクトを生成します
			GameObject TournamentRankingTotalWeightLog = Instantiate(
				Resources.Load<GameObject>("GUI/TournamentRankingTotalWeightLog"),
				Vector3.zero,
				Quaternion.Euler(0, 0, 0)
			);
			// The suffix is the row number, not the array index; m_CountNum links the two.
			TournamentRankingTotalWeightLog.name = ("TournamentRankingTotalWeightLog" + ranklog);
			
			// デフォルトが子供になるので、親を指定する
			TournamentRankingTotalWeightLog.transform.parent = m_ScrollViewContent.transform;
			
			//ログの基本となる座標を格納しておく
			Vector2 Scale = Utility.GetResolutionScale();
			// Rows step down from -30 by 60 each, so the third row (ranklog 2) sits at y = -150
			// before scaling.
			Vector3 LogPos = new Vector3(ReferenceWidth, ReferenceHeight + (-AddHeightValue * ranklog), 0);
			//ScrollViewパネルの座標をスケールに則って調整(X, Yの両方をスケールで合わせる)
			LogPos.x *= Scale.x;
			LogPos.y *= Scale.y;
			TournamentRankingTotalWeightLog.transform.localPosition = LogPos;
			//ログが親transformの値にあわせて回転しなくなるように
			TournamentRankingTotalWeightLog.transform.localRotation = Quaternion.Euler(0, 0, 0);
			//順位テクスチャ
			int tensplace = 10;//一の位または十の位はこの値より大か小か
			// Splits the rank into digits: 17 gives 1 and 7. A tens digit of 0 makes the Rank0
			// image transparent.
			int tensplaceNumber = borderRank / tensplace;
			int onesplaceNumber = borderRank % tensplace;
			if(tensplaceNumber != 0)
			{
				Color nowcolor;
				nowcolor.r = 1.0f;
				nowcolor.g = 1.0f;
				nowcolor.b = 1.0f;
				nowcolor.a = 1.0f;
				TournamentRankingTotalWeightLog.transform.Find("Rank0").GetComponent<RawImage>().color = nowcolor;
				TournamentRankingTotalWeightLog.transform.Find("Rank0").GetComponent<RawImage>().texture = m_RankNumImage[tensplaceNumber];
			}
			else//0の時は十の位の画像を透明にする
			{
				Color nowcolor;
				nowcolor.r = 0.0f;
				nowcolor.g = 0.0f;
				nowcolor.b = 0.0f;
				nowcolor.a = 0.0f;
				TournamentRankingTotalWeightLog.transform.Find("Rank0").GetComponent<RawImage>().color = nowcolor;
			}
			//十の位が0だったら一の位の座標を調整
			if(tensplaceNumber == 0)
			{
				//十の位と一の位の座標の差分
				float slidetemp = TournamentRankingTotalWeightLog.transform.Find("Rank0").transform.position.x -
								  TournamentRankingTotalWeightLog.transform.Find("Rank1").transform.position.x;
				// For a single digit, the ones image moves 30% of the way toward the tens slot.
				TournamentRankingTotalWeightLog.transform.Find("Rank1").transform.SetPositionX(TournamentRankingTotalWeightLog.transform.Find("Rank1").transform.position.x + (slidetemp * 0.3f));
			}
			TournamentRankingTotalWeightLog.transform.Find("Rank1").GetComponent<RawImage>().texture = m_RankNumImage[onesplaceNumber];
			
			Text TotalWeight = TournamentRankingTotalWeightLog.transform.Find("TotalWeight").GetComponent<Text>();
			Text Name = TournamentRankingTotalWeightLog.transform.Find("Name").GetComponent<Text>();
			
			//ウエイトを表示
			float resultFields = resultWeight;
			//日本語と英語で表記を変更
			if (LanguageManager.Instance.CheckUSAEnglish() == true)
			{
				// Weight is converted with Bass3Define.OneLbs for US English display only.
				resultFields *= Bass3Define.OneLbs;
			}
			// Always shown with two decimals, e.g. 123.45.
			TotalWeight.text = resultFields.ToString("f2");
			Name.text = GameManager.Instance.TournamentRanking[i].PlayerName;
			
			int faceNo = GameManager.Instance.TournamentRanking[i].AvatarFace;
			// Out-of-range face numbers fall back to the first texture. The check lets FaceTypeNum
			// itself through, so the array is indexed up to FaceTypeNum.
			if (faceNo < 0 || faceNo > Bass3Define.FaceTypeNum)
			{
				TournamentRankingTotalWeightLog.transform.Find("Image").GetComponent<RawImage>().texture = m_PlayerFaceImage[0];
			}
			else
			{
				TournamentRankingTotalWeightLog.transform.Find("Image").GetComponent<RawImage>().texture = m_PlayerFaceImage[faceNo];
			}
			RawImage ProfileButton = TournamentRankingTotalWeightLog.transform.Find("ProfileButton").GetComponent<RawImage>();
			//プロフィールIDが空 or NULLだったらボタン非アクティブ
			if (GameManager.Instance.TournamentRanking[i].ProfileId == null || GameManager.Instance.TournamentRanking[i].ProfileId == "")
			{
				// Rankers without a profile id get no profile button.
				ProfileButton.gameObject.SetActive(false);
			}
			else
			{
				ProfileButton.gameObject.SetActive(true);
			}
			
			int bodyNo = GameManager.Instance.TournamentRanking[i].AvatarBody;
			// Same fallback as the face: values outside 0..ClothesTypeNum use the first texture.
			if (bodyNo < 0 || bodyNo > Bass3Define.ClothesTypeNum)
			{
				TournamentRankingTotalWeightLog.transform.Find("ImageClothes").GetComponent<RawImage>().texture = m_PlayerClothesImage[0];
			}
			else
			{
				TournamentRankingTotalWeightLog.transform.Find("ImageClothes").GetComponent<RawImage>().texture = m_PlayerClothesImage[bodyNo];
			}
			
			//プレイヤーを見つけたら
			if (GameManager.Instance.TournamentRanking[i].ProfileId != null && GameManager.Instance.TournamentRanking[i].ProfileId != "" &&
				GameManager.Instance.TournamentRanking[i].ProfileId.Equals(GameManager.Instance.NiftyCloudData.ProfileId))
			{
				//プレイヤーの順位を格納しておく
				playerRank = borderRank;
			}
			//英語表記だったら単位を英語にする
			if (LanguageManager.Instance.CheckUSAEnglish() == true)
			{
				TournamentRankingTotalWeightLog.transform.Find("TotalWeightUnit").gameObject.GetComponent<Text>().text = Bass3Define.WeightUnit_en;
			}
			else
			{
				TournamentRankingTotalWeightLog.transform.Find("TotalWeightUnit").gameObject.GetComponent<Text>().text = Bass3Define.WeightUnit_jp;
			}
			
			//罫線
			TournamentRankingTotalWeightLog.transform.Find("Frame").gameObject.GetComponent<RawImage>().texture = m_Line[(int)Line.Texture.Plain];
			// The frame and the profile button both send TouchRanker plus the array index i, not
			// the row number, to the ranking object.
			TournamentRankingTotalWeightLog.transform.Find("Frame").gameObject.GetComponent<tk2dButton>().targetObject = mTournamentRankingTotalWeight;
			TournamentRankingTotalWeightLog.transform.Find("Frame").gameObject.GetComponent<tk2dButton>().messageName = "TouchRanker" + i;
			TournamentRankingTotalWeightLog.transform.Find("ProfileButton").gameObject.GetComponent<tk2dButton>().targetObject = mTournamentRankingTotalWeight;
			TournamentRankingTotalWeightLog.transform.Find("ProfileButton").gameObject.GetComponent<tk2dButton>().messageName = "TouchRanker" + i;
			
			bufWeight = resultWeight;
			bufRank = borderRank;
			//プロフィールを見るために必要なログの表示番号を格納している
			m_CountNum[i] = ranklog;
			ranklog++;
			// j advances only for placed rows.
			j++;
		}
		//自分のランキングデータを取得
		long Score = GameManager.Instance.getTournamentRankingScore(mEventCourseDay);
		// The player's own score uses the same packing; only the weight remainder is used here.
		long FishNums = Score % Bass3Define.FishNumIndexSort;
		
		//計算した結果を格納しておく
		float resultWeights = 0.0f;
		if(FishNums > 0L)
		{
			resultWeights = FishNums / 100.0f;
		}
		
		//プレイヤーランキング反映
		int playerRankTemp = -1;
		// The server rank is the fallback; a rank found among the shown rows overrides it, so ties
		// match the list.
		playerRankTemp = GameManager.Instance.TournamentPlayerRank;
		//自分のランクが表示されていたらその順位を使う
		if (playerRank != -1)
		{
			playerRankTemp = playerRank;
		}
		// Keeps the uncapped rank so that ranks above RankMax can be shown as a minus later.
		int temptemp = playerRankTemp;
		if (playerRankTemp >= RankMax)
		{
			playerRankTemp = RankMax;
		}
		int tempPlayerRankNum = playerRankTemp;
		int place = 1000;//千の位があるかどうか確かめるのに使う
		int placeNum = 0;//上記の千の位やそれ以下の位の数を格納しておく
		bool flag = false;
		// Ratio of the native width to the layout width, used to scale digit x positions.
		float posX = resolution.x / Bass3Define.OriginalWidth;
		// Only positive ranks up to RankMax get digits; otherwise all four are hidden.
		if (tempPlayerRankNum > 0 && temptemp <= RankMax)
		{
			//順位は最大4桁なのでループ回数を4にしている
			for (int i = 0; i < 4; i++)
			{
				//３桁以上の場合、位置とスケールが変更される
				if (playerRankTemp >= 100)
				{
					// Three- and four-digit ranks shrink each digit to 0.8 and lay it out at
					// RankingNumPosX scaled by screen width.
					Vector3 temp = new Vector3(0.8f, 0.8f, 0.8f);
					m_PlayerRankNum[i].transform.SetLocalScaleX(temp.x);
					m_PlayerRankNum[i].transform.SetLocalScaleY(temp.y);
					m_PlayerRankNum[i].transform.SetLocalPositionX(Bass3Define.RankingNumPosX[i] * posX);
				}
				
				// Takes digits from the thousands down: rank 305 gives 0, 3, 0, 5, so the leading
				// 0 is hidden and 3, 0, 5 are shown.
				placeNum = tempPlayerRankNum / place;
				tempPlayerRankNum %= place;
				place = (int)(place * 0.1f);
				// The ones digit is always shown; once a nonzero digit appears, flag keeps every
				// lower digit, zeros included, visible.
				if (i == 3 && flag == false)
				{
					flag = true;
				}
				if (placeNum != 0 || flag == true)
				{
					flag = true;
					
					//最初の0でない桁以降はアクティブ化して数字を代入
					m_PlayerRankNum[i].SetActive(true);
					m_PlayerRankNum[i].GetComponent<tk2dSprite>().SetSprite("num_b_" + placeNum);
				}
				else
				{
					//上の0の桁は非アクティブ
					m_PlayerRankNum[i].SetActive(false);
				}
			}
		}
		else
		{
			for (int i = 0; i < 4; i++)
			{
				m_PlayerRankNum[i].SetActive(false);
			}
		}
		//２桁以下は目立たせるために両方を移動させる
		if (playerRankTemp < 100)
		{
			// Ranks under 100 return the two right digits to full size at TopRankingNumPosX; a
			// single digit then moves the ones digit alone to a scaled x of -352.
			Vector3 temp = new Vector3(1.0f, 1.0f, 1.0f);
			m_PlayerRankNum[2].transform.SetLocalPositionX(Bass3Define.TopRankingNumPosX[0] * posX);
			m_PlayerRankNum[2].transform.SetLocalScaleX(temp.x);
			m_PlayerRankNum[2].transform.SetLocalScaleY(temp.y);
			
			m_PlayerRankNum[3].transform.SetLocalPositionX(Bass3Define.TopRankingNumPosX[1] * posX);
			m_PlayerRankNum[3].transform.SetLocalScaleX(temp.x);
			m_PlayerRankNum[3].transform.SetLocalScaleY(temp.y);
			//１桁の場合は一の位だけを移動させる
			if (playerRankTemp < 10)
			{
				posX = resolution.x / Bass3Define.OriginalWidth;
				//位置をもとに戻す
				m_PlayerRankNum[3].transform.SetLocalPositionX(-352.0f * posX);
			}
		}
		//このトーナメントに参加していなければ[-]を表示する
		int participationIndex = GameManager.Instance.PlayerData.getTournamentParticipationIndex(GameManager.Instance.GetTournamentNum);
		// A stored participation index that differs from this ranking's tournament index means the
		// player did not enter. Only a minus shows, and playerRankTemp becomes -1 so the weight
		// also shows as a dash.
		if (participationIndex != mEventCourseDay / Bass3Define.TournamentNum)
		{
			for (int i = 0; i < 4; i++)
			{
				m_PlayerRankNum[i].SetActive(false);
			}
			
			m_PlayerRankNum[3].SetActive(true);
			
			float templeftposX = m_PlayerRankNum[2].transform.position.x;
			float temprightposX = m_PlayerRankNum[3].transform.position.x;
			float buf = templeftposX - temprightposX;
			
			//位置をもとに戻す
			posX = resolution.x / Bass3Define.OriginalWidth;
			//右の数字にマイナスを設定
			m_PlayerRankNum[3].transform.SetLocalPositionX(-352.0f * posX);
			m_PlayerRankNum[3].GetComponent<tk2dSprite>().SetSprite("num_b_minus");
			
			m_PlayerRankNum[3].transform.SetLocalScaleX(1.0f);
			m_PlayerRankNum[3].transform.SetLocalScaleY(1.0f);
			
			playerRankTemp = -1;
		}
		
		// A rank above RankMax also shows a lone minus, but playerRankTemp stays capped, so the
		// weight is still shown.
		if (temptemp > RankMax)
		{
			//一番右の数字以外は全てオフ
			Vector3 temp = new Vector3(1.0f, 1.0f, 1.0f);
			for (int i = 0; i < 4; i++)
			{
				m_PlayerRankNum[i].SetActive(false);
			}
			
			//一番右の数字はオン
			m_PlayerRankNum[3].SetActive(true);
			
			//二つのオブジェクトの座標
			float templeftposX = m_PlayerRankNum[2].transform.position.x;
			float temprightposX = m_PlayerRankNum[3].transform.position.x;
			float buf = templeftposX - temprightposX;
			
			//位置をもとに戻す
			posX = resolution.x / Bass3Define.OriginalWidth;
			//右の数字にマイナスを設定
			m_PlayerRankNum[3].transform.SetLocalPositionX(-352.0f * posX);
			m_PlayerRankNum[3].GetComponent<tk2dSprite>().SetSprite("num_b_minus");
			m_PlayerRankNum[3].transform.SetLocalScaleX(temp.x);
			m_PlayerRankNum[3].transform.SetLocalScaleY(temp.y);
		}
		
		m_PlayerName.text = GameManager.Instance.PlayerName;
		//ウエイトを表示
		float resultFields2 = resultWeights;
		//日本語と英語で表記を変更
		if (LanguageManager.Instance.CheckUSAEnglish() == true)
		{
			resultFields2 *= Bass3Define.OneLbs;
		}
		if(playerRankTemp == -1)
		{
			// Shown when the player did not take part in this tournament.
			m_PlayerWeight.text = "  -  ";
		}
		else
		{
			m_PlayerWeight.text = resultFields2.ToString("f2");
		}
		
		// The tournament number is padded to two digits, so tournament 3 reads tournament_name_03.
		mTournamentName.setTextFileName("tournament/tournament_name_" + GameManager.Instance.GetTournamentNum.ToString("D2"), 0);
		
		// D3 pads the equipped index, so face 7 becomes icon_character007.
		mPlayerFace.SetSprite("icon_character" + GameManager.Instance.PlayerData.getEquipFace().ToString("D3"));
		mPlayerClothes.SetSprite("icon_character_body" + GameManager.Instance.PlayerData.getEquipClothes().ToString("D3"));
		
		if (LanguageManager.Instance.CheckUSAEnglish() == true)
		{
			mWeightUnit.text = Bass3Define.WeightUnit_en;
		}
		else
		{
			mWeightUnit.text = Bass3Define.WeightUnit_jp;
		}
	}
	
	/// <summary>
	/// ランカータッチ
	/// </summary>
	public void TouchRanker0() 	{ OpenProfile(0); }
	/// <summary>
	/// One handler per ranking-array index, because each row's buttons call a handler by message
	/// name. Index 25 stands for the player's own profile rather than a list row.
	/// </summary>
	public void TouchRanker1() 	{ OpenProfile(1); }
	public void TouchRanker2() 	{ OpenProfile(2); }
	public void TouchRanker3() 	{ OpenProfile(3); }
	public void TouchRanker4() 	{ OpenProfile(4); }
	public void TouchRanker5() 	{ OpenProfile(5); }
	public void TouchRanker6() 	{ OpenProfile(6); }
	public void TouchRanker7() 	{ OpenProfile(7); }
	public void TouchRanker8() 	{ OpenProfile(8); }
	public void TouchRanker9() 	{ OpenProfile(9); }
	public void TouchRanker10() { OpenProfile(10); }
	public void TouchRanker11() { OpenProfile(11); }
	public void TouchRanker12() { OpenProfile(12); }
	public void TouchRanker13() { OpenProfile(13); }
	public void TouchRanker14() { OpenProfile(14); }
	public void TouchRanker15() { OpenProfile(15); }
	public void TouchRanker16() { OpenProfile(16); }
	public void TouchRanker17() { OpenProfile(17); }
	public void TouchRanker18() { OpenProfile(18); }
	public void TouchRanker19() { OpenProfile(19); }
	public void TouchRanker20() { OpenProfile(20); }
	public void TouchRanker21() { OpenProfile(21); }
	public void TouchRanker22() { OpenProfile(22); }
	public void TouchRanker23() { OpenProfile(23); }
	public void TouchRanker24() { OpenProfile(24); }
	public void TouchRanker25() { OpenProfile(25); }

	/// <summary>
	/// プロフィールを開く
	/// </summary>
	public void OpenProfile(int index)
	{
		// Drops the touch if the pointer moved 5 or more pixels vertically since the press, so
		// scrolling does not open a profile.
		if(Mathf.Abs(Input.mousePosition.y - pushPos.y) >= 5)
		{
			return;
		}

		// Index 25 opens the player's own profile directly with no fetch; other indexes fetch the
		// ranker's profile first.
		if (index != 25)
		{
			m_IndexNum = index;
			// Rankers with no profile id have nothing to load.
			if (GameManager.Instance.TournamentRanking[index].ProfileId == null || GameManager.Instance.TournamentRanking[index].ProfileId == "")
			{
				return;
			}
			//罫線テクスチャ変更
			GameObject ButtonFrame = mContent.transform.Find("TournamentRankingTotalWeightLog" + m_CountNum[index]).gameObject;
			// The row is found through m_CountNum. Its frame keeps the pressed texture until
			// CloseProfile.
			ButtonFrame.transform.Find("Frame").transform.GetComponent<RawImage>().texture = m_Line[(int)Line.Texture.Pressing];

			//プロフィールを読み込む
			NCMBEventManager.Instance.GetOwnProfileData(GameManager.Instance.TournamentRanking[index].ProfileId);
			// Update opens the profile screen once the fetch completes.
			mLoadProfileFlag = true;
		}
		else
		{
			m_IndexNum = index;
			mParent.SetActive(false);
			m_ProfileGUI.openOwnProfileGUI(index, ProfileGUI.OpenProfileNum.TournamentRankingTotalWeight);
		}
		//再生
		SoundManager.Instance.PlaySE("seButton");
	}

	/// <summary>
	/// プロフィールを閉じる
	/// </summary>
	public void CloseProfile()
	{
		//親GUIを表示
		mParent.SetActive(true);
		// Restores the plain frame on the row that was pressed; index 25 has no row.
		if (m_IndexNum != 25)
		{
			//罫線テクスチャ変更
			GameObject ButtonFrame = mContent.transform.Find("TournamentRankingTotalWeightLog" + m_CountNum[m_IndexNum]).gameObject;
			ButtonFrame.transform.Find("Frame").transform.GetComponent<RawImage>().texture = m_Line[(int)Line.Texture.Plain];
		}
	}
	/// <summary>
	/// トーナメントランキング　総合ウエイト画面を閉じる
	/// </summary>
	private void CloseTournamentRankingTotalWeight()
	{
		//再生
		SoundManager.Instance.PlaySE("seCancel");
		
		// An ad rectangle is shown only when none is already open and ads are not disabled.
		// Otherwise, or when the interstitial is skipped, closing goes straight to closeRectangle.
		if (GameManager.Instance.OpenRectangleFlag == false && !GameManager.Instance.IsAdNoDisplay)
		{
            if (!GameGUIManager.Instance.InterstitialSkip)
            {
                GameManager.Instance.OpenRectangleFlag = true;
                GameManager.Instance.OpenRectangle();

                // The back rectangle is drawn only when TormeToRectangle is not already
                // displaying.
                if (TormeToRectangle.Instance.IsDisplay == false)
                {
                    //矩形表示
                    mBackRectangle.gameObject.SetActive(true);
                }
                // 親GUIを非表示にする
                mParent.SetActive(false);

                SoundManager.Instance.PlaySE("seCancel");
                // TormeToRectangle later invokes closeRectangle on this object by name, finishing
                // the close.
                TormeToRectangle.Instance.SetSendObject(gameObject, "closeRectangle");

                // Counted only when the ad path was actually taken.
                GameGUIManager.Instance.InterstitialCounter++;
            }
            else
            {
                mParent.SetActive(false);
                closeRectangle();
            }
        }
        else
        {
            mParent.SetActive(false);
            closeRectangle();
        }
    }
    /// <summary>
    /// Final close step. It hides the back rectangle and this screen, then shows the tournament
    /// selection again. Disabling this object runs OnDisable, which destroys the rows.
    /// </summary>
    void closeRectangle()
    {
        //矩形非表示
        mBackRectangle.gameObject.SetActive(false);

        //矩形を非アクティブにする
        GameManager.Instance.CloseRectangle();


        // 自分自身を非アクティブにする
        gameObject.SetActive(false);

        //親GUIを表示する
        m_TournamentGUI.SetActive(true);

        //再生
        SoundManager.Instance.PlaySE("seCancel");
    }
    /// <summary>
    /// ロードメインメニュー
    /// </summary>
    private void LoadMainMenu()
	{
		GameManager.Instance.LoadGameToTitle();
	}
}
