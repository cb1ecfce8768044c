using UnityEngine;
using System.Collections;

/// <summary>
/// The look of a fish (or an object) in the water: its renderers' alpha, the hit flash and the
/// under-water / above-water materials.
/// </summary>
public class UnderWaterFish : MonoBehaviour
{
	[SerializeField, Header("対象のレンダラー(空なら子の全て)")]
	private Renderer[] m_Renderers;

	[SerializeField, Header("水中用のマテリアル")]
	private Material m_UnderWaterMaterial;

	[SerializeField, Header("水上用のマテリアル")]
	private Material m_AquaticMaterial;

	[SerializeField, Header("点滅する時間(設定データが無い時)")]
	private float m_FlashTime = 0.3f;

	[SerializeField, Header("点滅する回数(設定データが無い時)")]
	private int m_FlashTiming = 3;

	private Renderer[] Renderers
	{
		get
		{
			m_Renderers = UnderWater.GetRenderers(m_Renderers, this);
			return m_Renderers;
		}
	}

	/// <summary>
	/// Sets the alpha of the renderers' material colour.
	/// </summary>
	public void SetAlpha(float alpha)
	{
		Renderer[] renderers = Renderers;
		for (int i = 0; i < renderers.Length; i++)
		{
			if (!renderers[i])
			{
				continue;
			}
			Color color = renderers[i].material.color;
			color.a = alpha;
			renderers[i].material.color = color;
		}
	}

	/// <summary>
	/// Blinks the renderers a few times within a short time (a new flash restarts it).
	/// </summary>
	public void FlashActive()
	{
		if (!gameObject.activeInHierarchy)
		{
			return;
		}
		StopCoroutine("Flash");
		SetRenderersEnabled(true);
		StartCoroutine("Flash");
	}

	/// <summary>
	/// Puts on the under-water or the above-water material, when one is set.
	/// </summary>
	public void ChangeMaterial(bool isUnderWater)
	{
		Material material = isUnderWater ? m_UnderWaterMaterial : m_AquaticMaterial;
		if (!material)
		{
			return;
		}
		Renderer[] renderers = Renderers;
		for (int i = 0; i < renderers.Length; i++)
		{
			if (renderers[i])
			{
				renderers[i].material = material;
			}
		}
	}

	// FlashTime秒の間にFlashTiming回消えて点く
	private IEnumerator Flash()
	{
		float flashTime = m_FlashTime;
		int count = m_FlashTiming;
		FishSettingParameter param = Singleton<DefineTable>.Instance.FishParame;
		if (param != null && param.FlashTime > 0.0f && param.FlashTiming > 0.0f)
		{
			flashTime = param.FlashTime;
			count = Mathf.RoundToInt(param.FlashTiming);
		}
		count = Mathf.Max(count, 1);
		float interval = flashTime / (count * 2);

		for (int i = 0; i < count; i++)
		{
			SetRenderersEnabled(false);
			yield return new WaitForSeconds(interval);
			SetRenderersEnabled(true);
			yield return new WaitForSeconds(interval);
		}
	}

	private void SetRenderersEnabled(bool isEnabled)
	{
		Renderer[] renderers = Renderers;
		for (int i = 0; i < renderers.Length; i++)
		{
			if (renderers[i])
			{
				renderers[i].enabled = isEnabled;
			}
		}
	}
}
