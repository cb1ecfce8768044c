/*
 * Serializable records describing lures: depth motion, save and plugin segments, price, action
 * motion, line sinking, per-action appeal stats, recommendations, level-up growth and appeal
 * corrections. Most of these are plain inspector fields. LureAppealPoint carries the logic: its
 * constructor allocates one appeal status per LureActionName slot, and its lookups scan those
 * slots linearly by ActionType, so the first match wins. The correction classes replace their
 * arrays wholesale from lists.
 */
using UnityEngine;
using System.Collections.Generic;


[System.Serializable]
public class DepthRate{
	[Header("名前")]
	public string name;
	
	[Header("最大深度")]
	public float SlowReelingFallLureDepthMax;

	[Header("ルアーの上昇スピード")]
	public float LureUPSpeed;

	[Header("ルアーの下降スピード")]
	public float LureDownSpeed;

	[Header("潜ってアクションを行うか（ｂ）")]
	public bool IsActionDivingLure;

	[Header("潜った後にカメラチェンジをするかどうか（ｂ）")]
	public bool IsDeepAtChange;

	[Header("着水時のアピールポイント")]
	public float SplashDownAppealPoint;
	/// <summary>
	/// Mathf.Lerp clamps time to the range 0 to 1, so the added appeal never exceeds
	/// SplashDownAppealPoint. For example, with a max depth of 2, an appeal of 1 and a time of 0.5,
	/// the result is 2.5; any time of 1 or more gives 3.
	/// </summary>
	public float LimitDepthRate(float time){ return (SlowReelingFallLureDepthMax + Mathf.Lerp(0.0f,SplashDownAppealPoint,time)); }
}

//------------------------------------
//	セグメント
//------------------------------------
[System.Serializable]
public class LureSegment{
	[Header("名前")]
	public string name;

	[Header("プラグインのセグメント")]
	public int PluginSegment;

	[Header("セーブデータのセグメント")]
	public int SaveDataSegment;

	[Header("フライ、ルアーの出力順番")]
	public int DisplayNumber;
}

//------------------------------------
//	共通事項
//------------------------------------
[System.Serializable]
public class LureCommon{
	[Header("名前")]
	public string name;

	[Header("購入金額")]
	public int BuyCoin;
}

//------------------------------------
//	アクションパラメータ
//------------------------------------
[System.Serializable]
public class ActionParameter{
	[Header("名前")]
	public string name;

	[Header("左右移動量")]
	public float LeftRightVolume;

	[Header("減速量")]
	public float DecelerationVolume;

	[Header("ポスティングアニメーションがあるかどうか（ｂ）")]
	public bool PosingAnimationEnable;

	[Header("リーリングアニメーションがあるかどうか（ｂ）")]
	public bool ReeringAnimationEnable;
}

//------------------------------------
//	ラインのパラメータ
//------------------------------------
[System.Serializable]
public class LineParameter{
	[Header("名前")]
	public string name;

	[Header("Lineの沈む量")]
	public float DeepLine;
}

//------------------------------------
//	ルアーのステータス
//------------------------------------
[System.Serializable]
public class LureAppealPoint{
	[Header("名前")]
	public string name;

	//==================
	[System.Serializable]
	public class AppealStatus{
		[Header("名前")]
		public string name;

		[Header("レベル")]
		public int Level;
	
		[Header("アピール力")]
		public float AppealPower;

		[Header("アピール回数")]
		public int AppealFrequency;

		[Header("フレーム数")]
		public float FrameNumber;

		[Header("アピール範囲")]
		public float[] AppealRange = new float[4];

		[Header("総合範囲")]
		public float TotalRange;

		[Header("アクションタイプ")]
		public BassLure.ActionType ActionType;
	}

	[Header("ルアーのアピールステータス")]
	public AppealStatus[] AppealState = new AppealStatus[(int)LureActionName.Num];

	public enum LureActionName{
		Reading = 0,	/// ただ巻き
		Pause_Lake,		/// ポーズ
		Pause_River,	/// 瀬ポーズ
		Moving,			/// 移動
		Action1,		/// アクション1
		Action2,		/// アクション2
		Action3,		/// アクション3
		Action4,		/// アクション4
		/// <summary>
		/// Num is the action count used for array sizes and loop bounds, not an action.
		/// </summary>
		Num
	}



	/// <summary>
	/// Five entries. The field initializer runs before the constructor body, so the array already
	/// exists when the constructor fills it.
	/// </summary>
	public LureActionTypeInfo[] LureActionTypeInfo = new LureActionTypeInfo[5];
	//=========================================
	//			コンストラクタ
	//=========================================

	/// アクションステータスのデフォルト化
	public LureAppealPoint(){
		// 内部処理
		// アクションのステータス変更と名前付け
		this.AppealState = new AppealStatus[(int)LureActionName.Num];
		// lvIndex advances only while i is at most 4, so exactly five LureActionTypeInfo objects
		// are created. That matches the array size above; raising the bound past 4 would overrun
		// it.
		int lvIndex = 0;
		for(int i = 0; i < (int)LureActionName.Num; ++i){
			this.AppealState[i] = new AppealStatus();
			if( i <= 4){
				this.LureActionTypeInfo[lvIndex] = new LureActionTypeInfo();
				lvIndex++;
			}
		}
	}
	/// <summary>
	/// Returns the first slot whose ActionType matches. It logs and returns null when there is no
	/// match, so callers must check for null.
	/// </summary>
	public AppealStatus GetAppealStatusByAction(BassLure.ActionType type){
		for(int i = 0; i < (int)LureActionName.Num; ++i){
			if( this.AppealState[i].ActionType == type){
				return this.AppealState[i];
			}
		}
		Debug.LogError("アクションが存在していません:" + type.ToString() + " ルアー:" + this.name);
		return null;
	}

