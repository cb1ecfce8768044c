using UnityEngine;

/// <summary>
/// Debug switches of the development build, all off unless a scene turns them on, and the
/// debug log.
/// </summary>
public class DebugManager : Singleton<DebugManager>
{
	[System.Serializable]
	public class DebugParameter
	{
		public bool IsDebugMode;
		public bool isDebuglureColliderDisp;
		public bool isDebugAllLureFull;
		public bool ActionLevelSkip;
		public bool IsDebugInfinityBonus;
		public bool IsDebugReleaseStage;
		public bool IsNotDrawLockIconFlag;
	}

	[SerializeField]
	private DebugParameter m_DebugParams = new DebugParameter();

	public DebugParameter DebugParams { get { return m_DebugParams; } }

	public void DebugLog(string message)
	{
		Debug.Log(message);
	}

	public void DebugLogError(string message)
	{
		Debug.LogError(message);
	}
}
