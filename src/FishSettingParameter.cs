/*
 * Holds tunable fish data as a ScriptableObject asset and hands it to gameplay code through
 * read-only properties and a few helper methods. The values sit in private serialized nested
 * classes: size rates, per-mission generation, shared assist and shark rules, pull-in effects,
 * fight and movement values, icon textures and school avoidance. Beyond plain reads, the helpers
 * clamp per-mission rates, test fish or condition types against bit masks, turn tension or elapsed
 * time into speed factors, and roll random ranges. The asset never changes its own fields; the
 * shark escape and arrival checks keep their timers and rolls in the caller's ref arguments.
 */
using UnityEngine;

/// <summary>
/// 魚の情報
/// </summary>
public class FishSettingParameter : ScriptableObject {
	#region インスペクター表示用パラメーター
	/// <summary>
	/// Size-driven appearance data. Both arrays are indexed by size class in the order the headers
	/// give (0 Monster, 1 Big, 2 Middle, 3 Small), so they need at least four entries.
	/// </summary>
	[System.Serializable]
	private class FishSizeParameter {
		[HeaderAttribute("サイズ別出現率レベル判定用",order = 1)]
		[SerializeField]
		public int m_SizeAppearanceRateMinimumLeve;
		[HeaderAttribute("レベル↑以下でのサイズ別出現率(0:Monster 1:Big 2:Middle 3:Small)",order = 1)]
		[SerializeField]
		public float[] m_MinimumLevelSizeAppearanceRate;
		[HeaderAttribute("サイズ別毎の補正値(0:Monster 1:Big 2:Middle 3:Small)",order = 1)]
		[SerializeField]
		public float[] m_SizeCorrectionRate;
	}
	/// <summary>
	/// Read only through the three size properties near the top of the public section.
	/// </summary>
	[SerializeField ,Header("魚のサイズのパラメーター",order = 1)]
	private FishSizeParameter m_FishSizeParameter;

	//ミッション別　に書ける用に
	[System.Serializable]
	private class FishMissionGeneratedSetting {
		/// <summary>
		/// One generation setting. The Range attributes limit only the Inspector slider, which is
		/// why the getters below clamp again at runtime.
		/// </summary>
		[HeaderAttribute("生成倍率",order = 1)]
		[Range(1,10)]
		public float m_GeneratedNumberRate;
		[HeaderAttribute("魚が生成されるポイントでは必ず生成されるようになるフラグ")]
		public bool m_IsSurehitGenerated;
		[HeaderAttribute("外道の生成確率")]
		[Range(0,10)]
		public float m_ForeignGeneratedRate;
	}
	/// <summary>
	/// Wrapper that makes a jagged table: the outer array is picked by parentNum and each inner
	/// m_MissionSetting array by childrenNum in the Get... and IsSurehitGenerated helpers.
	/// </summary>
	[System.Serializable]
	private class FishMissionGeneratedSettingManager {
		[HeaderAttribute("ミッション別")]
		public FishMissionGeneratedSetting[] m_MissionSetting;
	}
	/// <summary>
	/// An index outside either level of this table throws IndexOutOfRangeException in those
	/// helpers; nothing checks the bounds first.
	/// </summary>
	[SerializeField ,Header("ミッションでの生産条件")]
	private FishMissionGeneratedSettingManager[] m_FishMissionGeneratedSetting;

	/// <summary>
	/// Settings shared by every stage and mission: the assist level cut-off, assist size tables,
	/// notice corrections, and the shark spawn counts, rate tables and condition mask.
	/// </summary>
	[System.Serializable]
	private class FishMissionGeneratedSettingCommon {
		[HeaderAttribute("アシストを入れるLevel")]
		public int m_AssistLevel;
		[HeaderAttribute("レベル5以下の場合のサイズ別生成(0:モンスター 1:ビッグ 2:ミドル 3:スモール)")]
		public float[] m_AssistSizeCorrection;
		[HeaderAttribute("ボス:レベル5以下の場合のサイズ別生成(0:モンスター 1:ビッグ 2:ミドル 3:スモール)")]
		public float[] m_BossMission_AssistSizeCorrection;
		[HeaderAttribute("レベル5以下の場合の特定サイズのみ出て来る魚")]
		[EnumMaskAttribute]
		public FishManager.FishType m_AssistSpecificMask;
		[HeaderAttribute("特定サイズの指定(0:モンスター 1:ビッグ 2:ミドル 3:スモール)")]
		public float[] m_AssistSpecificSizeCorrection;
		[HeaderAttribute("特定魚の生成確率")]
		public int m_AssistCreateProbability;
		[HeaderAttribute("特定魚の出現確率")]
		public int m_AssistAppearanceProbability;

		[HeaderAttribute("特定ミッションでの特定魚のサイズ割合(ビッグの場合)")]
		[HeaderAttribute("(0:モンスター 1:ビッグ 2:ミドル 3:スモール)")]
		public float[] m_AssistMissionSizeCorrection_Big;
		[HeaderAttribute("特定ミッションでの特定魚のサイズ割合(モンスターの場合)")]
		[HeaderAttribute("(0:モンスター 1:ビッグ 2:ミドル 3:スモール)")]
		public float[] m_AssistMissionSizeCorrection_Monster;

		[HeaderAttribute("サイズ指定の時の気づき値補正")]
		public float m_NoticeCorrection_Size;
		[HeaderAttribute("ボスの時の気づき値補正")]
		public float m_NoticeCorrection_Boss;

