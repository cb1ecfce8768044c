using UnityEngine;

/// <summary>
/// Small helpers the scripts share.
/// </summary>
public static class Utility
{
	/// <summary>
	/// A whole number from min up to, not including, max.
	/// </summary>
	public static int Random(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	/// <summary>
	/// A number from min to max, both included.
	/// </summary>
	public static float Random(float min, float max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	/// <summary>
	/// count different whole numbers from min up to, not including, max, in random order.
	/// </summary>
	public static int[] MultipleRandom(int count, int min, int max)
	{
		int[] values = new int[max - min];
		for (int i = 0; i < values.Length; i++) { values[i] = min + i; }
		for (int i = values.Length - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int tmp = values[i];
			values[i] = values[j];
			values[j] = tmp;
		}
		int[] result = new int[Mathf.Min(count, values.Length)];
		System.Array.Copy(values, result, result.Length);
		return result;
	}

	public static Vector2 GetResolutionScale()
	{
		return Singleton<AppInfo>.Instance.ResolutionScale;
	}

	public static tk2dCamera guiCamera_Tk2dCamera
	{
		get { return GameObject.Find("GUICamera").GetComponent<tk2dCamera>(); }
	}

	public static Vector2 SetVector2(float x, float y)
	{
		return new Vector2(x, y);
	}

	/// <summary>
	/// True when point lies within radius of center.
	/// </summary>
	public static bool GetCircleToPointCollision(Vector2 center, Vector2 point, float radius)
	{
		return Vector2.Distance(center, point) <= radius;
	}

	/// <summary>
	/// The size of a difference, without its sign.
	/// </summary>
	public static float SignDel(float value)
	{
		return Mathf.Abs(value);
	}

	/// <summary>
	/// Rounds half away from zero at the given number of decimals.
	/// </summary>
	public static float ToHalfAdjust(float value, int digits)
	{
		return (float)System.Math.Round(value, digits, System.MidpointRounding.AwayFromZero);
	}
}
