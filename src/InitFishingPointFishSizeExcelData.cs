using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fish size table of the fishing spots, imported from the spreadsheet: one Sheet per sheet, one
/// Param per spot depth (shallow, deep, other, as GenerationProbability's depth order).
/// </summary>
public class InitFishingPointFishSizeExcelData : ScriptableObject
{
	public List<Sheet> sheets = new List<Sheet>();

	[System.Serializable]
	public class Sheet
	{
		public string name = string.Empty;
		public List<Param> list = new List<Param>();
	}

	[System.Serializable]
	public class Param
	{
		// そのスポットで出現する魚のサイズ確率 (0:Monster 1:Big 2:Middle 3:Small、合計100)
		public float[] mSpotFishSizeProbability;
	}
}