		[HeaderAttribute("特定条件の最初のサメの出現数")]
		public int m_InitSharkDecisionNum;

		[HeaderAttribute("特定条件のサメの出現確率")]
		public int[] m_SharkDecisionRate;
		[HeaderAttribute("特定数")]
		public int m_SharkDecisionRate_MaxFishNum;
		[HeaderAttribute("特定数捕まえた後の特定条件のサメの出現確率")]
		public int[] m_FishNumSharkDecisionRate;

		[HeaderAttribute("特定条件の最大のサメの出現数")]
		public int m_MaxSharkDecisionNum;
		[HeaderAttribute("特定条件のサメの出現待機時間")]
		public float m_SharkDecisionTime;

		[HeaderAttribute("サメの出現の特定条件")]
		[EnumMask]
		public GameManager.ConditionType m_SharkDecisionMask;
		[HeaderAttribute("特定条件時のサメの出現率")]
		public float m_SharkDecisionMaskRate;
		[HeaderAttribute("魚の数を調べる時間(秒)")]
		public float m_FishNumInvestigateTime;
		[HeaderAttribute("魚を増やす時の減った割合")]
		public float m_FishNumAddRate;
	}
	/// <summary>
	/// Read by most of the mission and shark properties and by IsAssistActive, GetAssistSize,
	/// GetSharkDecision, GetSharkDecisionRate and GetSharkCreate_Rate.
	/// </summary>
	[SerializeField ,Header("ミッションでの生産条件(ステージ、ミッション共通)")]
	private FishMissionGeneratedSettingCommon m_FishMissionGeneratedCommon;

	/// <summary>
	/// Pull-in presentation values. isPullInEffects decides whether GetPullInWaitTime returns
	/// m_PullInWaitTime or the caller's default.
	/// </summary>
	[System.Serializable]
	private class FishEffects {
		[HeaderAttribute("釣り上げの直前で釣り上げ演出入れるかどうか")]
		public bool isPullInEffects;
		[HeaderAttribute("釣り上げ演出中の待ち時間")]
		public float m_PullInWaitTime;
		[HeaderAttribute("釣り上げ演出中のスローモーションまでのフレーム数")]
		public int m_PullInFrameNum;
		[HeaderAttribute("釣り上げ演出中のスームインのボリューム")]
		public float m_PullInZoomVolume;
		[HeaderAttribute("魚群の出現位置")]
		public float m_FishsDisplayDistance;
	}
	[SerializeField, Header("魚の演出")]
	private FishEffects m_FishEffects;

	/// <summary>
	/// Shared fight, movement, attack and shark-behaviour values; most properties and helpers in
	/// the public section read from this block.
	/// </summary>
	[System.Serializable]
	private class FishCommonParameter {
		[HeaderAttribute("距離による気づきの確率")]
		public float[] m_NoticeProbability;
		[HeaderAttribute("気づかなかった時の減少倍率")]
		public float m_NotNoticeRate;

		[HeaderAttribute("魚のアイコンの名前(ゲーム中)")]
		[SerializeField]
		public string m_FishIconName;

		[HeaderAttribute("魚の共通アイコンの名前(ゲーム中)")]
		[SerializeField]
		public string m_FishIconNonName;

		[HeaderAttribute("テンションゼロの時のフックオフまでの時間")]
		public float m_HookOffTime;

		[HeaderAttribute("ロッド操作によるテンションゲージの上がり値")]
		public float m_AddTension_Rod;

		[HeaderAttribute("リール操作によるテンションゲージの上がり値")]
		public float m_AddTension_Reel;

		[HeaderAttribute("魚が奥に逃げる時によるテンションゲージの上がり値")]
		public float m_AddTension_DepthsRun;

		[HeaderAttribute("テンションゲージが下がる時の基本数値")]
		public float m_SubTension;

		[HeaderAttribute("魚の基準体力")]
		public float m_DefaultLife;

		/// <summary>
		/// Together with the field below, this is on the same 0–100 scale that ChangeTensionSpeed
		/// converts tension into before comparing.
		/// </summary>
		[HeaderAttribute("テンションゲージのスピード変化の区間(0～)")]
		[Range(0,100)]
		public float m_MinChangeTensionSpeed;

		[HeaderAttribute("テンションゲージのスピード変化の区間(～100)")]
		[Range(0,100)]
		public float m_MaxChangeTensionSpeed;

		[HeaderAttribute("テンションゲージのスピード変化の割合")]
		public float m_ChangeTensionSpeed;

		[HeaderAttribute("テンションゲージのスピード変化の割合(最初のみ)")]
		public float m_ChangeTensionFirstSpeed;
		[HeaderAttribute("テンションゲージのスピード変化の割合(最初のみ)の時間")]
		public float m_ChangeTensionFirstTime;

		[HeaderAttribute("逃げた時のテンションの上がり値の限界")]
		public float m_TensionDepthsRunMAX;

		[HeaderAttribute("奥に逃げた時の最小加算距離")]
		public float m_EscapeDeepRange_Min;

		[HeaderAttribute("奥に逃げた時の最大加算距離")]
		public float m_EscapeDeepRange_Max;

		[HeaderAttribute("奥に逃げて奥に到達した時の待ち時間")]
		public float m_EscapeDeepRange_WaitTime;
		[HeaderAttribute("奥に逃げて奥に到達した時の待ち時間の乱数")]
		public float m_EscapeDeepRange_RandomTime;

		[HeaderAttribute("奥に逃げた時のアニメーションスピード")]
		public float m_EscapeDeepRange_AnimeSpeed;

