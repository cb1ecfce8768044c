/*
 * Serializable spawn tables that hold fish generation data, and lookups that read them.
 * FishGenerationExcelData owns the tables: rate arrays filled from lists by its setters,
 * bait-winding parameters per course, and shark size thresholds. The bait-winding lookups all take
 * the current course from GameManager.Instance, index the per-course table with it, and search
 * linearly for the first entry with the requested fish type. They then read a frequency, match a
 * size-probability row, or clamp a size or weight. Shark lookups scan threshold entries in array
 * order, so the tables must be filled by the setters or the inspector before any lookup runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

[System.Serializable]
public class FishConditionGenerationRate {
	[SerializeField,Header("魚の名前")]
	string m_Name;

	[SerializeField,Header("///シーズンごと確率///")]
	SeasonGenerationRate m_SeasonGenerationRate;

	[SerializeField,Header("///時間ごと確率///")]
	TimeGenerationRate	m_TimeGenerationRate;

	[SerializeField,Header("///天気ごと確率///")]
	WeatherGenerationRate	m_WeatherGenerationRate;

	public string Name{
		get{ return m_Name;}
		set{ m_Name = value;}
	}
	public SeasonGenerationRate SeasonGenerationRate{
		get{ return m_SeasonGenerationRate;}
		set{ m_SeasonGenerationRate = value;}
	}
	public TimeGenerationRate TimeGenerationRate{
		get{ return m_TimeGenerationRate;}
		set{ m_TimeGenerationRate = value;}
	}
	public WeatherGenerationRate WeatherGenerationRate{
		get{ return m_WeatherGenerationRate;}
		set{ m_WeatherGenerationRate = value;}
	}


	/// <summary>
	/// Treats each modifier as a signed percentage and applies them one after another as
	/// multipliers. For example, defaultRate 100 with season +20, time -50 and weather 0 gives 100
	/// × 1.2 × 0.5 × 1.0 = 60. The cast truncates toward zero, so a result of 59.9 becomes 59.
	/// </summary>
	public int GetStageGenerationRate(
		int defaultRate,
		GameManager.Season season,
		float endTime,
		GameManager.Weather weather
	){
		float rate = defaultRate;
		rate *= 1.0f + (m_SeasonGenerationRate.GetSeasonRate(season) * 0.01f);
		rate *= 1.0f + (m_TimeGenerationRate.GetTimeRate(endTime) * 0.01f);
		rate *= 1.0f + (m_WeatherGenerationRate.GetWeatherRate(weather) * 0.01f);

		return (int)rate;
	}

	/// <summary>
	/// Same compounding as the overload above, but without a season factor. Any season modifier for
	/// the fish is ignored here.
	/// </summary>
	public int GetStageGenerationRate(
		int defaultRate,
		float endTime,
		GameManager.Weather weather
	){
		float rate = defaultRate;
		rate *= 1.0f + (m_TimeGenerationRate.GetTimeRate(endTime) * 0.01f);
		rate *= 1.0f + (m_WeatherGenerationRate.GetWeatherRate(weather) * 0.01f);

		return (int)rate;
	}
}

[System.Serializable]
public class BaitWindingFishCreateParameter{
	//=========================================
	[System.Serializable]
	public class CreateParameter {
		[SerializeField,Header("魚の種類")]
		FishManager.FishType m_FishType;

		[SerializeField,Header("最大サイズ")]
		float m_MaxSize;

		[SerializeField,Header("撒き餌カテゴリ")]
		private BaitWindingAreaGenerate.CreateSize m_CategoryMask;

		[SerializeField,Header("最大重症")]
		float m_MaxWeight;

		/// <summary>
		/// Read as Frequency[(int)createSize], so the array needs at least one slot per CreateSize
		/// value that callers pass.
		/// </summary>
		[SerializeField,Header("出現確率(餌巻きサイズ 小,中,大)")]
		private int[] m_Frequency;

		public FishManager.FishType FishType{
			get{return m_FishType;}
		}
		public float MaxSize{
			get{return m_MaxSize;}
		}
		public float MaxWeight{
			get{return m_MaxWeight;}
		}

		public BaitWindingAreaGenerate.CreateSize CategoryMask{
			get{return m_CategoryMask;}
		}

		public int[] Frequency{
			get{return m_Frequency;}
		}
	}

	//=========================================
	[System.Serializable]
	public class CoursehCreateParameter {
		[SerializeField,Header("魚毎の生成パラメータ")]
		CreateParameter[] m_FishCreateParameter;


		public CreateParameter[] FishCreateParameter{
			get{ return m_FishCreateParameter;}
		}
	}


	//=========================================

	[System.Serializable]
	public class SizeProbability {
		/// <summary>
		/// Matched by plain equality against CreateParameter.CategoryMask, not by a bitwise test.
		/// </summary>
		[SerializeField,Header("撒き餌カテゴリ")]
		BaitWindingAreaGenerate.CreateSize m_CategoryMask;

		[SerializeField,Header("確率(モンスター,ビッグ,ミドル,スモール)")]
		private int[] m_Probability;

		public BaitWindingAreaGenerate.CreateSize CategoryMask{
			get{return m_CategoryMask;}
		}
		public int[] Probability{
			get{return m_Probability;}
		}
	}


	//=========================================

	[System.Serializable]
	public class BatWindinigsSizeProbability {
		[SerializeField,Header("撒き餌の種類")]
		BaitWindingAreaGenerate.CreateSize m_Category;

		[SerializeField,Header("魚毎の生成パラメータ")]
		SizeProbability[] m_SizeProbability;

		public SizeProbability[] SizeProbability{
			get{return m_SizeProbability;}
		}
		public BaitWindingAreaGenerate.CreateSize Category{
			get{return m_Category;}
		}
	}

	[SerializeField,Header("コース毎の魚の生成パラメータ")]
	CoursehCreateParameter[] m_CoursehCreateParameter;

	[SerializeField,Header("撒き餌の種類ごとのサイズパラメーター")]
	BatWindinigsSizeProbability[] m_BatWindinigsSizeProbability;

	public CoursehCreateParameter[] CoursehCreateParame{
		get{ return m_CoursehCreateParameter;}
	}

	public BatWindinigsSizeProbability[] BatWindinigsSizeProba{
		get{return  m_BatWindinigsSizeProbability;}
	}
}

[System.Serializable]
public class SharkGenerationParameter{
	//=========================================
	//		撒き餌のサメ生成
	//=========================================

	///	放流された魚の数によるレアサイズ補正値
	[SerializeField,Header("魚の取得数による様のサイズ補正値")]
	SizeFishOnNumRate[] m_SizeFishOnNumRate;

	///	魚の数によるサイズレート
	[System.Serializable]
	public class SizeFishOnNumRate : CommonClass.DecisionArrayCorrection<int>{};

	public SizeFishOnNumRate[] FishOnNumSizeRate{ get{ return m_SizeFishOnNumRate;}}
}

//
//	魚用エクセルデータ
//
public class FishGenerationExcelData : BaseExcelData {
	[SerializeField,Header("ステージ毎とコンディション毎の生成確率")]
	StageGenerationRate[] m_StageGenerationRate;

	[SerializeField,Header("魚のコンディション毎の生成確率")]
	FishConditionGenerationRate[] m_FishConditionGenerationRate;

	[SerializeField,Header("魚の出現時間のパターンリスト")]
	TimeGenerationList[] m_TimeGenerationList;

	[SerializeField,Header("撒き餌用魚生成パラメーター")]
	BaitWindingFishCreateParameter m_BaitWindingFishCreateParameter;

	[SerializeField,Header("サメの生成パラメーター")]
	SharkGenerationParameter m_SharkGenerationParameter;

	//=========================================
	//			プロパティ
	//=========================================
	///	獲れる魚の確率リスト
	public StageGenerationRate[] StageGenerationRate{
		get{ return m_StageGenerationRate;}
	}

	public FishConditionGenerationRate[] FishConditionGenerationRate{
		get{ return m_FishConditionGenerationRate;}
	}

	public TimeGenerationList[] TimeGenerationList{
		get{ return m_TimeGenerationList;}
	}

	//=========================================

	public BaitWindingFishCreateParameter BaitWindingFishCreateParame{get{ return m_BaitWindingFishCreateParameter;}}

	//--------------サメ生成--------------
	public SharkGenerationParameter SharkGenerationParame{get{ return m_SharkGenerationParameter;}}

	//	魚確率リストセット
	public void SetStageGenerationRate(List<StageGenerationRate> stageGenerationRate){
		m_StageGenerationRate = stageGenerationRate.ToArray();
	}

	public void SetFishConditionGenerationRate( List<FishConditionGenerationRate> fishConditionGenerationRate){
		m_FishConditionGenerationRate = fishConditionGenerationRate.ToArray();
	}

	public void SetTimeGenerationList( List<TimeGenerationList> timeGenerationList){
		m_TimeGenerationList = timeGenerationList.ToArray();
	}

	//--------餌巻き生成リスト
	public void SetBaitWindingFishCreateParameter(BaitWindingFishCreateParameter volume){
		m_BaitWindingFishCreateParameter = volume;
	}

	//--------サメ生成リスト
	public void SetSharkGenerationParameter(SharkGenerationParameter volume){
		m_SharkGenerationParameter = volume;
	}

	// 撒き餌用の種類ごとの魚の出現する種類の取得
	public FishManager.FishType GetBaitWindingFishKind(int num){

		
		// The course enum value is used directly as an array index, so the course table must have
		// an entry for every course that can be active.
		int course = (int)GameManager.Instance.getCourseType();
		
		// num is a position in the course's fish list, not a fish type, and it is not
		// range-checked here.
		return m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[num].FishType;
	}

	// 指定魚の生成出現確率の取得
	public int GetBaitWindingFishKindProbability(FishManager.FishType fishType, BaitWindingAreaGenerate.CreateSize createSize){
		int course = (int)GameManager.Instance.getCourseType();
		
		// -1 means no match yet. With duplicate fish types, the loop stops at the first one.
		int index = -1;
		for(int i = 0; i < m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter.Length; i++){
			if( m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[i].FishType == fishType){
				index = i;
				break;
			}
		}
		if( index == -1){
			Debug.LogError("GetBaitWindingFishKindProbability 魚が存在しません");
			// -1 reaches the caller as the probability, so callers must tell it apart from a real
			// frequency.
			return -1;
		}

		// Indexes the fish's Frequency array by size category. For example, with Frequency {10,
		// 30, 60} and a size of value 1, the result is 30.
		return 	m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[index].Frequency[(int)createSize];
	}

	///	撒き餌巻きの魚生成サイズ単位配列取得
	///
	///	@return	int[]	サイズ単位配列	失敗時 null
	public int[] GetBaitWindingSizeProbability(FishManager.FishType fishType, BaitWindingAreaGenerate.CreateSize createSize){
		int course = (int)GameManager.Instance.getCourseType();
		
		int index = -1;
		
		for(int i = 0; i < m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter.Length; i++){
			if( m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[i].FishType == fishType){
				index = i;
				break;
			}
		}
		if( index == -1){
			Debug.LogError("GetBaitWindingSizeProbability 魚が存在しません");
			return null;
		}
		// Second stage: inside the row for this bait size, find the size-probability entry whose
		// category equals the fish's own category from the course table.
		for(int i = 0; i < m_BaitWindingFishCreateParameter.BatWindinigsSizeProba[(int)createSize].SizeProbability.Length; i++){
			if( m_BaitWindingFishCreateParameter.BatWindinigsSizeProba[(int)createSize].SizeProbability[i].CategoryMask == m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[index].CategoryMask ){
				// Returns the stored array itself, not a copy, so changes made by the caller alter
				// the table.
				return m_BaitWindingFishCreateParameter.BatWindinigsSizeProba[(int)createSize].SizeProbability[i].Probability;
			}
		}
		// Reached when the fish exists for the course but no size-probability row under this bait
		// size shares its category.
		Debug.LogError("GetBaitWindingSizeProbability 生成されないはずの魚です:" + fishType.ToString());
		
		return null;
	}

	/// 指定魚の最大サイズを返す
	public float GetBaitWindingMaxSize(FishManager.FishType fishType, float size){
		int course = (int)GameManager.Instance.getCourseType();
		
		int index = -1;
		for(int i = 0; i < m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter.Length; i++){
			if( m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[i].FishType == fishType){
				index = i;
				break;
			}
		}
		if( index == -1){
			Debug.LogError("GetBaitWindingMaxSize 魚が存在しません");
			// An unknown fish gets its size back unclamped.
			return size;
		}
		
		// Clamps into [0, MaxSize]. For example, with MaxSize 60, an input of 75 returns 60, -3
		// returns 0, and 40 returns 40.
		return Mathf.Clamp(size,0.0f,m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[index].MaxSize);;
	}
	/// 指定魚の最大重量を返す
	public float GetBaitWindingMaxWeight(FishManager.FishType fishType, float weight){
		int course = (int)GameManager.Instance.getCourseType();
		
		int index = -1;
		for(int i = 0; i < m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter.Length; i++){
			if( m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[i].FishType == fishType){
				index = i;
				break;
			}
		}
		if( index == -1){
			Debug.LogError("GetBaitWindingMaxWeight 魚が存在しません");
			// An unknown fish gets its weight back unclamped.
			return weight;
		}
		
		// Clamps into [0, MaxWeight], the same way sizes are clamped.
		return Mathf.Clamp(weight,0.0f,m_BaitWindingFishCreateParameter.CoursehCreateParame[course].FishCreateParameter[index].MaxWeight);
	}

	#region SharkSizeRate
	///	取れた魚の数から生成サメのサイズ配列取得
	///
	///	@param		int	魚数
	///
	///	@return	int[]	サイズ比率配列 失敗時 null
	public int[] SharkSizeRate( int fishNum){

		// Returns the first entry whose Decision is at least fishNum, so entries must be in
		// ascending Decision order. For example, with Decisions 5, 10 and 20, a fishNum of 7 picks
		// the second entry and a fishNum of 25 falls through to null.
		for( int i = 0; i < m_SharkGenerationParameter.FishOnNumSizeRate.Length; ++i){
			if( m_SharkGenerationParameter.FishOnNumSizeRate[i].Decision >= fishNum){
				// Returns the stored array reference, so changes made by the caller affect later
				// lookups.
				return m_SharkGenerationParameter.FishOnNumSizeRate[i].Num;
			}
		}

		return null;
	}

	///	取れた魚の数から生成サメのサイズ配列取得
	///
	///	@param		int	魚の数
	///
	///	@return	float[]	サイズ比率配列 失敗時 null
	public float[] SharkSizeRate_Single(int fishNum){

		for( int i = 0; i < m_SharkGenerationParameter.FishOnNumSizeRate.Length; ++i){

			if( m_SharkGenerationParameter.FishOnNumSizeRate[i].Decision >= fishNum){
				// Copies into a new float array with Array.CopyTo, which widens each int to a
				// float. Callers can change the result without touching the table.
				float[] output = new float[m_SharkGenerationParameter.FishOnNumSizeRate[i].Num.Length];
				m_SharkGenerationParameter.FishOnNumSizeRate[i].Num.CopyTo( output, 0);
				return output;
			}
		}

		return null;
	}
	#endregion

	/// ステージ生成位置
	public enum StagePointLocation{
		Shallow=0,	/// 浅瀬
		Deep,	/// 深瀬
		Rapids,	/// 急流
		Chasm,	/// 断崖
		Object,	/// オブジェクト
		/// <summary>
		/// Num counts the real members and is not a location itself.
		/// </summary>
		Num
	}
	public enum StagePointLocation_Lake{
		Shore=0,	/// 岸
		Rock,		/// 岩場
		Offshore,	/// 沖
		/// <summary>
		/// Num counts the real members and is not a location itself.
		/// </summary>
		Num
	}

}
