using UnityEngine;

/// <summary>
/// Moves the diver. ForwardRateCorrection is how much of the forward speed the diver keeps.
/// </summary>
public class ThirdPersonSwimmer : MonoBehaviour
{
	[SerializeField, Header("前進の補正")]
	private float m_ForwardRateCorrection = 1.0f;

	public float ForwardRateCorrection
	{
		get { return m_ForwardRateCorrection; }
	}
}