		[HeaderAttribute("ボスであった時のサイズ補正")]
		[SerializeField]
		public float m_BossSizeCorrection;
		[SerializeField]
		[HeaderAttribute("ボスであった時のジャンプまでの待ち時間")]
		public float m_BossJumpWaitTime;

		[HeaderAttribute("ボスであった時のエフェクトの大きさ")]
		[SerializeField]
		public Vector3 m_BossEffectsScale;

		/// <summary>
		/// On an array field, Range limits each element's slider in the Inspector, not the length
		/// of the array.
		/// </summary>
		[HeaderAttribute("魚がジャンプした時のテンションゲージの変化")]
		[SerializeField]
		[Range(0,100)]
		public float[] m_FishJumpTension;

		[HeaderAttribute("ファイト中の高さ制限")]
		[SerializeField]
		public float m_FightHeightPos;

		[HeaderAttribute("アタック時の衝突距離")]
		[SerializeField]
		public float m_AttackClashPos;

		[HeaderAttribute("大型回遊魚の時の移動パラメーター")]
		[SerializeField]
		public CommonClass.MaxMinParameter_Single m_SharkMoveSpeed;

		[HeaderAttribute("小型回遊魚の時の移動パラメーター")]
		[SerializeField]
		public CommonClass.MaxMinParameter_Single m_SmallSharkMoveSpeed;

		[SerializeField]
		[HeaderAttribute("それ以外以外の時の移動パラメーター")]
		public CommonClass.MaxMinParameter_Single m_OtherMoveSpeed;

		[SerializeField]
		[HeaderAttribute("逃げる時の移動パラメーター")]
		public CommonClass.MaxMinParameter_Single m_EscapeMoveSpeed;

		/// <summary>
		/// Bit n of this long is set when the fish type whose enum value is n belongs to the group.
		/// GetSharkMoveParameter_Min and _Max test it with (int) casts and 1&lt;&lt;type.
		/// </summary>
		[SerializeField]
		[HeaderAttribute("大型回遊魚のスピードマスク")]
		[EnumMaskLong(typeof(FishManager.FishType))]
		public long m_BigMigratoryFishMask;	//回遊魚スピードのマスク

		[SerializeField]
		[HeaderAttribute("小型回遊魚のスピードマスク")]
		[EnumMaskLong(typeof(FishManager.FishType))]
		public long m_SmallMigratoryFishMask;	//回遊魚スピードのマスク

		/// <summary>
		/// Unlike the long masks around it, this one is stored as the enum type itself.
		/// </summary>
		[SerializeField]
		[HeaderAttribute("サメの時の移のマスク")]
		[EnumMask]
		public FishManager.FishType m_SharkMoveMask;	//回遊魚スピードのマスク

		/// <summary>
		/// GetAttackFish tests this mask with a 1L shift, so types whose value is 32 or higher are
		/// still covered.
		/// </summary>
		[SerializeField]
		[HeaderAttribute("プレイヤーを襲ってくる魚")]
		[EnumMaskLong(typeof(FishManager.FishType))]
		public long m_AttackFish;	//襲ってくる魚マスク

		[SerializeField]
		[HeaderAttribute("プレイヤーを襲ってくる魚の検索距離")]
		public CommonClass.MaxMinParameter_Single m_AttackSearchLength;	//襲ってくる魚距離

		[HeaderAttribute("プレイヤーを襲ってくる魚の検索距離")]
		[SerializeField]
		public float m_AttackSearchAngle;	//襲ってくる魚の角度（中心から左右に振り分け）

		[SerializeField]
		[HeaderAttribute("フラッシュの時間")]
		public float m_FlashTime;
		[SerializeField]
		[HeaderAttribute("フラッシュのタイミング")]
		public int m_FlashTiming;

		[SerializeField]
		[HeaderAttribute("消えるまでの時間")]
		public float m_WaitHideTime;

		[SerializeField]
		[HeaderAttribute("消える時間の補正値")]
		public float m_HideTimeCorrection;

		/// <summary>
		/// Decision is the base percentage and Correction is added once per fish; GetCompliance and
		/// GetRetryAttack clamp the sum to 0–100.
		/// </summary>
		[SerializeField]
		[HeaderAttribute("サメが追従する確率")]
		public CommonClass.DecisionCorrection_Single m_SharkComplianceRate;

		[SerializeField]
		[HeaderAttribute("サメが再度攻撃する確率")]
		public CommonClass.DecisionCorrection_Single m_SharkRetryAttackRate;

		[HeaderAttribute("魚が逃げる確率の最低補正位")]
		[SerializeField]
		public float m_MinEscapeCorrection;

		/// <summary>
		/// Sampled by IsComeShark at the caller's elapsed time. The curve value is multiplied by
		/// 100 and compared with a 0–100 roll.
		/// </summary>
		[SerializeField]
		[HeaderAttribute("サメが来る確率")]
		public AnimationCurve m_SharkComeRate;

		/// <summary>
		/// Min and Max bound the random threshold that IsEscapeShark compares against the caller's
		/// stored roll.
		/// </summary>
		[SerializeField]
		[HeaderAttribute("サメが来た後逃げる確率")]
		public CommonClass.MaxMinParameter_Single m_SharkEscapeRate;

		[SerializeField]
		[HeaderAttribute("サメが来た後逃げる確を測るまでの時間")]
		public float m_SharkEscapeWaitTime;

