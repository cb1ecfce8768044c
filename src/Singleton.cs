using UnityEngine;

/// <summary>
/// A component that exists once. Instance answers the live one in the scene and makes one on a
/// new GameObject when there is none.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T mInstance;

	public static T Instance
	{
		get
		{
			if (mInstance == null)
			{
				mInstance = (T)FindObjectOfType(typeof(T));
				if (mInstance == null)
				{
					mInstance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return mInstance;
		}
	}

	/// <summary>
	/// True while a live instance exists; makes none.
	/// </summary>
	public static bool IsAlive
	{
		get { return mInstance != null || FindObjectOfType(typeof(T)) != null; }
	}

	/// <summary>
	/// Makes the instance when needed and tells whether it is alive.
	/// </summary>
	public static bool IsCreateAlive
	{
		get { return Instance != null; }
	}
}
