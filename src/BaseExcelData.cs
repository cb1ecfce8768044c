using UnityEngine;

/// <summary>
/// Base of the assets imported from the spreadsheets (AppExcelData, FishExcelData, MapExcelData, …).
/// </summary>
public class BaseExcelData : ScriptableObject
{
}