		[SerializeField]
		[HeaderAttribute("魚が攻撃してくる回数")]
		public int m_FishAttackMaxNum;

		[SerializeField]
		[HeaderAttribute("魚が再度攻撃してくる時間")]
		public int m_FishAttackWaitTime;

		[SerializeField]
		[HeaderAttribute("魚が再度攻撃してくる時間(Bossのみ)")]
		public int m_FishAttackWaitTime_Boss;

		[SerializeField]
		[HeaderAttribute("ボスの時の逃げる時の乱数")]
		public CommonClass.MaxMinParameter_Single m_BossEscapeRandom;
		[SerializeField]
		[HeaderAttribute("ボスの時の攻撃してくる時の乱数")]
		public CommonClass.MaxMinParameter_Single m_BossAttackRandom;
	}
	[SerializeField, Header("魚の共通パラメーター")]
	private FishCommonParameter m_FishCommons;

	[System.Serializable]
	private class FishTextureData {
		[HeaderAttribute("魚のIconデータ")]
		public Texture[] m_FishIconData;
	}
	[SerializeField, Header("魚共通の画像データ")]
	private FishTextureData m_FishTextureData;

	/// <summary>
	/// Values copied onto a SchoolController by GetAvoidanceParameter.
	/// </summary>
	[System.Serializable]
	private class SchoolControllerParameter {
		[HeaderAttribute("回避行動を取るかどうか")]
		public bool AvoidanceCheck;	//回避行動を取るかどうか

		[HeaderAttribute("回避行動角度")]
		public float AvoidAngle;	//回避行動を取る判定角度

		[HeaderAttribute("回避行動判定距離")]
		public float AvoidDistance;	//回避行動を取る判定距離

		[HeaderAttribute("回避行動スピード")]
		public float AvoidSpeed;	//回避行動の速度

		[HeaderAttribute("停止行動判定距離")]
		public float StopDistance;	//自分の速度を速める距離

		[HeaderAttribute("停止行動乗算数値")]
		public float StopSpeedMultiplier;	//自分の速度を速める数値

		[HeaderAttribute("回避行動用レイヤーマスク")]
		public LayerMask AvoidanceMask;	//回避行動を取るレイヤー
	}

	[SerializeField,Header("魚の群れ(school)のコントローラーの共通パラメーター")]
	private SchoolControllerParameter m_SchoolControllerParameter;
	#endregion
	#region パブリック関数
	/// <summary>
	/// Array properties here and below hand out the serialized array itself, so writing to an
	/// element changes the data that every reader of this asset sees.
	/// </summary>
	public int SizeAppearanceRateMinimumLeve{get{return m_FishSizeParameter.m_SizeAppearanceRateMinimumLeve;}}
	public float[] MinimumLevelSizeAppearanceRate{get{return m_FishSizeParameter.m_MinimumLevelSizeAppearanceRate;}}
	public float[] SizeCorrectionRate{get{return m_FishSizeParameter.m_SizeCorrectionRate;}}

	public float BossSizeCorrection{get{return m_FishCommons.m_BossSizeCorrection;}}
	/// <summary>
	/// 釣り上げ演出を入れるかどうか
	/// </summary>
	/// <value><c>true</c> if is pull in effects; otherwise, <c>false</c>.</value>
	public bool IsPullInEffects{get{return m_FishEffects.isPullInEffects;}}
	/// <summary>
	/// つり上げ演出用のフレーム数
	/// </summary>
	/// <value>The num of the pull in frame.</value>
	public int PullInFrameNum{get{return m_FishEffects.m_PullInFrameNum;}}
	/// <summary>
	/// つり上げ演出用ズームインのボリューム
	/// </summary>
	/// <value>The pull in zoom volume.</value>
	public float PullInZoomVolume{get{return m_FishEffects.m_PullInZoomVolume;}}
	/// <summary>
	/// 魚群の出現位置
	/// </summary>
	/// <value>The fishs display distance.</value>
	public float FishsDisplayDistance{get{return m_FishEffects.m_FishsDisplayDistance;}}
	#region ミッション生成・演出用
	/// <summary>
	/// Assistの生成確率
	/// </summary>
	public int AssistCreateProbability{get{return m_FishMissionGeneratedCommon.m_AssistCreateProbability;}}
	/// <summary>
	/// 出現確率
	/// </summary>
	public float[] AssistMissionSizeCorrection_Big{get{return m_FishMissionGeneratedCommon.m_AssistMissionSizeCorrection_Big;}}
	/// <summary>
	/// 出現確率
	/// </summary>
	public float[] AssistMissionSizeCorrection_Monster{get{return m_FishMissionGeneratedCommon.m_AssistMissionSizeCorrection_Monster;}}
	/// <summary>
	/// 気づき倍率
	/// </summary>
	public float MissionAssist_NoticeCorrection_Size{get{return m_FishMissionGeneratedCommon.m_NoticeCorrection_Size;}}
	/// <summary>
	/// 気づき倍率
	/// </summary>
	public float MissionAssist_NoticeCorrection_Boss{get{return m_FishMissionGeneratedCommon.m_NoticeCorrection_Boss;}}
	/// <summary>
	/// 出現確率
	/// </summary>
	public int MissionAssist_AssistAppearanceProbability{get{return m_FishMissionGeneratedCommon.m_AssistAppearanceProbability;}}

	/// <summary>
	/// 最初のサメの出現数
	/// </summary>
	public int SharkCreate_InitNum{get{return m_FishMissionGeneratedCommon.m_InitSharkDecisionNum;}}