	/// ルアーアクションコマンド取得
	/// 
	/// @param[in]	lv			現在のレベル
	/// @param[in]	actionType	アクションタイプ
	/// 
	/// @retval		true		開放済み
	/// @retval		false		未開放
	public bool isLureActionCommand(int lv , BassLure.ActionType actionType) {
		/// デバッグ：解放条件スキップ
		if(DebugManager.Instance.DebugParams.ActionLevelSkip){ return true;}

		// Only the first slot with this action type decides the result. Later duplicates are never
		// consulted.
		for(int i = 0; i < (int)LureActionName.Num; ++i){
			if( this.AppealState[i].ActionType == actionType){
				// Unlocked once the current level reaches the slot's Level. For example, with
				// Level 3, lv 2 returns false and lv 3 returns true.
				if(this.AppealState[i].Level <= lv){
					return true;
				}
				return false;
			}
		}

		// An action type with no slot counts as locked.
		return false;
	}
	
	/// デフォルトアクション取得
	/// 
	/// @param[in]	actionType	アクションタイプ
	/// 
	/// @return アクションレベル
	public int GetReleaseLevel(BassLure.ActionType actionType) {
		for(int i = 0; i < (int)LureActionName.Num; ++i){
			if( this.AppealState[i].ActionType == actionType){
				return this.AppealState[i].Level;
			}
		}
		Debug.LogError("アクションが存在していません:" + actionType.ToString() + " ルアー:" + this.name);
		
		// -1 marks a missing action. Callers comparing it against a level would treat the action
		// as always unlocked.
		return -1;
	}

}
[System.Serializable]
public class LureActionTypeInfo{
	[Header("アクションタイプ")]
	public BassLure.ActionType ActionType;

	[Header("アクションの画像の名前")]
	public string ActionSpriteName;
}
//------------------------------------
//	おすすめルアー
//------------------------------------
[System.Serializable]
public class LureAverage{
	[Header("名前")]
	public string name;
	
	[Header("おすすめの季節")]
	public GameManager.Season Season;

	[Header("おすすめの天候")]
	public GameManager.Weather Weather;

	[Header("おすすめの水温")]
	public GameManager.WaterTemperatureType WaterTemperatureType;

	[Header("おすすめの開始時間")]
	public int StartTime;

	[Header("おすすめの終了時間")]
	public int EndTime;

	[Header("おすすめの地域")]
	public string[] Area;
}
[System.Serializable]
public class LureLevelUpAppealBase{
	[Header("ゲージ最大値")]
	public float MaxGage;

	[Header("強化に必要なコイン")]
	public int[] priceCoin;
}
[System.Serializable]
public class LureLevelUpAppeal{
	[System.Serializable]
	public class AppealFluctuationParameter{
		[Header("初期値")]
		public float DefaultAppeal;

		[Header("加算値")]
		public float AddAppeal;
	};
	[Header("名前")]
	public string name;

	[Header("各種ルアーの初期値＆加算値(アピール力)")]
	public AppealFluctuationParameter PowerParameter;

	[Header("各種ルアーの初期値＆加算値(アピール範囲)")]
	public AppealFluctuationParameter RangeParameter;

	[Header("各種ルアーのフック強度")]
	public int HookStrangeParameter;
}
[System.Serializable]
public class AppealCorrection{
	[System.Serializable]
	public class TemperatureAppealCorrection{
		[Header("名前")]
		public string name;

		[Header("補正値")]
		public float Correction;
	}
	[System.Serializable]
	public class LureTemperatureCorrection{
		[Header("名前")]
		public string name;

		[Header("水温の補正値")]
		public TemperatureAppealCorrection[] TemperatureCorrection;

		/// <summary>
		/// Replaces the whole array with the list's contents. It does not append to what is already
		/// stored.
		/// </summary>
		public void AddTemperatureAppealCorrection(List<TemperatureAppealCorrection> addlist){
			this.TemperatureCorrection = addlist.ToArray();
		}
	}
	[Header("季節の補正値")]
	public float SeasonCorrection;
	[Header("天候の補正値")]
	public float WeatherCorrection;
	[Header("時間の補正値")]
	public float TimeCorrection;
	[Header("場所の補正値")]
	public float LocationCorrection;

	[Header("ルアー毎の水温の補正値")]
	public LureTemperatureCorrection[] LureTemperatureCorrections;

	/// <summary>
	/// Replaces any existing per-lure corrections with the list's contents.
	/// </summary>
	public void AddTemperatureAppealCorrection(List<LureTemperatureCorrection> addlist){
		this.LureTemperatureCorrections = addlist.ToArray();
	}
}
