using UnityEngine;

/// <summary>
/// The fog of one camera. It keeps the distances and colour StageCameraManager gives it and puts
/// them on the scene's fog while its camera is on.
/// </summary>
public class FogOnCamera : MonoBehaviour
{
	//! 霧の開始距離
	[SerializeField]
	[Header("霧の開始距離")]
	private float m_FogStartDistance = 0.0f;

	//! 霧の終了距離
	[SerializeField]
	[Header("霧の終了距離")]
	private float m_FogEndDistance = 300.0f;

	//! 霧の色
	[SerializeField]
	[Header("霧の色")]
	private Color m_FogColor = Color.white;

	void OnEnable()
	{
		ApplyFog();
	}

	public void SetFogStartDistance(float distance)
	{
		m_FogStartDistance = distance;
		ApplyFog();
	}

	public void SetFogEndDistance(float distance)
	{
		m_FogEndDistance = distance;
		ApplyFog();
	}

	public void SetFogColor(Color color)
	{
		m_FogColor = color;
		ApplyFog();
	}

	/// <summary>
	/// Only a camera that is on puts its fog on the scene; an inactive one keeps the values until
	/// it is turned on.
	/// </summary>
	private void ApplyFog()
	{
		if (!isActiveAndEnabled)
		{
			return;
		}
		RenderSettings.fog = true;
		RenderSettings.fogStartDistance = m_FogStartDistance;
		RenderSettings.fogEndDistance = m_FogEndDistance;
		RenderSettings.fogColor = m_FogColor;
	}
}