	/// <summary>
	/// サメの出現率
	/// </summary>
	public int[] SharkCreate_Rate{get{return m_FishMissionGeneratedCommon.m_SharkDecisionRate;}}

	/// <summary>
	/// サメの最大出現数
	/// </summary>
	public int SharkCreate_MaxNum{get{return m_FishMissionGeneratedCommon.m_MaxSharkDecisionNum;}}

	/// <summary>
	/// サメの出現待機時間
	/// </summary>
	public float SharkCreate_WaitTime{get{return m_FishMissionGeneratedCommon.m_SharkDecisionTime;}}

	/// <summary>
	/// 魚の数を調べる時間(秒）
	/// </summary>
	/// <value>The fish number investigate time.</value>
	public float FishNumInvestigateTime{get{return m_FishMissionGeneratedCommon.m_FishNumInvestigateTime;}}
	/// <summary>
	/// 魚を増やす時の減った割合を足す時とその足す割合
	/// </summary>
	/// <value>The fish number add rate.</value>
	public float FishNumAddRate{get{return m_FishMissionGeneratedCommon.m_FishNumAddRate;}}

	/// <summary>
	/// 気づき確率
	/// </summary>
	public float[] NoticeProbability{get{return m_FishCommons.m_NoticeProbability;}}

	/// <summary>
	/// 気づかなかった時の減少整数
	/// </summary>
	public float NotNoticeRate{get{return m_FishCommons.m_NotNoticeRate;}}

	/// <summary>
	/// 魚のアイコンの名前
	/// </summary>
	public string FishIconName{get{return m_FishCommons.m_FishIconName;}}
	/// <summary>
	/// Read from the same common block as FishIconName just above.
	/// </summary>
	public string FishIconNonName{get{return m_FishCommons.m_FishIconNonName;}}


	#endregion


	#region ファイト用
	    
	/// <summary>
	/// 釣れる魚のテンションが0の時に時間をカウントして一定時間になるとフックオフ 
	/// </summary>
	/// <value>The hook off time.</value>
	public float HookOffTime{get{return m_FishCommons.m_HookOffTime;}}

	/// <summary>
	/// ロッド操作によるテンションゲージの上がり値
	/// </summary>
	/// <value>The add tension_ rod.</value>
	public float AddTension_Rod{get{return m_FishCommons.m_AddTension_Rod;}}

	/// <summary>
	/// リール操作によるテンションゲージの上がり値
	/// </summary>
	/// <value>The add tension_ rool.</value>
	public float AddTension_Reel{get{return m_FishCommons.m_AddTension_Reel;}}

	/// <summary>
	/// 魚が奥に逃げる時によるテンションゲージの上がり値
	/// </summary>
	/// <value>The add tension_ depths run.</value>
	public float AddTension_DepthsRun{get{return m_FishCommons.m_AddTension_DepthsRun;}}

	/// <summary>
	///テンションゲージが下がる時の基本数値
	/// </summary>
	/// <value>The sub tension.</value>
	public float SubTension{get{return m_FishCommons.m_SubTension;}}

	//体力
	public float DefaultLife{get{return m_FishCommons.m_DefaultLife;}}
	/// <summary>
	/// テンションゲージのスピード変化の割合
	/// </summary>
	/// <returns>The tension speed.</returns>
	/// <param name="tension">MAX100の対し、テンション基本が1000のため,100等分して今対しての割合にしてください。</param>
	public float ChangeTensionSpeed(float tension){
		// Zero tension returns the neutral factor straight away, so the slowed factor below is
		// never applied at exactly zero.
		if (tension == 0) {return 1f;}
		// Tension runs 0–1000, and this converts it to a 0–100 percentage: tension 250 gives 25.
		float tensionRate = tension/1000f*100f;
		// With m_MinChangeTensionSpeed = 30, tension 250 (25%) is below the bound and gets
		// m_ChangeTensionSpeed. Tension 400 (40%) falls through to 1.
		if(m_FishCommons.m_MinChangeTensionSpeed > tensionRate){
			return m_FishCommons.m_ChangeTensionSpeed;
		}
		return 1f;
	}
	/// <summary>
	/// テンションゲージのスピード変化の割合
	/// </summary>
	/// <returns>The tension speed.</returns>
	/// <param name="Time">経過時間。</param>
	public float ChangeTensionSpeedFirst(float Time){
		// While elapsed time is under m_ChangeTensionFirstTime this returns
		// m_ChangeTensionFirstSpeed; after that it returns 1.
		if(Time < m_FishCommons.m_ChangeTensionFirstTime){
			return m_FishCommons.m_ChangeTensionFirstSpeed;
		}
		return 1f;
	}

	/// <summary>
	/// 逃げた時のテンションの上がり値の限界
	/// </summary>
	/// <value>The tension depths run M. a. x.</value>
	public float TensionDepthsRunMAX{get{return m_FishCommons.m_TensionDepthsRunMAX;}}

	/// <summary>
	/// 奥に逃げた時の加算距離
	/// </summary>
	/// <returns>The deep escape range.</returns>
	public float GetDeepEscapeRange(){
		// The float overload of Unity's Random.Range includes both ends, so the result lies from
		// m_EscapeDeepRange_Min to m_EscapeDeepRange_Max inclusive.
		return Random.Range(m_FishCommons.m_EscapeDeepRange_Min,m_FishCommons.m_EscapeDeepRange_Max);
	}
	
