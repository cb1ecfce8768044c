/*
 * Drives the lure equip panel: it builds the panel's icons, frames, level and count labels and
 * stat texts from player data, and swaps the 3D lure model when the equipped lure changes.
 * startButtonAnimation toggles the panel through mState, and the transition ends in a callback run
 * by Invoke that sets Open or Close. While the panel is open, other in-game GUI is hidden and the
 * event timer is paused; closing restores both. Where a Mission, VS or Tournament restricts lure
 * types, a condition bitmask drives which icons and frames are enabled; otherwise ownership or
 * level alone decides. The player's CurrentEquipBassLure is the shared state that nearly every
 * method reads, and mEquipOpenLureIndex records it at open so close can tell whether the model
 * must change.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ルアーの装備画面の制御クラス
/// </summary>
public class EquipWindow : MonoBehaviour
{
	/// <summary>
	/// 状態
	/// </summary>
	public enum State
	{
		/// <summary>
		/// The panel is shown; the next press of the toggle starts the close animation.
		/// </summary>
		Open,
		Close,
		/// <summary>
		/// Set as soon as either transition starts; startButtonAnimation ignores presses until
		/// OnEndShowAnimation or OnEndHideAnimation replaces it with Open or Close.
		/// </summary>
		Animation,
	}

	/// <summary>
	/// ルアー特性情報テーブル(rpcInitData_LureInfoTable)
	/// </summary>
	[SerializeField]
	private LureInfoTbl m_LureInfoTbl;

	/// <summary>
	/// 状態
	/// </summary>
	private State mState = State.Close;

	/// <summary>
	/// ルアーの距離範囲テーブル
	/// </summary>
	[SerializeField]
	private LureDistanceRangeTbl m_LureDistanceRangeTbl;

	/// <summary>
	/// 開くボタン
	/// </summary>
	[SerializeField]
	private GameObject m_OpenButton;

	/// <summary>
	/// 閉じるボタン
	/// </summary>
	[SerializeField]
	private GameObject m_CloseButton;
	
	/// <summary>
	/// 選択カーソル
	/// </summary>
	[SerializeField]
	private GameObject m_SelectCursor;

	/// <summary>
	/// 交換ボタン
	/// </summary>
	[SerializeField]
	private GameObject m_LureEquip;

	/// <summary>
	/// プッシュした時のバックボタン
	/// </summary>
	[SerializeField]
	private tk2dSprite m_PushBackIcon;

	[SerializeField]
	private LureInfoTbl m_LureInfoTable;

	/// <summary>
	/// タッチできないカバー
	/// </summary>
	[SerializeField]
	private GameObject m_TouchCover;

	/// <summary>
	/// Turned on by OnEndShowAnimation once the open animation has finished, and turned off at the
	/// start of the close.
	/// </summary>
	[SerializeField]
	private GameObject m_TouchBackButton;

	/// <summary>
	/// ルアー装備画面を開いた時に消えるゲームオブジェクト
	/// </summary>
	[SerializeField]
	GameObject[] m_HideEquipButtonPress;

	/// <summary>
	/// Used instead of m_HideEquipButtonPress when the camera is not DiverCamera; open hides this
	/// list and close shows it again, choosing by the camera type at that moment.
	/// </summary>
	[SerializeField]
	GameObject[] m_HideEquipButtonPress_Other;

	/// <summary>
	/// 非表示にするボタン
	/// </summary>
	[SerializeField]
	[Header("非表示にするボタン")]
	GameObject[] m_HideButton;

	/// <summary>
	/// ルアーのモデルオブジェクト
	/// </summary>
	[SerializeField]
	GameObject m_LureModel;

	/// <summary>
	/// ライン
	/// </summary>
	[SerializeField]
	GameObject m_Line;

	/// <summary>
	/// ルアーアクション
	/// </summary>
	[SerializeField]
	LureAction m_LureAction;

	/// <summary>
	/// ルアー
	/// </summary>
	[SerializeField]
	BassLure m_BassLure;

	/// <summary>
	/// 共通部分のGUI 
	/// </summary>
	[SerializeField]
	CommonGUI mCommonGUI;

	/// <summary>
	/// ボートGUI 
	/// </summary>
	[SerializeField]
	GameObject m_BoatGUI;

	/// <summary>
	/// ルアーの画像
	/// </summary>
	[SerializeField]
	tk2dSprite[] m_LureIcon;

	/// <summary>
	/// ルアーの画像のロック
	/// </summary>
	[SerializeField]
	GameObject[] m_LureLockIcon;

	/// <summary>
	/// ルアーのフレーム画像
	/// </summary>
	[SerializeField]
	tk2dSprite[] m_LureFrame;

	/// <summary>
	/// ルアーのLvのテキスト
	/// </summary>
	[SerializeField]
	Text[] m_LureLvText;

	/// <summary>
	/// ルアー購入完了用ダイアログ
	/// </summary>
	[SerializeField]
	GameObject m_BuyEndWindow;

	/// <summary>
	/// ルアー購入用ダイアログ
	/// </summary>
	[SerializeField]
	GameObject m_BuyActiveWindow;

	/// <summary>
	/// ルアー購入コイン不足ダイアログ
	/// </summary>
	[SerializeField]
	GameObject m_BuyCoinshortWindow;

	/// <summary>
	/// 親オブジェクト
	/// </summary>
	[SerializeField]
	[Header("親オブジェクト")]
	GameObject m_ParentObject;

	/// <summary>
	///	ルアーの名前設定用
	/// </summary>
	[SerializeField]
	[Header("ルアー名")]
	AutoTextSetter[] m_LureName;

	/// <summary>
	///	ルアーの説明文設定用
	/// </summary>
	[SerializeField]
	[Header("ルアーの説明文")]
	AutoTextSetter[] m_LureDescriptionText;

	/// <summary>
	///	ルアーのアピール値設定用
	/// </summary>
	[SerializeField]
	[Header("ルアーのアピール値")]
	Text m_LureAppeal;

	/// <summary>
	///	ルアーのフック強度設定用
	/// </summary>
	[SerializeField]
	[Header("ルアーのフック強度")]
	Text m_LureHookStrange;

	/// <summary>
	///	ルアーのアピール値設定用(英語)
	/// </summary>
	[SerializeField]
	[Header("ルアーのアピール値(英語)")]
	Text m_LureAppeal_en;

	/// <summary>
	///	ルアーのフック強度設定用(英語)
	/// </summary>
	[SerializeField]
	[Header("ルアーのフック強度(英語)")]
	Text m_LureHookStrange_en;

	/// <summary>
	///	ルアー強化ボタン
	/// </summary>
	[SerializeField]
	[Header("ルアー強化ボタン")]
	tk2dSprite m_LureStrangeButton;

	/// <summary>
	///	ルアー装備ボタン
	/// </summary>
	[SerializeField]
	[Header("ルアー装備ボタン")]
	tk2dSprite m_LureEquipButton;

	/// <summary>
	/// ルアーの数テキスト
	/// </summary>
	[SerializeField]
	[Header("ルアーの数テキスト")]
	Text[] m_LureNumText;

	/// <summary>
	/// ルアーのアイコンスクリプト
	/// </summary>
	[Header("ルアーのアイコンスクリプト")]
	[SerializeField]
	LureIconSelect[] m_LureIconSelect;

	/// <summary>
	///	戻るボタン
	/// </summary>
	[SerializeField]
	[Header("戻るボタン")]
	GameObject[] m_ReturnButton;

	/// <summary>
	/// ChangeEquipButton places the equip button at MoveObject() when the strengthen button is
	/// hidden, and at InitObject() when it is shown.
	/// </summary>
	[SerializeField]
	[Header("装備ボタンの移動ステータス")]
	CommonClass.DefinedMoveObject m_DefinedEquipButton;

	/// <summary>
	/// 装備ボタンを開いたときのルアーの番号
	/// </summary>
	int mEquipOpenLureIndex;

	/// <summary>
	/// Lure index saved when the buy or strengthening dialog opens, or set through ReleaseIndex;
	/// CloseLureStrengtheningEndDialogGUI turns it into a display number to press the matching icon
	/// again.
	/// </summary>
	int mReleaseIndex;

	/// <summary>
	/// PushEquipDecision copies this into SelectDecisionNum before it rebuilds the panel.
	/// </summary>
	[System.NonSerialized]
	public int SelectNum = 0;

	[System.NonSerialized]
	public int SelectDecisionNum = 0;

	/// <summary>
	/// Setプロパティ：ルアーを解放した時のルアーのアイコンの番号を設定する
	/// </summary>
	public int ReleaseIndex
	{
		// Write-only; only the setter exists.
		set { mReleaseIndex = value; }
	}

	/// <summary>
	/// Order matters: the equipped lure is reset first, because EquipWindowSetUp reads it to place
	/// the cursor and choose the equip button sprite.
	/// </summary>
	void Start()
	{
      // Every Start replaces whatever lure was equipped with the configured initial lure.
      Singleton <PlayerManager>.Instance.Player.CurrentEquipBassLure = Singleton<DefineTable>.Instance.LureParame.Common_InitEquipLure;

		EquipWindowSetUp();
		
		InitCursor();

        // Runs after the panel is built, so the spear texture follows the lure just set.
        Singleton<PlayerManager>.Instance.Player.SpearTextureChange();
	}
	
	void Update()
	{
	}

	// 選択カーソル初期化
	void InitCursor()
	{
	}
	/// <summary>
	/// ルアー装備ウィドウを更新する
	/// </summary>
	void EquipWindowSetUp()
	{
		// Equipped lure as an int, used as a key for the display-number lookup below.
		int currentEquipLure = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);

		// テキストの設定

		ChangeText();

		// Slot 0 is the fallback when no icon's getLureIndex matches; null slots are skipped.
		int tmpNo = 0;
		for( int i_=0; i_<m_LureIconSelect.Length; i_++ ){
			if( !m_LureIconSelect[i_] ) continue;
			if( m_LureIconSelect[i_].getLureIndex==Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(currentEquipLure) ){ tmpNo = i_; break; }
		}

		// The cursor takes the slot marker's world x and y but keeps its own z, so its draw depth
		// does not change.
		Transform TargetTransform = m_LureIconSelect[ tmpNo ].PosSelect;
		m_SelectCursor.transform.position = new Vector3(TargetTransform.position.x, TargetTransform.position.y, m_SelectCursor.transform.position.z);

		// チュートリアルとﾀｲﾑｱﾀｯｸ、ｻﾊﾞｲﾊﾞﾙとﾌﾘｰ ﾌｨｯｼﾝｸﾞ以外であれば、ルアーの条件を見る
		if(((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
				&& (Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction!=GameManager.LureConditionType.ALL))||
			(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament
				&& (Singleton<GameManager>.Instance.GetTournamentData.lureCondition!=GameManager.LureConditionType.ALL))){
			
			// ミッションの条件を参考に装備できるルアーを設定する
			int lureListType=0;
			// The restriction enum is cast to int and passed to GetLureConditionSet, which returns
			// the bitmask used below.
			if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission
				|| Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS){
				lureListType = (int)Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction;
			}else if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament){
				lureListType = (int)Singleton<GameManager>.Instance.GetTournamentData.lureCondition;
			}
			// Bit k covers icon slots 2k and 2k+1, because the shift is (int)(i * 0.5): slot 3
			// tests bit 1 and slot 4 tests bit 2.
			int lureCondition = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSet(lureListType);

			// ルアーのアイコンの設定を行う
			for (int i = 0; i < m_LureIcon.Length; i++)
			{
				// A null icon returns from the whole method, so the frame loop and
				// ChangeEquipButton at the end are skipped too.
				if( !m_LureIcon[i] )
				{
					return;
				}
				
				// ターゲット基準なので、かぶせがあるルアーに関しては増えた分を足して考える
				int targetLureIndex = (i >= 4) ? i + 4 : (i >= 2) ? i + 2 : i;
				
				// 装備画面からのUI使って表示させているルアーに関しては IDの出し方の違いで偶数か奇数か
				// かここに関しては、装備画面に見えているルアー番号として設定したいのであえて残しておくこと
				int targetBitMask = i % 2;
				
				//IDを当てはめる
				if( (lureCondition & (1 << (int)((float)i * 0.5f))) != 0 )
				{
					//所持数が0出ないのであれば、スプライトを表示する
					if( Singleton<GameManager>.Instance.PlayerData.getLureOwned(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(targetLureIndex)) != 0 )
					{
						// Sprite suffix is the slot's parity (bait_icon00 for even slots,
						// bait_icon01 for odd). Ownership is checked at targetLureIndex, which
						// adds 2 from slot 2 and 4 from slot 4, so slot 5 checks index 9. The
						// collider is enabled so the icon can be tapped.
						m_LureIcon[i].SetSprite("bait_icon" + targetBitMask.ToString("D2"));
						m_LureIcon[i].boxCollider.enabled = true;		//表示をしないのであればコリジョンもいらないのでだめです
					}
					//所持数が0であれば
					else
					{
						// The _n sprite with the collider off makes an unowned lure look disabled
						// and untappable.
						m_LureIcon[i].SetSprite("bait_icon" + targetBitMask.ToString("D2") + "_n");
						m_LureIcon[i].boxCollider.enabled = false;
					}
				}
				//条件外のルアーは使用不可のアイコンにする
				else
				{
					// A lure outside the condition gets the same disabled look whether or not it
					// is owned.
					m_LureIcon[i].SetSprite("bait_icon" + targetBitMask.ToString("D2") + "_n");
					m_LureIcon[i].boxCollider.enabled = false;
				}
				// ルアーのLvを設定する
				if( m_LureLvText[i] )
				{
					// Level and count use the display number of the slot index i itself, not
					// targetLureIndex as the icons do.
					int lureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv(
						Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i));

					m_LureLvText[i].text = "Lv" + lureLv.ToString();
					// The Lv label shows only when the level is nonzero and the slot's condition
					// bit is set.
					if(Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0 && (lureCondition & (1 << (int)((float)i * 0.5f))) != 0 )
					{
						m_LureLvText[i].gameObject.SetActive(true);
					}
					else
					{
						m_LureLvText[i].gameObject.SetActive(false);
					}
				}
				// ルアーの数を設定する
				if( m_LureNumText[i] )
				{
					// Counts are refreshed for every slot, restricted or not.
					m_LureNumText[i].text = Singleton<GameManager>.Instance.PlayerData.getLureOwned_String(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)).ToString();
				}
			}

			// フレームのsprite変更
			for(int i=0; i<5; i++){
				// Five condition bits each map to one frame through GetLureConditionSetNum. An
				// allowed frame gets lure_equip_NN; a blocked one gets 00_lock when it is frame 0
				// and the shared 00_01_lock otherwise.
				int targetFrameNo = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSetNum(i);
				
				if( (lureCondition & (1 << i)) != 0 ){
					m_LureFrame[targetFrameNo].SetSprite("lure_equip_"+targetFrameNo.ToString("D2"));
				}else{
					if(targetFrameNo==0)
						m_LureFrame[targetFrameNo].SetSprite("lure_equip_00_lock");
					else
						m_LureFrame[targetFrameNo].SetSprite("lure_equip_00_01_lock");
				}
			}
			
		//それ以外のゲームステータスであれば、そのまま表示する
		}else{
			// ルアーのLvを設定する
			for( int i=0; i<m_LureLvText.Length; i++ )
			{
				// Unrestricted branch: the loop bound is m_LureLvText.Length but it also indexes
				// m_LureNumText, so that array must be at least as long.
				if( m_LureLvText[i] )
				{
					int lureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv(
						Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i));
					
					m_LureLvText[i].text = "Lv" + lureLv.ToString();
				}
				
				// The Lv label shows whenever the level is nonzero; no condition bit applies here.
				if( m_LureLvText[i] && Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0 )
				{
					m_LureLvText[i].gameObject.SetActive(true);
				}
				else if( m_LureLvText[i] )
				{
					m_LureLvText[i].gameObject.SetActive(false);
				}
				
				// ルアーの数を設定する
				if( m_LureNumText[i] )
				{
					m_LureNumText[i].text = Singleton<GameManager>.Instance.PlayerData.getLureOwned_String(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)).ToString();
				}
			}
			// ルアーのアイコンの設定を行う
			for( int i=0; i<m_LureIcon.Length; i++ )
			{
				// Same early return as the restricted loop: a null icon also skips
				// ChangeEquipButton.
				if( !m_LureIcon[i] )
				{
					return;
				}
				// ターゲット基準なので、かぶせがあるルアーに関しては増えた分を足して考える
				int targetLureIndex = (i >= 4) ? i + 4 : (i >= 2) ? i + 2 : i;
				// 装備画面からのUI使って表示させているルアーに関しては IDの出し方の違いで偶数か奇数か
				// ここに関しては、装備画面に見えているルアー番号として設定したいのであえて残しておくこと
				int targetBitMask = i;
				// 所持数で判定をしていく
				if( Singleton<GameManager>.Instance.PlayerData.getLureOwned(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(targetLureIndex)) != 0 )
				{
					// Here the sprite number is the slot index itself (slot 3 gets bait_icon03).
					// Only owned lures are touched; unowned icons keep their current sprite and
					// collider state.
					m_LureIcon[i].SetSprite("bait_icon" + targetBitMask.ToString("D2"));
					m_LureIcon[i].boxCollider.enabled = true;		//表示をしないのであればコリジョンもいらないのでだめです
				}
			}
		}
		// Run last so the equip button matches the lure that is equipped after the refresh.
		ChangeEquipButton();			//装備ボタンの切り替え
	}
	/// <summary>
	/// チュートリアル時のルアー選択カーソル調整
	/// </summary>
	public void tutorialChangeLureSerectCursor( int lureNum )
	{
		// Finds the child "Icon_<n>" under m_LureEquip and copies its local x and y onto the
		// cursor, keeping the cursor's z.
		var name = "Icon_" + lureNum.ToString();
		var TargetTransform = m_LureEquip.transform.Find(name);
		m_SelectCursor.transform.localPosition =
			new Vector3( TargetTransform.localPosition.x,
			            TargetTransform.localPosition.y,
			            m_SelectCursor.transform.localPosition.z );
	}
	// ルアー装備ウィドウ オープン
	// チュートリアル終了まではルアー装備画面のボタンスプライトを変更
	public void startButtonAnimation()
	{
		// Presses during a transition are dropped, so a second tap cannot start a competing
		// animation.
		if( mState == State.Animation )
		{
			return;
		}

		Singleton<SoundManager>.Instance.PlaySE("seButton");
		
		if( mState == State.Close )
		{
			// Recorded at open so the close can compare against it and swap the model only if the
			// lure changed.
			mEquipOpenLureIndex = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);

			//0者の場合の対応
			if(!Singleton<DefineTable>.Instance.LureParame.Common_InfiniteLureFlag[mEquipOpenLureIndex]&&
               Singleton<GameManager>.Instance.PlayerData.getLureOwned(mEquipOpenLureIndex) == 0)
            {
              // When the equipped lure is neither infinite nor owned, the icon slot one before the
              // matching one is chosen and turned into a lure through Get_PluginDisplaySegment; a
              // match at slot 3 yields slot 2's lure.
              int tmpNo = 0;
              for( int i_=0; i_<m_LureIconSelect.Length; i_++ ){
                    if( !m_LureIconSelect[i_] ) continue;
                    if( m_LureIconSelect[i_].getLureIndex==Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(mEquipOpenLureIndex) ){ tmpNo = i_; break; }
              }                           
              tmpNo = tmpNo-1;
 				Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = (BassLure.LureType)Singleton_Data<LureSegmentManager>.Instance.Get_PluginDisplaySegment(tmpNo);
			}
          	
          	// The event timer is paused while the panel is open;
          	// startLureEquipButtonCloseAnimation restarts it.
          	Singleton<StageFlow>.Instance.IsTimeTimer = false;
          	
          	startLureEquipButtonOpenAnimation();
          	
		}
		else if( mState == State.Open )
		{
			startLureEquipButtonCloseAnimation();
		}
		
		// Set after either animation starts; the callback started by Invoke later overwrites it
		// with Open or Close.
		mState = State.Animation;
	}

	// ルアー装備の「決定」ボタン 反応
	public void PushEquipDecision()
	{
		// The decision copies the selection and then rebuilds the panel against the current
		// equipped lure.
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		this.SelectDecisionNum	= this.SelectNum;
		this.EquipWindowSetUp();
	}

	// ルアー装備ウィドウ クローズ
	public void startLureEquipButtonCloseAnimation()
	{
		// Close path: restarts the timer, fixes a finite lure with no stock, swaps the model if
		// needed, then animates.
		Singleton<SoundManager>.Instance.PlaySE("seCancel");

		// イベントタイマー 起動
		Singleton<StageFlow>.Instance.IsTimeTimer = true;
		
		// 現在のルアーを取得する
		int iCurrentEquipLure = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);

		//0者の場合の対応
		if(!Singleton<DefineTable>.Instance.LureParame.Common_InfiniteLureFlag[iCurrentEquipLure]&&
           Singleton<GameManager>.Instance.PlayerData.getLureOwned(iCurrentEquipLure) == 0)
        {
			// A finite lure with zero stock is replaced by Pencil, and the local index is reread
			// so the comparison below uses the replacement.
			Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = BassLure.LureType.Pencil;
			iCurrentEquipLure = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
		}
		
		// ルアーが変更されていれば
		if( mEquipOpenLureIndex != iCurrentEquipLure )
		{
			// ラインのペアレントを変更
			m_Line.transform.parent = Singleton<PlayerManager>.Instance.SummaryLure.transform;
			
			// アタッチしているルアーを 破棄
			if(m_LureModel.transform.Find("gt3_lure" +	Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2")+ "(Clone)") != null){
				// The instance is found by its prefab name plus the "(Clone)" suffix that Unity
				// gives instantiated objects, using the lure recorded at open.
				GameObject DestroyGameObject = m_LureModel.transform.Find("gt3_lure" +	Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2")+ "(Clone)").gameObject;
				Destroy(DestroyGameObject);
			} else {
				// If that name is not present, segments 0 to 9 are scanned and every matching
				// clone is destroyed, so no old model stays attached.
				for (int i = 0; i < 10; i++) {
					if (m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(i).ToString("D2") + "(Clone)") != null) {
						GameObject DestroyGameObject =
							m_LureModel.transform.Find ("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment (i).ToString ("D2") + "(Clone)").gameObject;
						Destroy (DestroyGameObject);
					}
				}
			}
			// ダブルスイッチャーの変数の情報を削除
			m_LureAction.DoubleSwisher0 = null;
			// Both swisher references are cleared before the new model is attached;
			// AttachLureModel sets them again only for DoubleSwisher.
			m_LureAction.DoubleSwisher1 = null;
			// The line was moved to SummaryLure above so it is not destroyed with the old model;
			// AttachLureModel then moves it onto the new one.
			AttachLureModel(iCurrentEquipLure);
			
			// With the diver camera the spear texture and spear button are refreshed; with other
			// cameras the player's animation is switched instead.
			if( Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.DiverCamera)
			{
				Singleton<PlayerManager>.Instance.Player.SpearTextureChange();
				Singleton<InGameGUIManager>.Instance.CastGUI.ChangeSpearButton();
			}
			else
			{
				Singleton<PlayerManager>.Instance.Player.ChangeAnimationActive();
			}
		}
		
		// 触れないカバーを消去する
		m_TouchBackButton.SetActive(false);
	
		//閉じるボタンの表示を行う
		FallBouncingAnimation mFall = m_CloseButton.GetComponent<FallBouncingAnimation>();
		// The close button bounces only when it has both components; otherwise no animation runs.
		AutoScalePosition mScale = m_CloseButton.GetComponent<AutoScalePosition>();
		if( mFall && mScale )
		{
			mFall.StartAnimation( mScale.Scale );
		}
		
		// OnEndHideAnimation is called by name after the bounce time, or with no delay when no
		// animation ran; renaming that method would silently stop the close from finishing.
		Invoke("OnEndHideAnimation", ( mFall && mScale ) ? mFall.AnimationTime : 0.0f);
	}

	/// <summary>
	/// Puts the lure's model "Lure_GT3/gt3_lureNN" on the lure model root and the line on it.
	/// </summary>
	void AttachLureModel(int lure)
	{
		string path;
			// The segment is padded to two digits, so segment 3 loads "Lure_GT3/gt3_lure03"; the
			// "(Clone)" lookups in the close and random paths depend on this name.
			path = "Lure_GT3/gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(lure).ToString("D2");
		GameObject prefab = Instantiate(Resources.Load<GameObject>(path), Vector3.zero, Quaternion.Euler(0, 0, 0)) as GameObject;
		// The instance is parented under the lure model root, then its local position and rotation
		// are reset so it sits on the root's origin.
		prefab.transform.parent = m_LureModel.transform;
		prefab.transform.localPosition = Vector3.zero;
		prefab.transform.localRotation = Quaternion.Euler(0, 0, 0);
		// The new instance is registered with PlayerManager before the line is reparented onto
		// CurrentEquipLureRoot.
		Singleton<PlayerManager>.Instance.CurrentEquipLure = prefab;
		
		// ラインのペアレントを変更
		m_Line.transform.parent = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform;

		// 装備したルアーがWスイッチャーの場合、変数を設定
		if(lure == (int)BassLure.LureType.DoubleSwisher )
		{
			// For DoubleSwisher, the two spinning parts are found under body/swisher_0 and
			// body/swisher_1 and handed to LureAction.
			m_LureAction.DoubleSwisher0 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_0").gameObject;
			m_LureAction.DoubleSwisher1 = Singleton<PlayerManager>.Instance.CurrentEquipLureRoot.transform.Find("body/swisher_1").gameObject;
		}
		// 装備したルアーがWスイッチャー以外の場合、情報を削除
		else
		{
			// Any other lure clears the swisher references.
			m_LureAction.DoubleSwisher0 = null;
			m_LureAction.DoubleSwisher1 = null;
		}
		
		// ルアーのアピール範囲の設定を行う(rpcInitData_LureInfoTableの情報も必要になるので、先に初期化していること)
		if(Singleton<DebugManager>.Instance.DebugParams.IsDebugMode&&Singleton<DebugManager>.Instance.DebugParams.isDebuglureColliderDisp)
		{
			// The appeal range collider is set up only when debug mode and its collider display
			// flag are both on.
			m_BassLure.setAppealRangeCollider( prefab );
		}
	}

	/// <summary>
	///	ランダムでルアー装備を選択する
	/// </summary>
	public void RandomSelectEquipWindow()
	{
		// A random pick happens only in FreeFishing, or in Mission, VS or Tournament with no lure
		// restriction; the cursor, text and icon refresh below run in every mode.
		if(((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
		     && Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction == GameManager.LureConditionType.ALL)
		    || (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament
		    && Singleton<GameManager>.Instance.GetTournamentData.lureCondition == GameManager.LureConditionType.ALL)
		    || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.FreeFishing)
		{

			// Random.Range with int arguments excludes the upper bound, so the pick is 0 to
			// LureFastSelectRandomNum minus 1.
			int iRandomEquipLure = UnityEngine.Random.Range(0, Bass3Define.LureFastSelectRandomNum);

			mEquipOpenLureIndex = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
			
			while( Singleton<GameManager>.Instance.PlayerData.getLureLv(iRandomEquipLure) == 0 ) iRandomEquipLure--;

			// The loop above moves the pick down to the nearest lower index with a nonzero level:
			// a pick of 4 at level 0 with index 3 at level 2 gives 3. The model is swapped only
			// when that differs from the current lure.
			if( mEquipOpenLureIndex != iRandomEquipLure )
			{
				// ラインのペアレントを変更
				m_Line.transform.parent = Singleton<PlayerManager>.Instance.SummaryLure.transform;

				// アタッチしているルアーを 破棄
				if(m_LureModel.transform.Find("gt3_lure" +	Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2")+ "(Clone)") != null){
					// Same removal as in the close path: remove the clone of the current lure by
					// name, else scan segments 0 to 9.
					GameObject DestroyGameObject = m_LureModel.transform.Find("gt3_lure" +	Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(mEquipOpenLureIndex).ToString("D2")+ "(Clone)").gameObject;
					Destroy(DestroyGameObject);
				} else {
					for (int i = 0; i < 10; i++) {
						if (m_LureModel.transform.Find("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment(i).ToString("D2") + "(Clone)") != null) {
							GameObject DestroyGameObject =
								m_LureModel.transform.Find ("gt3_lure" + Singleton_Data<LureSegmentManager>.Instance.Get_PluginSegment (i).ToString ("D2") + "(Clone)").gameObject;
							Destroy (DestroyGameObject);
						}
					}
				}

				// ルアーを装備する
				Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure = (BassLure.LureType)iRandomEquipLure;
				// The equipped lure is set first so the DoubleSwisher check in AttachLureModel
				// sees the new value.
				AttachLureModel(iRandomEquipLure);
			}
		}

		// The cursor is placed on the child named by the raw lure index, unlike EquipWindowSetUp,
		// which uses the matching slot's PosSelect.
		int iCurrentEquipLure = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);

		//選択しているカーソルの場所を設定する
		var name = "Icon_" + iCurrentEquipLure.ToString();
		var TargetTransform = m_LureEquip.transform.Find(name);
		m_SelectCursor.transform.localPosition= 
			new Vector3(TargetTransform.localPosition.x,TargetTransform.localPosition.y, m_SelectCursor.transform.localPosition.z);

		// Names, descriptions and stats are refreshed for the lure now equipped.
		ChangeText();
		
		// チュートリアルとﾀｲﾑｱﾀｯｸ、ｻﾊﾞｲﾊﾞﾙとﾌﾘｰ ﾌｨｯｼﾝｸﾞ以外であれば、ルアーの条件を見る
		if(((Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
		    && (Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction!=GameManager.LureConditionType.ALL))||
		   (Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament
		    && (Singleton<GameManager>.Instance.GetTournamentData.lureCondition!=GameManager.LureConditionType.ALL)))
		{
			int lureListType=0;
			if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Mission
			   || Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.VS)
			{
				lureListType = (int)Singleton<GameManager>.Instance.GetMissionInformation.lureTypeRestriction;
			}
			else if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tournament)
			{
				lureListType = (int)Singleton<GameManager>.Instance.GetTournamentData.lureCondition;
			}
				// Same bitmask as in EquipWindowSetUp: bit k covers slots 2k and 2k+1.
				int lureCondition = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSet(lureListType);
				int lureListTemp = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSet(lureListType);

				// ルアーのアイコンの設定を行う
				for (int i = 0; i < m_LureIcon.Length; i++)
				{
					// In this path, whether an icon is unlocked depends on the level at the raw
					// index i rather than on ownership, and the sprite is lure_iconNN.
					if( (lureCondition & (1 << (int)((float)i * 0.5f))) != 0 )
					{
						// A nonzero level shows the normal icon, hides the lock and enables
						// tapping.
						if( Singleton<GameManager>.Instance.PlayerData.getLureLv(i) != 0)
						{
							m_LureIcon[i].SetSprite("lure_icon" + i.ToString("D2"));
							m_LureLockIcon[i].SetActive(false);
							m_LureIcon[i].boxCollider.enabled = true;
						}
						else
						{
							// Level 0 shows the _n icon and the lock overlay with the buy sprite,
							// and turns tapping off.
							m_LureIcon[i].SetSprite("lure_icon" + i.ToString("D2") + "_n");
							m_LureLockIcon[i].SetActive(true);
							m_LureLockIcon[i].GetComponent<tk2dSprite>().SetSprite("lure_equip_buy");
							m_LureIcon[i].boxCollider.enabled = false;
						}
					}
					else
					{
						// A lure outside the condition gets the _lock icon; the lock overlay's
						// PushReleaseLure is flagged IsSpecificLook.
						m_LureIcon[i].SetSprite("lure_icon" + i.ToString("D2") + "_lock");
						m_LureLockIcon[i].SetActive(true);
						m_LureLockIcon[i].GetComponent<PushReleaseLure>().IsSpecificLook = true;
						m_LureIcon[i].boxCollider.enabled = false;
					}
				}
				// フレームのsprite変更
				for(int i=0; i<5; i++){
					// Frame loop as in EquipWindowSetUp, except the lock sprite is chosen by the
					// bit index i rather than by the frame number.
					int targetFrameNo = Singleton<DefineTable>.Instance.LureParame.GetLureConditionSetNum(i);
					
					if( (lureCondition & (1 << i)) != 0 ){
						m_LureFrame[targetFrameNo].SetSprite("lure_equip_"+targetFrameNo.ToString("D2"));
					}else{
						if(i==0)
							m_LureFrame[targetFrameNo].SetSprite("lure_equip_00_lock");
						else
							m_LureFrame[targetFrameNo].SetSprite("lure_equip_00_01_lock");
					}
				}
		}
	}
	
	// ルアー改造画面を閉じる
	private void CloseLureStrengtheningEndDialogGUI()
	{
		// Called after a strengthening dialog ends: rebuilds the panel, then rewrites levels and
		// counts so the new level shows.
		EquipWindowSetUp();

		// ルアーのLvを設定する
		for( int i = 0; i < m_LureLvText.Length; i++ )
		{
			if( m_LureLvText[i] )
			{
				int lureLv = Singleton<GameManager>.Instance.PlayerData.getLureLv(
					Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i));
				
				m_LureLvText[i].text = "Lv" + lureLv.ToString();
			}
			
			if( m_LureLvText[i] && Singleton<GameManager>.Instance.PlayerData.getLureLv(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)) != 0 )
			{
				m_LureLvText[i].gameObject.SetActive(true);
			}
			else if( m_LureLvText[i] )
			{
				m_LureLvText[i].gameObject.SetActive(false);
			}
			
			// ルアーの数を設定する
			if( m_LureNumText[i] )
			{
				m_LureNumText[i].text = Singleton<GameManager>.Instance.PlayerData.getLureOwned_String(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)).ToString();
			}
		}
		
		//押すアイコンの取得
		int targetLureIndex = Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(mReleaseIndex);
		// No break here, so if several slots match, the last one wins; slot 0 is the default.
		int targetNum = 0;
		for( int i_=0; i_<m_LureIconSelect.Length; i_++ ){
			if( !m_LureIconSelect[i_] ) continue;
			if( m_LureIconSelect[i_].getLureIndex==targetLureIndex ) targetNum = i_;
		}
		
		//対象のアイコンを押したことにする
		m_LureIconSelect[targetNum].GetComponent<LureIconSelect>().pushLureIcon();
		
		// The purchase-complete dialog is hidden after the icon press has been replayed.
		m_BuyEndWindow.SetActive(false);
	}
	
	
	//アニメーション終了時のシーン
	private void OnEndShowAnimation()
	{
		// Called by name through Invoke from startLureEquipButtonOpenAnimation; only now can the
		// back button be used and the toggle close the panel.
		m_TouchBackButton.SetActive(true);			//戻るボタン
		
		//ルアーの状態を開いた状態にしておく
		mState = State.Open;
	}
	// ルアー装備ウィドウ オープン
	private void startLureEquipButtonOpenAnimation()
	{
		// Which button list is hidden depends on the camera type at open time.
		if( Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.DiverCamera )
		{
			foreach( GameObject button in m_HideEquipButtonPress )
			{
				if( button )
				{
					button.SetActive(false);
				}
			}
		}
		else
		{
			foreach( GameObject button in m_HideEquipButtonPress_Other )
			{
				if( button )
				{
					button.SetActive(false);
				}
			}
		}
		// The camera icon is hidden while the panel is open; OnEndHideAnimation shows it again.
		Singleton<InGameGUIManager>.Instance.m_CommonGUI.IsCameraIconDisplay=false;
		// Index 0 is for windowed and 1 for full screen, so m_HideButton needs at least two
		// entries.
		if(!Singleton<StageCameraManager>.Instance.IsFullScreen)
		{
			m_HideButton[0].SetActive(false);
		}
		else
		{
			m_HideButton[1].SetActive(false);
		}
		// Target GUI is turned off; OnEndHideAnimation turns it back on.
		Singleton<InGameGUIManager>.Instance.TargetGUIActive(false);
		// The virtual pad is hidden only when the boat GUI is active, and close restores it under
		// the same check.
		if( m_BoatGUI.activeSelf )
		{
			Singleton<VirtualPad>.Instance.gameObject.SetActive(false);
		}
		
		// Resets the analog key point so the pad state is reset when the panel opens.
		Singleton<VirtualPad>.Instance.setInitAnalogKeyPoint();

		// 触れないカバーを作る
		m_TouchCover.SetActive(true);

		//開くボタンの表示を行う
		FallBouncingAnimation mFall = m_OpenButton.GetComponent<FallBouncingAnimation>();
		// The open button bounces only when it has both components, and that also decides the
		// Invoke delay below.
		AutoScalePosition mScale = m_OpenButton.GetComponent<AutoScalePosition>();
		if( mFall && mScale )
		{
			mFall.StartAnimation( mScale.Scale );
		}

		// The parent is activated before EquipWindowSetUp so the panel's objects are active when
		// it runs.
		m_ParentObject.SetActive(true);


		// Counts are written before EquipWindowSetUp; the loop bound is m_LureLvText.Length, so
		// m_LureNumText must be at least as long.
		for( int i=0; i<m_LureLvText.Length; i++ )
		{
			//ルアーの数を取得する
			if( m_LureNumText[i] )
			{
				m_LureNumText[i].text = Singleton<GameManager>.Instance.PlayerData.getLureOwned_String(Singleton_Data<LureSegmentManager>.Instance.Get_DisplayNumber(i)).ToString();
			}
		}
		
		// 現在のルアーに応じた装備ボタンのテクスチャ設定
		int iCurrentEquipLure = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);

		/******この関数内で情報は書き換わる******/
		EquipWindowSetUp();
		
		//選択状態を変更
		Invoke("OnEndShowAnimation", ( mFall && mScale ) ? mFall.AnimationTime : 0.0f);

		// Called again here because EquipWindowSetUp can return early on a null icon and skip its
		// own call.
		ChangeEquipButton();
	}
	
	/// <summary>
	/// ルアー装備ウィドウ クローズ 終了時
	/// </summary>
	void OnEndHideAnimation()
	{
		// Mirror of the open path: the list shown again is chosen by the camera type at close
		// time.
		if( Singleton<StageCameraManager>.Instance.getCameraType_Type() == StageCameraManager.CameraType.DiverCamera )
		{
			foreach( GameObject button in m_HideEquipButtonPress )
			{
				if( button )
				{
					button.SetActive(true);
				}
			}
		}
		else
		{
			foreach( GameObject button in m_HideEquipButtonPress_Other )
			{
				if( button )
				{
					button.SetActive(true);
				}
			}
		}
		// Target GUI and the camera icon come back once the close animation has finished.
		Singleton<InGameGUIManager>.Instance.TargetGUIActive(true);
		Singleton<InGameGUIManager>.Instance.m_CommonGUI.IsCameraIconDisplay=true;
		// Same index rule as at open: 0 for windowed, 1 for full screen.
		if( !Singleton<StageCameraManager>.Instance.IsFullScreen )
		{
			m_HideButton[0].SetActive(true);
		}
		else
		{
			m_HideButton[1].SetActive(true);
		}
		// The pad is shown again only when the boat GUI is active, matching the open path.
		if( m_BoatGUI.activeSelf )
		{
			Singleton<VirtualPad>.Instance.gameObject.SetActive(true);
		}
		
		// 触れないカバーを消す
		m_TouchCover.SetActive(false);

		//ルアーの状態を終了にしておく
		mState = State.Close;
		
		//ガイダンスが終わったのなら終了する
		if(Singleton<GameManager>.Instance.GameStatus == GameManager.GameStatusNum.Tutorial )
		{
			// In the tutorial the whole component's object is deactivated after the close.
			gameObject.SetActive(false);
		}

		// The parent is hidden last, after the in-game GUI has been restored.
		m_ParentObject.SetActive(false);
	}

	/// <summary>
	/// Toggles the main GUI between the lure equip view and the other view each time it is called.
	/// </summary>
	private void PressedEquipButton()
	{
		// ルアー装備を押したときにメインGUIを切り替える
		mCommonGUI.IsLureEquipGUI = !mCommonGUI.IsLureEquipGUI;
	}

	// コイン不足ダイアログ クローズ
	void closeCoinShortageWindow()
	{
		// Closing the coin-shortage dialog goes back to the buy dialog it came from.
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		// 購入元のダイアログを開く
		m_BuyActiveWindow.SetActive( true );
		// 自分は消える
		m_BuyCoinshortWindow.SetActive( false );
	}

	// ルアー購入ダイアログ オープン（購入元）
	void OpenBuyDialog()
	{
		//選択しているルアーの番号
		int targetLureNum = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
		int level = Singleton<GameManager>.Instance.PlayerData.getLureLv(targetLureNum);

		// Pauses the event timer, then opens the buy dialog for the equipped lure.
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		//イベントタイマー 停止
		Singleton<StageFlow>.Instance.IsTimeTimer = false;

			// ダイアログのルアー
			m_BuyActiveWindow.GetComponent<LureStrengtheningDialogGUI>().OpenLureBuyDialogGUI(targetLureNum);

		// Saved so that CloseLureStrengtheningEndDialogGUI can press this lure's icon again
		// afterwards.
		mReleaseIndex = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
	}

	public void ChangeEquipButton()
	{
			// Equip button state comes from the equipped lure's infinite flag and its owned count.
			int iCurrentEquipLure = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
		
		// The _n sprite marks the button when the lure is finite and none are owned.
		m_LureEquipButton.SetSprite(  (!Singleton<DefineTable>.Instance.LureParame.Common_InfiniteLureFlag[iCurrentEquipLure]&&
                                       Singleton<GameManager>.Instance.PlayerData.getLureOwned( iCurrentEquipLure ) == 0 ) ? "button_equip_s_n_jp" : "button_equip_s_jp" );
		// 現在のルアーが無限、もしくは所持数が最大値だった場合、強化ボタンを消し、装備ボタンを移動する
		if(Singleton<DefineTable>.Instance.LureParame.Common_InfiniteLureFlag[iCurrentEquipLure]||
           Singleton<GameManager>.Instance.PlayerData.getLureOwned( iCurrentEquipLure ) >= 99 )
		{
			// An infinite lure, or one owned 99 or more times, hides the strengthen button and
			// moves the equip button to the MoveObject position.
			m_LureStrangeButton.gameObject.SetActive( false );
			m_LureEquipButton.transform.position = m_DefinedEquipButton.MoveObject();
		}
		else
		{
			// Otherwise the strengthen button is shown and the equip button goes back to its
			// InitObject position.
			m_LureStrangeButton.gameObject.SetActive( true );
			m_LureEquipButton.transform.position = m_DefinedEquipButton.InitObject();
		}
	}

	/// <summary>
	///	ルアー強化ダイアログ オープン（改造屋)
	/// </summary>
	void OpenStrengtheningDialog()
	{
		//イベントタイマー 停止
		Singleton<StageFlow>.Instance.IsTimeTimer = false;
		
		// Pauses the event timer and plays the sound before picking which dialog to open.
		Singleton<SoundManager>.Instance.PlaySE("seButton");

		//選択しているルアーの番号
		int targetLureNum = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
		int level = Singleton<GameManager>.Instance.PlayerData.getLureLv(targetLureNum);

		// At level 10 or above the max-level dialog opens, and mReleaseIndex is not updated.
		if( level >= 10 )
		{
			m_BuyActiveWindow.GetComponent<LureStrengtheningDialogGUI>().OpenLureStrengtheningDialogMaxGUI( targetLureNum );
		}
		else
		{
			// ダイアログのルアー
			m_BuyActiveWindow.GetComponent<LureStrengtheningDialogGUI>().OpenLureStrengtheningDialogGUI( targetLureNum );
			// Only the normal strengthening path saves the index for replaying the icon press
			// afterwards.
			mReleaseIndex = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
		}
	}

	public void ChangeText()
	{
		// The equipped lure decides the appeal and hook values; names and descriptions below are
		// filled by slot.
		int iCurrentEquipLure = (int)(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);
		int iStageNum = (int)Singleton<GameManager>.Instance.getCourseType();

		//ルアーの名前を設定
		if( m_LureName != null)
		{
		
			// Each name setter loads the text for its own slot index, not for the equipped lure.
			for( int i=0; i<m_LureName.Length; i++ ){
				if(m_LureName[i]){
					m_LureName[i].LoadText(i);
				}
			}

		}
		
		LureAction.LureShapeStatus tmpLure = Singleton<DefineTable>.Instance.LureParame.GetLureShapeStatus(Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure);

		string tmpRotationSuffix = "";

		//ルアーの解説を設定
		if( m_LureDescriptionText != null )
		{
			for( int i=0; i<m_LureDescriptionText.Length; i++ )
			{
				
				if(m_LureDescriptionText[i]){
					// Each description slot loads common/beit_description_NN with NN as the slot
					// index, so slot 2 reads common/beit_description_02.
					m_LureDescriptionText[i].setTextFileName("common/beit_description_" + i.ToString("D2")+tmpRotationSuffix,0);
				}
			}
		}

		// ルアーのアピール値

		//重いのでローカル変数へ
		var LureParams = Singleton<PlayerManager>.Instance.LureInfoData;

		// Both stats are computed at the equipped lure's current level.
		int targetlv = Singleton<GameManager>.Instance.PlayerData.getLureLv(iCurrentEquipLure);
		
		float calculatedLevel;
		
		// The Japanese and English appeal texts are both written, but only when the English Text
		// is assigned.
		if ( m_LureAppeal_en )
		{
			Text displayText = m_LureAppeal_en;
			// Appeal has a base of 1 removed before scaling: a power level of 1.6 against a limit
			// of 2.0 gives 0.6 / 2.0 * 100 = 30.
			calculatedLevel = (LureParams.GetPowerLevel(iCurrentEquipLure, targetlv) - 1 ) / Singleton<DefineTable>.Instance.LureParame.StrengtheningLimitPower_Max(1.0f)*100;
			// "f0" formats with no decimal places, so 29.6 becomes "30".
			string ans2 = calculatedLevel.ToString("f0");
			m_LureAppeal.text = ans2;
			displayText.text = ans2;
		}
		// ルアーのフック強度
		if ( m_LureHookStrange_en )
		{
			Text displayText = m_LureHookStrange_en;
			// Unlike appeal, hook strength has no offset. GetHookLevel gives 0 to 100, so against a
			// limit of 100 a hook level of 58 shows "58".
			string ans2 = (LureParams.GetHookLevel(iCurrentEquipLure, targetlv) / Singleton<DefineTable>.Instance.LureParame.StrengtheningLimitHook_Max(1.0f)*100 ).ToString("f0");
			// Both hook labels get the same string, as with appeal.
			m_LureHookStrange.text = ans2;
			displayText.text = ans2;

		}
	}
}
