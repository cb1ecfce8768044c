using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The preset points where an aquarium places its fish.
/// </summary>
public class FishCreatePosManager : MonoBehaviour
{
	[SerializeField, Header("魚を生成する場所(空なら子の順)")]
	private Transform[] m_FishCreatePos;

	public Transform[] FishCreatePos
	{
		get
		{
			if (m_FishCreatePos == null || m_FishCreatePos.Length == 0)
			{
				List<Transform> children = new List<Transform>();
				foreach (Transform child in transform)
				{
					children.Add(child);
				}
				m_FishCreatePos = children.ToArray();
			}
			return m_FishCreatePos;
		}
	}
}
