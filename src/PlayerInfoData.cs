using UnityEngine;

/// <summary>
/// The player's data: the stamina, the stats of each tackle (indexed by the equipped rod) and of
/// each spear (indexed by the equipped lure number).
/// </summary>
public class PlayerInfoData : ScriptableObject
{
	[SerializeField]
	[Header("体力")]
	private PlayerStamina m_PlayerStamina;

	[SerializeField]
	[Header("タックルのステータス")]
	private TackleStatus[] m_TackleStatus;

	[SerializeField]
	[Header("スピアのステータス")]
	private SpearStatus m_SpearStatus;

	public PlayerStamina Stamina { get { return m_PlayerStamina; } }

	public TackleStatus[] TackleStatus { get { return m_TackleStatus; } }

	public SpearStatus Spear { get { return m_SpearStatus; } }

	/// <summary>
	/// Damage of spear spearNumber on a fish at the given distance. The distance is taken as a rate
	/// of the spear's reach; the first correction band whose Decision is at or above that rate
	/// scales the spear's attack, so the bands must ascend. Past the last band, or for a spear not
	/// in the table, the damage is 0. The result is varied by a random factor between the two
	/// SpearAttackRandom values. Example: attack 40, reach 10, distance 5 (rate 0.5) in a band of
	/// 0.8 gives 32 before the random factor.
	/// </summary>
	public float AttackPower(int spearNumber, float distance)
	{
		SpearStatus.SpearIndividualStatus[] spears = m_SpearStatus.SpearIndividual;
		if (spearNumber < 0 || spearNumber >= spears.Length)
		{
			return 0f;
		}

		SpearStatus.SpearIndividualStatus spear = spears[spearNumber];
		if (spear.SpearDistance <= 0f)
		{
			return 0f;
		}

		float rate = distance / spear.SpearDistance;
		float correction = 0f;
		CommonClass.DecisionCorrection_Single[] bands = m_SpearStatus.FishSpearAttackCorrection;
		for (int i = 0; i < bands.Length; i++)
		{
			if (rate <= bands[i].Decision)
			{
				correction = bands[i].Correction;
				break;
			}
		}

		// 乱数の幅が無い時は補正しない
		float random = 1f;
		float[] range = m_SpearStatus.SpearAttackRandom;
		if (range != null && range.Length >= 2)
		{
			random = Random.Range(range[0], range[1]);
		}

		return spear.SpearAttack * correction * random;
	}
}
