using UnityEngine;

/// <summary>
/// Bait-winding area. Only its size categories are used here.
/// </summary>
public class BaitWindingAreaGenerate : MonoBehaviour
{
	/// <summary>
	/// Size category of the bait; the value is the array index of the per-size tables.
	/// </summary>
	public enum CreateSize
	{
		Small,
		Nomal,
		Big,
	}
}