	/// <summary>
	/// 奥に逃げて奥に到達した時の待ち時間
	/// </summary>
	/// <returns>The deep escape time.</returns>
	public float GetDeepEscapeTime(){
		// The literal 0 pairs with a float, so the float overload is used. A wait of 2 with a
		// random part of 0.5 gives a value from 2 to 2.5.
		return m_FishCommons.m_EscapeDeepRange_WaitTime+Random.Range(0,m_FishCommons.m_EscapeDeepRange_RandomTime);
	}

	/// <summary>
	/// 奥に逃げた時のアニメーションスピード
	/// </summary>
	/// <value>The escape deep range anime speed.</value>
	public float EscapeDeepRange_AnimeSpeed{get{return m_FishCommons.m_EscapeDeepRange_AnimeSpeed;}}

	/// <summary>
	/// ボスの時のジャンプの待ち時間
	/// </summary>
	/// <value>The boss jump wait time.</value>
	public float BossJumpWaitTime{get{return m_FishCommons.m_BossJumpWaitTime;}}

	/// <summary>
	/// ボスの時のエフェクトの大きさ
	/// </summary>
	public Vector3 BossEffectsScale{get{return m_FishCommons.m_BossEffectsScale;}}

	/// <summary>
	/// 魚がジャンプした時のテンションゲージの変化
	/// </summary>
	/// <value>The fish jump tension.</value>
	public float[] FishJumpTension{get{return m_FishCommons.m_FishJumpTension;}}

	#endregion

	/// <summary>
	/// ファイト中の高さ制限
	/// </summary>
	/// <value>The m_ fight height position.</value>
	public float FightHeightPos{get{return m_FishCommons.m_FightHeightPos;}}
	/// <summary>
	/// アタック中の衝突距離を設定
	/// </summary>
	public float AttackClashPos{get{return m_FishCommons.m_AttackClashPos;}}


	/// <summary>
	/// フラッシュの時間
	/// </summary>
	/// <value>The m_ flash time.</value>
	public float FlashTime{get{return m_FishCommons.m_FlashTime;}}
	/// <summary>
	/// フラッシュのタイミング
	/// </summary>
	/// <value>The m_ flash timing.</value>
	public float FlashTiming{get{return m_FishCommons.m_FlashTiming;}}

	/// <summary>
	/// 消えるまでの待ち時間
	/// </summary>
	public float WaitHideTime{get{return m_FishCommons.m_WaitHideTime;}}

	/// <summary>
	/// 消えるまでの時間補正
	/// </summary>
	public float HideTimeCorrection{get{return m_FishCommons.m_HideTimeCorrection;}}

	/// <summary>
	/// 魚が逃げる最低確率
	/// </summary>
	public float MinEscapeCorrection{get{return m_FishCommons.m_MinEscapeCorrection;}}

	/// <summary>
	/// 魚が攻撃してくる数
	/// </summary>
	public int FishAttackMaxNum{get{return m_FishCommons.m_FishAttackMaxNum;}}

	/// <summary>
	/// 魚が攻撃してくる待機時間
	/// </summary>
	public float FishAttackWaitTime{get{return m_FishCommons.m_FishAttackWaitTime;}}
	/// <summary>
	/// 魚が攻撃してくる待機時間
	/// </summary>
	public float FishAttackWaitTime_Boss{get{return m_FishCommons.m_FishAttackWaitTime_Boss;}}

	#region 演出用パラメータ
	/// <summary>
	/// 魚のアイコンのマスク
	/// </summary>
	public Texture[] FishIconData{get{return m_FishTextureData.m_FishIconData;}}

	#endregion

	#region 関数
	/// <summary>
	/// 魚を設定した数に有効化する数を取得
	/// </summary>
	/// <returns>The generated number.</returns>
	/// <param name="parentNum">Parent number.</param>
	/// <param name="childrenNum">Children number.</param>
	public float GetGeneratedNumberRate(int parentNum,int childrenNum){
		// The result is clamped to 1–10 whatever the asset holds: a stored 12 returns 10 and a
		// stored 0 returns 1.
		return Mathf.Clamp(m_FishMissionGeneratedSetting[parentNum].m_MissionSetting[childrenNum].m_GeneratedNumberRate,1,10);
	}
	/// <summary>
	/// 外敵の出現率設定
	/// </summary>
	/// <returns>The generated number.</returns>
	/// <param name="parentNum">Parent number.</param>
	/// <param name="childrenNum">Children number.</param>
	public float GetForeignGeneratedRate(int parentNum,int childrenNum){
		// Same table lookup as above, clamped to 0–10 to match the field's Range attribute.
		return Mathf.Clamp(m_FishMissionGeneratedSetting[parentNum].m_MissionSetting[childrenNum].m_ForeignGeneratedRate,0,10);
	}
	
	/// <summary>
	/// 特定の位置で出るのを =必ず出現=にするフラグ取得
	/// </summary>
	/// <returns>The generated number.</returns>
	/// <param name="parentNum">Parent number.</param>
	/// <param name="childrenNum">Children number.</param>
	public bool IsSurehitGenerated(int parentNum,int childrenNum){
		// Same two-level lookup as the rate getters, returned unclamped because it is a flag.
		return m_FishMissionGeneratedSetting[parentNum].m_MissionSetting[childrenNum].m_IsSurehitGenerated;
	}

	/// <summary>
	/// 釣り上げ降下直前に演出入れる時間
	/// </summary>
	/// <returns>The pull in wait time.</returns>
	/// <param name="defaultTime">Default time.</param>
	public float GetPullInWaitTime(float defaultTime){
		// When pull-in effects are off, the caller's own time passes through unchanged.
		return m_FishEffects.isPullInEffects ? m_FishEffects.m_PullInWaitTime : defaultTime;
	}

