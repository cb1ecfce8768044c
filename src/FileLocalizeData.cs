/*
 * Converts fish weight and length values for display in US English. It does this through lookup
 * tables keyed by the integer value; every other language gets the input back unchanged as a
 * float. A table entry matches when its DecisionNum, rounded to the nearest integer, equals the
 * requested value. For example, a DecisionNum of 2.4 matches 2.
 */
using UnityEngine;

[System.Serializable]
public class UnitValueLocalize<T>{
	[SerializeField,Header("判断基準の数値")]
	T m_DecisionNum;

	[SerializeField,Header("変更する数値")]
	T m_LocalizeNum;

	public T DecisionNum{
		get{ return m_DecisionNum;}
	}
	public T LocalizeNum{
		get{ return m_LocalizeNum;}
	}
}

[System.Serializable]
public class UnitValueLocalize_32f : UnitValueLocalize<float>{}

[System.Serializable]
public class FishLocalize{
	[SerializeField,Header("重さのローカライズ")]
	UnitValueLocalize_32f[] m_WaitLocalize;
	[SerializeField,Header("サイズのローカライズ")]
	UnitValueLocalize_32f[] m_SizeLocalize;

	public UnitValueLocalize_32f[] WaitLocalize{
		get{ return m_WaitLocalize;}
	}
	public UnitValueLocalize_32f[] SizeLocalize{
		get{ return m_SizeLocalize;}
	}
}

//------------------------------------
//	ローカライズ
//------------------------------------
public class LocalizeInfoData : BaseExcelData {

	[SerializeField,Header("//=======魚のローカライズ===========//")]
	FishLocalize m_FishLocalize;

	public FishLocalize FishLocalize{
		get{ return m_FishLocalize;}
	}

	public float GetLbsToGlamb(int glamb){
		if( !LanguageManager.Instance.CheckUSAEnglish()){
			return glamb;
		}
		for(int i = 0; i < m_FishLocalize.WaitLocalize.Length; ++i){
			if( Mathf.RoundToInt(m_FishLocalize.WaitLocalize[i].DecisionNum) == glamb){
				return m_FishLocalize.WaitLocalize[i].LocalizeNum;
			}
		}
		Debug.LogError("重量が存在しません:" + glamb + "kg");

		// -1 signals a missing table entry. Callers cannot tell it apart from a real value of -1.
		return -1;
	}

	public float GetFtToLength(int length , bool flag = false){
		if( !LanguageManager.Instance.CheckUSAEnglish()){
			return length;
		}
		for(int i = 0; i < m_FishLocalize.SizeLocalize.Length; ++i){
			if( Mathf.RoundToInt(m_FishLocalize.SizeLocalize[i].DecisionNum) == length){
				return m_FishLocalize.SizeLocalize[i].LocalizeNum;
			}
		}

		Debug.LogError("長さが存在しません:" + length + "cm");
		// Returns -1 when the table has no entry for this length, after logging the miss.
		return -1;
	}
}
