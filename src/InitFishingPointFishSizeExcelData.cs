using UnityEngine;

/// <summary>
/// Fish size table of the fishing spots, imported from the spreadsheet. GenerationProbability
/// loads it; no script reads a value of it.
/// </summary>
public class InitFishingPointFishSizeExcelData : ScriptableObject
{
}
