/*
 * Holds the lure tables loaded from spreadsheet data and derives per-level lure stats from them.
 * Each Add method replaces its field with an array built from the given list, or stores the single
 * object as is, so calling it twice keeps only the second call's data. The p-prefixed properties
 * hand out those same arrays, not copies. All three Get methods read lureLevelUpAppeal at the
 * lure-type index, so that table must be filled first and must hold an entry for every lure type
 * queried.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class LureExcelData : BaseExcelData
{

	[SerializeField]
	[Header("====================/ルアーの沈む量情報体/===================")]
	//	沈む量のレート体
	 private DepthRate[] depthRate = null;

	[SerializeField]
	[Header("====================/各フライ,ルアーのセグメント/===================")]
	//Excelから取得したデータ
	 private LureSegment[] lureSegment = null;

	[SerializeField]
	[Header("====================/各フライ,ルアーのその他項目/===================")]
	 private LureCommon[] lureCommon = null;

	[SerializeField]
	[Header("====================/ルアーの各アクションパラメーター/===================")]
	private ActionParameter[] actionParameter = null;

	[Header("====================/ラインの各パラメーター/===================")]
	[SerializeField]
	private LineParameter[] lineParameter = null;

	[SerializeField]
	[Header("====================/各ルアーのアピールポイント/===================")]
	//ルアー説明画面の１ページ目に表示する奴
	private LureAppealPoint[] lureAppealPoint = null;

	[SerializeField]
	[Header("====================/各ルアーのおすすめ度/===================")]
	//ルアー説明画面の１ページ目に表示する奴
	private LureAverage[] lureAverage = null;

	[SerializeField]
	[Header("====================/各フライ、ルアーのレベルによるアピール力のベース/===================")]
	//	ルアーレベルのあがった時のアピール力
	 private LureLevelUpAppealBase lureLevelUpAppealBase = null;

	[SerializeField]
	[Header("====================/各フライ、ルアーのレベルによるアピール力/===================")]
	//	ルアーレベルのあがった時のアピール力
	 private LureLevelUpAppeal[] lureLevelUpAppeal = null;

	[SerializeField]
	[Header("====================/各項目のアピール力の補正値/===================")]
	//	各項目のアピール力の補正値
	 private AppealCorrection appealCorrection = null;


	/// <summary>
	/// アクセサ部分
	/// </summary>
	public DepthRate[] pDepthRate{ get{return depthRate;}}
	public LureSegment[] pLureSegment{ get{return lureSegment;}}
	public LureCommon[] pLureCommon{ get{return lureCommon;}}
	public ActionParameter[] pActionParameter{ get{return actionParameter;}}
	public LineParameter[] pLineParameter{ get{return lineParameter;}}
	public LureAppealPoint[] pLureAppealPoint{ get{return lureAppealPoint;}}
	public LureAverage[] pLureAverage{ get{return lureAverage;}}
	public LureLevelUpAppealBase pLureLevelUpAppealBase{ get{return lureLevelUpAppealBase;}}
	public LureLevelUpAppeal[] pLureLevelUpAppeal{ get{return lureLevelUpAppeal;}}
	public AppealCorrection pAppealCorrection{ get{return appealCorrection;}}


	/// <summary>
	/// Despite the Add prefix, the previous array is discarded; an empty list leaves an empty array
	/// and a null list throws.
	/// </summary>
	public void AddDepthRateData(List<DepthRate> addlist) { depthRate = addlist.ToArray(); }

	public void AddLureSegment(List<LureSegment> addlist) { lureSegment = addlist.ToArray(); }

	public void AddLureCommon(List<LureCommon> addlist) { lureCommon = addlist.ToArray(); }

	public void AddActionParameterData(List<ActionParameter> addlist) { actionParameter = addlist.ToArray(); }

	public void AddLineParameterData(List<LineParameter> addlist) { lineParameter = addlist.ToArray(); }

	public void AddLureAppealPointData(List<LureAppealPoint> addlist) { lureAppealPoint = addlist.ToArray(); }

	public void AddLureAverage(List<LureAverage> addlist) { lureAverage = addlist.ToArray(); }

	/// <summary>
	/// This and AddAppealCorrection keep the passed object itself, so later changes to it show
	/// through the property.
	/// </summary>
	public void AddLureLevelUpAppealBase(LureLevelUpAppealBase addlist) { lureLevelUpAppealBase = addlist; }

	public void AddLureLevelUpAppeal(List<LureLevelUpAppeal> addlist) { lureLevelUpAppeal = addlist.ToArray(); }

	public void AddAppealCorrection(AppealCorrection addlist) { appealCorrection = addlist; }


	/// <summary>
	/// アピール力を取得
	/// </summary>
	/// <param name="luretype">ルアーのタイプ</param>
	/// <param name="lv">指定したレベル（指定ない場合は基本アピール力を返す）</param>
	/// <returns>アピール力</returns>
	public float GetPowerLevel(int luretype, int lv = -1)
	{
		//基本アピール力
		float DefaultAppeal = lureLevelUpAppeal [luretype].PowerParameter.DefaultAppeal;
		//アピール力の増減値
		float AddAppeal = lureLevelUpAppeal [luretype].PowerParameter.AddAppeal;

		//返しアピール力変数
		float returnAppeal = DefaultAppeal;

		//もしlvに数値があった時
		if (lv != -1) {
			//レベル数分ループさせる
			for(int i = 0 ; i < lv ; i++)
			{
				// Adding AddAppeal lv times gives DefaultAppeal + AddAppeal * lv; default 10, step
				// 2, lv 3 gives 16. Any lv of 0 or below, not just -1, runs zero times and returns
				// the default.
				returnAppeal += AddAppeal;
			}
		}

		//数値を返す
		return returnAppeal;
	}


	/// <summary>
	/// キャストの距離値を取得します
	/// </summary>
	/// <param name="luretype">ルアーのタイプ</param>
	/// <param name="lv">指定したレベル（指定ない場合は基本値を返す）</param>
	/// <returns>距離値</returns>
	public float GetRangeLevel(int luretype, int lv = -1)
	{
		//基本アピール力
		float DefaultAppeal = lureLevelUpAppeal [luretype].RangeParameter.DefaultAppeal;
		//アピール力の増減値
		float AddAppeal = lureLevelUpAppeal [luretype].RangeParameter.AddAppeal;

		//返しアピール力変数
		float returnRange = DefaultAppeal;

		//もしlvに数値があった時
		if (lv != -1) {
			//レベル数分ループさせる
			for(int i = 0 ; i < lv ; i++)
			{
				// Same accumulation as GetPowerLevel but over RangeParameter: default 50, step 5,
				// lv 4 gives 70.
				returnRange += AddAppeal;
			}
		}

		//数値を返す
		return returnRange;
	}


	/// <summary>
	/// 針外れにくさを取得します
	/// </summary>
	/// <param name="luretype">ルアーのタイプ</param>
	/// <param name="lv">指定したレベル（指定ない場合は基本値を返す）</param>
	/// <returns>針外れにくさ</returns>
	public int GetHookLevel(int luretype, int lv = -1)
	{
		//基本アピール力
		int DefaultAppeal = lureLevelUpAppeal [luretype].HookStrangeParameter;
		//アピール力の増減値
		float AddAppeal = (100 - lureLevelUpAppeal [luretype].HookStrangeParameter) / 9f;											// スタート値から100までの値を９で割ってレベルMAXにおいて100になるようにする

		// Growth is summed as a float and rounded once at the end, so the fractional step is not
		// rounded away at each level.
		float calcPoint = 0f;

		//返しアピール力変数
		int returnRange = DefaultAppeal;

		//もしlvに数値があった時
		if (lv != -1) {
			//レベル数分ループさせる
			for(int i = 0 ; i < lv ; i++)
			{
				// The step is (100 - base) / 9, so nine levels cover the gap to 100: base 40 gives
				// a step of about 6.67, and lv 4 sums to about 26.67.
				calcPoint += AddAppeal;
			}
		}

		// Rounding 26.67 gives 27, so base 40 at lv 4 returns 67; at lv 9 the sum reaches about 60
		// and the result is 100.
		returnRange += Mathf.RoundToInt(calcPoint);

		// The clamp caps levels past nine at 100 and keeps the result within 0 to 100 even when
		// the base lies outside that range.
		returnRange = Mathf.Clamp(returnRange, 0, 100);

		//数値を返す
		return returnRange;
	}

}
