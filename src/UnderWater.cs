using UnityEngine;

/// <summary>
/// An object in the water whose colour takes on the water's fog colour of the stage and camera.
/// It enters itself in UnderWaterMaterialManager, which refreshes it on each camera change.
/// </summary>
public class UnderWater : MonoBehaviour
{
	[SerializeField, Header("対象のレンダラー(空なら子の全て)")]
	private Renderer[] m_Renderers;

	[SerializeField, Range(0.0f, 1.0f), Header("水の色の混ざる割合")]
	private float m_FogRate = 0.5f;

	//元の色
	private Color[] mBaseColor;

	void Awake()
	{
		if (!Singleton<UnderWaterMaterialManager>.Instance.UnderWaterObject.Contains(this))
		{
			Singleton<UnderWaterMaterialManager>.Instance.UnderWaterObject.Add(this);
		}
	}

	void Start()
	{
		UpdateMaterial();
	}

	void OnDestroy()
	{
		if (Singleton<UnderWaterMaterialManager>.IsAlive)
		{
			Singleton<UnderWaterMaterialManager>.Instance.UnderWaterObject.Remove(this);
		}
	}

	/// <summary>
	/// Mixes each renderer's own colour with the water fog colour of the current course,
	/// weather, time and camera.
	/// </summary>
	public void UpdateMaterial()
	{
		MapColorSettingParameter param = Singleton<DefineTable>.Instance.MapColorParame;
		if (param == null)
		{
			return;
		}

		m_Renderers = GetRenderers(m_Renderers, this);
		if (mBaseColor == null || mBaseColor.Length != m_Renderers.Length)
		{
			mBaseColor = new Color[m_Renderers.Length];
			for (int i = 0; i < m_Renderers.Length; i++)
			{
				mBaseColor[i] = m_Renderers[i] ? m_Renderers[i].material.color : Color.white;
			}
		}

		int course = (int)Singleton<GameManager>.Instance.getCourseType();
		int weather = (int)Singleton<GameManager>.Instance.getWeather();
		int time = Singleton<GameManager>.Instance.GetEndTimeParameter();
		int camera = Singleton<StageCameraManager>.IsAlive ? Singleton<StageCameraManager>.Instance.getCameraType() : 0;

		Color fogColor = param.WaterFogOnColor(course, weather, time, camera);
		for (int i = 0; i < m_Renderers.Length; i++)
		{
			if (m_Renderers[i])
			{
				m_Renderers[i].material.color = Color.Lerp(mBaseColor[i], fogColor, m_FogRate);
			}
		}
	}

	/// <summary>
	/// The renderers set, or all the renderers of the owner's children when none are set.
	/// </summary>
	public static Renderer[] GetRenderers(Renderer[] renderers, MonoBehaviour owner)
	{
		return renderers != null && renderers.Length > 0 ? renderers : owner.GetComponentsInChildren<Renderer>();
	}
}
