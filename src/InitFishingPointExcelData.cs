using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fish count table of the fishing spots, imported from the spreadsheet: one Sheet per sheet, one
/// Param per row. AppInitFishPoint copies the first four rows of sheet 0.
/// </summary>
public class InitFishingPointExcelData : ScriptableObject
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
		// そのスポットで出現する魚の数確率 浅場 (1匹, 2匹, 3匹, 4匹 の順、合計100)
		public int[] mSpotFishNumProbabilityShallow;
	}
}