	/// <summary>
	/// Levelが高い場合はfalse
	/// </summary>
	public bool IsAssistActive(int Lv){
		// Assist applies at or below the configured level: with m_AssistLevel 5, Lv 5 gives true
		// and Lv 6 gives false.
		return m_FishMissionGeneratedCommon.m_AssistLevel >= Lv;
	}


	/// <summary>
	/// ビッグ倍率、モンスター倍率
	/// </summary>
	public float[] GetAssistSize (GameManager.ConditionType condition,int fishType){
		// A fresh four-slot array, so callers can change the result without touching the asset's
		// tables. A source shorter than four leaves the remaining slots at 0.
		float[] returnData = new float[4];
		// Only BossMission switches to the boss table; every other condition uses the normal
		// assist table. CopyTo throws ArgumentException if the source has more than four entries.
		if(condition == GameManager.ConditionType.BossMission){m_FishMissionGeneratedCommon.m_BossMission_AssistSizeCorrection.CopyTo(returnData, 0);}
		else{m_FishMissionGeneratedCommon.m_AssistSizeCorrection.CopyTo(returnData, 0);}
		
		return returnData;
	}


	/// <summary>
	/// 移動スピードを返す（小型回遊魚・大型回遊魚・それ以外）
	/// </summary>
	/// <returns>The shark move speed_ max.</returns>
	/// <param name="type">Type.</param>
	public float GetSharkMoveParameter_Min(FishManager.FishType type,bool isEscape = false){
		if(isEscape){return m_FishCommons.m_EscapeMoveSpeed.Min;}
		// Escape speed wins first; after that, the big migratory mask is checked before the small
		// one, so a type in both gets the big range. Type value 3 tests bit 8 (1<<3).
		return ((int)m_FishCommons.m_BigMigratoryFishMask & (1<<(int)type)) != 0 ? m_FishCommons.m_SharkMoveSpeed.Min :
			((int)m_FishCommons.m_SmallMigratoryFishMask & (1<<(int)type)) != 0 ?m_FishCommons.m_SmallSharkMoveSpeed.Min : m_FishCommons.m_OtherMoveSpeed.Min;
	}
	/// <summary>
	/// 移動スピードを返す（小型回遊魚・大型回遊魚・それ以外）
	/// </summary>
	/// <returns>The shark move speed_ max.</returns>
	/// <param name="type">Type.</param>
	public float GetSharkMoveParameter_Max(FishManager.FishType type,bool isEscape = false){
		if(isEscape){return m_FishCommons.m_EscapeMoveSpeed.Max;}
		// Mirrors GetSharkMoveParameter_Min, returning the Max end of whichever range was chosen.
		return ((int)m_FishCommons.m_BigMigratoryFishMask & (1<<(int)type)) != 0 ? m_FishCommons.m_SharkMoveSpeed.Max :
			((int)m_FishCommons.m_SmallMigratoryFishMask & (1<<(int)type)) != 0 ? m_FishCommons.m_SmallSharkMoveSpeed.Max : m_FishCommons.m_OtherMoveSpeed.Max;
	}

	/// <summary>
	/// プレイヤーを襲ってくる魚かどうか
	/// </summary>
	/// <returns><c>true</c>, if attack fish was gotten, <c>false</c> otherwise.</returns>
	/// <param name="type">Type.</param>
	public bool GetAttackFish(FishManager.FishType type){
		// Type value 5 tests bit 32 (1L<<5) of m_AttackFish; a set bit means that fish type
		// attacks the player.
		return ((m_FishCommons.m_AttackFish & (1L<<(int)type)) != 0);
	}
	/// <summary>
	/// プレイヤーを襲ってくる魚検索距離
	/// </summary>
	/// <returns>The search length.</returns>
	public float GetSearchLength(){
		// A new search distance is drawn on every call, within the configured Min–Max range.
		return Utility.Random(m_FishCommons.m_AttackSearchLength.Min,m_FishCommons.m_AttackSearchLength.Max);
	}
	/// <summary>
	/// プレイヤーを襲ってくる魚検索角度
	/// </summary>
	/// <returns><c>true</c>, if search angle was gotten, <c>false</c> otherwise.</returns>
	/// <param name="position">Position.</param>
	public bool GetSearchAngle(Transform myPos,Transform otherPos){
		// Turns the fish's local forward axis into world space so it can be compared with the
		// world-space direction to the target.
		Vector3 forward = myPos.TransformDirection(Vector3.forward);
		Vector3 targetDir = (otherPos.position -myPos.position).normalized;
		float angle = Vector3.Dot(forward,targetDir)+1;		//-1～1の範囲に
		// The dot product is shifted to 0..2 and scaled to 0..180: 180 when the target is straight
		// ahead, 90 when it is at right angles, 0 when it is directly behind.
		angle *= 90;
		// Half the configured search angle is taken off 180. With m_AttackSearchAngle 60, minAngle
		// is 150, which accepts a dot product of about 0.67 or more.
		float minAngle = 180 - m_FishCommons.m_AttackSearchAngle/2;
		return (180 >= angle && minAngle <= angle);
	}
	/// <summary>
	/// サメが気づいて来る時のサメが来る確率
	/// </summary>
	/// <returns><c>true</c>, if compliance was gotten, <c>false</c> otherwise.</returns>
	public bool GetCompliance(int random,int fishNum){
		// With Decision 20, Correction 5 and fishNum 3, the threshold is 35. A roll of 35 passes
		// because of <=, while 36 fails.
		return random <= Mathf.Clamp(m_FishCommons.m_SharkComplianceRate.Decision + m_FishCommons.m_SharkComplianceRate.Correction*fishNum,0,100);
	}
	public bool GetRetryAttack(int random,int fishNum){
		// Same threshold formula as GetCompliance, using the retry-attack rate instead.
		return random <= Mathf.Clamp(m_FishCommons.m_SharkRetryAttackRate.Decision + m_FishCommons.m_SharkRetryAttackRate.Correction*fishNum,0,100);
	}

	#region ミッション用演出
	/// <summary>
	/// 特殊な条件の場合にサメの出現確率を取得
	/// </summary>
	public bool GetSharkDecision(GameManager.ConditionType type){
		// Bit n of the mask stands for the ConditionType whose value is n; a set bit means the
		// special shark rule applies under that condition.
		return (((int)m_FishMissionGeneratedCommon.m_SharkDecisionMask & (1<<(int)type)) != 0);
	}
	/// <summary>
	/// 特殊な条件の場合にサメの出現確率を取得
	/// </summary>
	public float GetSharkDecisionRate(){
		// Returned as stored; unlike the per-mission rates, it is not clamped.
		return m_FishMissionGeneratedCommon.m_SharkDecisionMaskRate;
	}
	#endregion
	#region 魚が逃げる関数
	/// <summary>
	/// 逃げたかどうか
	/// </summary>
	/// <returns><c>true</c>, if escape shark was ised, <c>false</c> otherwise.</returns>
	/// <param name="random">Random.</param>
	/// <param name="time">Time.</param>
	public bool IsEscapeShark(ref int random,ref float time){
		bool check = false;
		// The wait limit comes from the FishManager singleton and depends on its current
		// FishOnCount. Once the caller's timer passes it, the timer is reset through ref so the
		// next check starts from 0.
		if(time > Singleton<FishManager>.Instance.FishExcelData.FishNumWaitTime(Singleton<FishManager>.Instance.FishOnCount)){
			check = true;
			time = 0f;
		}
		// The escape needs both a finished wait and a threshold drawn from m_SharkEscapeRate that
		// exceeds the caller's stored roll. Between checks, the roll stays the same.
		if(Utility.Random(m_FishCommons.m_SharkEscapeRate.Min,m_FishCommons.m_SharkEscapeRate.Max) > random && check){
			return true;
		}
		// A failed check draws a new 0–100 roll for the next check; when the wait has not passed,
		// the roll is kept unchanged.
		if(check){
			random = Utility.Random(0,100);
		}
		return false;
	}

	/// <summary>
	/// サメが来るかどうか
	/// </summary>
	public bool IsComeShark(float time,ref float Secondtime,ref int random){
		// Every 30 seconds of the caller's second timer, the roll is redrawn and that timer is
		// reset, so one unlucky roll cannot hold for the whole fight.
		if(Secondtime > 30f){
			random = Utility.Random(0,100);
			Secondtime = 0f;
		}

		// A curve value of 0.25 at the given time gives 25, so any roll below 25 brings the shark.
		// A success also redraws the roll for the next call.
		if(m_FishCommons.m_SharkComeRate.Evaluate(time)*100f > random){
			random = Utility.Random(0,100);
			return true;
		}
		return false;
	}
	#endregion
	/// <summary>
	/// 避け行動のパラメーターを渡す
	/// </summary>
	public void GetAvoidanceParameter(SchoolController controller){
		// Values are copied into the controller's fields once per call. Later changes to this
		// asset reach the controller only if this is called again.
		controller._avoidance = m_SchoolControllerParameter.AvoidanceCheck;
		controller._avoidDistance = m_SchoolControllerParameter.AvoidDistance;
		controller._avoidAngle = m_SchoolControllerParameter.AvoidAngle;
		controller._avoidSpeed = m_SchoolControllerParameter.AvoidSpeed;
		controller._stopDistance = m_SchoolControllerParameter.StopDistance;
		controller._stopSpeedMultiplier = m_SchoolControllerParameter.StopSpeedMultiplier;
		controller._avoidanceMask = m_SchoolControllerParameter.AvoidanceMask;
	}
	/// <summary>
	/// 何体以上になったら別の出現率にする
	/// </summary>
	public int[] GetSharkCreate_Rate(int num){
		// With m_SharkDecisionRate_MaxFishNum 10, a num of 9 gets m_SharkDecisionRate and a num of
		// 10 or more gets m_FishNumSharkDecisionRate. Either array is returned by reference.
		return num < m_FishMissionGeneratedCommon.m_SharkDecisionRate_MaxFishNum ? m_FishMissionGeneratedCommon.m_SharkDecisionRate : m_FishMissionGeneratedCommon.m_FishNumSharkDecisionRate;
	}

	public float GetBossEscapeRandom(){
		// A new value is drawn on every call, within the boss escape Min–Max range.
		return Utility.Random(m_FishCommons.m_BossEscapeRandom.Min,m_FishCommons.m_BossEscapeRandom.Max);
	}
	public float GetBossAttackRandom(){
		// A new value is drawn on every call, within the boss attack Min–Max range.
		return Utility.Random(m_FishCommons.m_BossAttackRandom.Min,m_FishCommons.m_BossAttackRandom.Max);
	}

	#endregion

	#endregion

}
