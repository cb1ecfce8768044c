/*
 * Holds the fish-fight tuning tables as Unity-serialized arrays of small row types, most rows
 * pairing a size or weight band with one value such as a speed, rate, life or probability. Tables
 * are filled in the Inspector or through the Set methods, which copy Lists into arrays, and are
 * read through getters that hand out the stored arrays themselves. GetSizeProbability is the only
 * method here that picks a row by weight: a row whose first bound is negative matches weights
 * above its second bound, and one whose second bound is negative matches weights below its first.
 * The Change methods rewrite rows into that open form in place, so they only take effect on tables
 * already loaded.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FishFightParameterSet
{
	/// <summary>
	/// One row pairing a size band with a single value read through TensionSizeSpeed.
	/// </summary>
	[System.Serializable]
	public class TensionSpeedSizeDecision
	{
		[SerializeField][Header("サイズ判定")] float[]						m_SizeDecision;
		[SerializeField][Header("サイズ別")] float						m_TensionSizeSpeed;

		public float		TensionSizeSpeed{
			get{ return m_TensionSizeSpeed; }
		}
		public float[]		SizeDecision{
			get{ return m_SizeDecision; }
		}
		/// <summary>
		/// Writes the value returned by TensionSizeSpeed, not a hook strength, and takes one float
		/// despite the parameter name.
		/// </summary>
		public void		SetHookStrengtht( float list ){
			m_TensionSizeSpeed = list;
		}
		/// <summary>
		/// The List overload copies into a new array, so later edits to the list do not reach this
		/// row; the float[] overload keeps the caller's array, so in-place rewrites show up on both
		/// sides.
		/// </summary>
		public void		SetSizeDecision( List<float> list ){
			m_SizeDecision = list.ToArray ();
		}
		public void		SetSizeDecision( float[] list ){
			m_SizeDecision = list;
		}
	}
	[System.Serializable]
	public class HookSizeDecision
	{
		/// <summary>
		/// Values are told apart by position only; this row carries no band bounds of its own.
		/// </summary>
		[SerializeField][Header("サイズ別")] float[]						m_HookStrength;

		public float[]		HookStrength{
			get{ return m_HookStrength; }
		}
		public void		SetHookStrengtht( List<float> list ){
			m_HookStrength = list.ToArray ();
		}
	}
	[System.Serializable]
	public class ReelWeightChangeRate
	{
		[SerializeField][Header("サイズ判定")] float[]						m_SizeDecision;
		[SerializeField][Header("サイズ別")] float						m_ReelRate;

		public float		ReelRate{
			get{ return m_ReelRate; }
		}
		public float[]		SizeDecision{
			get{ return m_SizeDecision; }
		}
		public void		SetReelRate( float list ){
			m_ReelRate = list;
		}
		public void		SetSizeDecision( List<float> list ){
			m_SizeDecision = list.ToArray ();
		}
		public void		SetSizeDecision( float[] list ){
			m_SizeDecision = list;
		}
	}
	[System.Serializable]
	public class LifeSizeDecision
	{
		/// <summary>
		/// Unlike the other row types, the size threshold here is one float, not a two-element
		/// band.
		/// </summary>
		[SerializeField][Header("サイズ判定")] float					m_SizeDecision;
		[SerializeField][Header("サイズ別")] float						m_Life;

		public float		Life{
			get{ return m_Life; }
		}
		public float		SizeDecision{
			get{ return m_SizeDecision; }
		}
		public void		SetLife( float list ){
			m_Life = list;
		}
		public void		SetSizeDecision( float list ){
			m_SizeDecision = list;
		}
	}
	[System.Serializable]
	public class TapEvaluationDecision
	{
		[SerializeField][Header("タップタイミング判定によるダメージ補正")] float				m_DamageCorrection;
		[SerializeField][Header("タップタイミング判定による巻取りスピード補正")] float			m_ReelInSpeedCorrection;

		public float	DamageCorrection{
			get{ return m_DamageCorrection; }
		}
		public float	ReelInSpeedCorrection{
			get{ return m_ReelInSpeedCorrection; }
		}
		public void		SetDamageCorrection( float list ){
			m_DamageCorrection = list;
		}
		public void		SetReelInSpeedCorrection( float list ){
			m_ReelInSpeedCorrection = list;
		}
	}
	[System.Serializable]
	public class SizeProbability
	{
		/// <summary>
		/// Needs at least two entries, read by GetSizeProbability as index 0 and index 1 with
		/// strict comparisons, where a negative entry leaves that side open.
		/// </summary>
		[SerializeField][Header("サイズ判定")] float[]						m_SizeDecision;
		[SerializeField][Header("サイズ別確率")] float						m_Probability;

		public float		Probability{
			get{ return m_Probability; }
		}
		public float[]		SizeDecision{
			get{ return m_SizeDecision; }
		}
		public void		SetProbability( float list ){
			m_Probability = list;
		}
		public void		SetSizeDecision( List<float> list ){
			m_SizeDecision = list.ToArray ();
		}
		public void		SetSizeDecision( float[] list ){
			m_SizeDecision = list;
		}
		/// <summary>
		/// Moves the threshold from index 0 to index 1 and puts -1 in index 0, so {10, 20} becomes
		/// {-1, 10} and GetSizeProbability then matches every weight above 10. A second call copies
		/// -1 into index 1 as well, leaving both bounds at -1.
		/// </summary>
		public void ChangeDecision(){
			m_SizeDecision [1] = m_SizeDecision [0];
			m_SizeDecision [0] = -1f;
		}
	}
	[System.Serializable]
	public class EscapeDeepMoveProbability
	{
		[SerializeField][Header("ライフ割合")] float[]						m_LifeRate;
		[SerializeField][Header("サイズ別確率")] SizeProbability[]			m_SizeProbability;

		public float[]		LifeRate{
			get{ return m_LifeRate; }
		}
		public SizeProbability[]	SizeProbability{
			get{ return m_SizeProbability; }
		}
		public void		SetLifeRate( List<float> list ){
			m_LifeRate = list.ToArray ();
		}
		public void		SetLifeRate( float[] list ){
			m_LifeRate = list;
		}
		public void		SetSizeProbability( List<SizeProbability> list ){
			m_SizeProbability = list.ToArray ();
		}
		/// <summary>
		/// Tries rows in order and returns the first match's Probability times 100. Bounds are
		/// strict, so a weight equal to a bound falls through to later rows. Example: rows {-1, 50}
		/// with 0.2 and {10, 50} with 0.5, weight 30: the first needs 50 &lt; 30 and fails, the
		/// second has 10 &lt; 30 &lt; 50 and returns 50. A null table or a row with fewer than two
		/// bounds throws.
		/// </summary>
		public float		GetSizeProbability( float Weight ){
			for (int i = 0; i < m_SizeProbability.Length; i++) {
				// Negative first bound: the row matches only weights strictly above the second
				// bound.
				if (m_SizeProbability [i].SizeDecision [0] < 0f) {
					if (m_SizeProbability [i].SizeDecision [1] < Weight) {
						return m_SizeProbability[i].Probability * 100f;
					}
				} else if (m_SizeProbability [i].SizeDecision [1] < 0f) {
					if (m_SizeProbability [i].SizeDecision [0] > Weight) {
						return m_SizeProbability[i].Probability * 100f;
					}
				} else if (m_SizeProbability [i].SizeDecision [0] < Weight && m_SizeProbability [i].SizeDecision [1] > Weight) {
					return m_SizeProbability[i].Probability * 100f;
				}
			}
			// No row matched, which includes an empty table.
			return 0f;
		}
	}

	[SerializeField][Header("体当たりしてくるときのについて魚の重量補正")]
	TensionSpeedSizeDecision[]			m_TensionSizeSpeed;
	[SerializeField][Header("当たりしてくるときのについて魚の残体力補正")]
	SizeProbability[]					m_AttackFishLifeCorrection;
	[SerializeField][Header("ルアーレベル別フック強度")]
	HookSizeDecision[]					m_HookSizeDecision;
	[SerializeField][Header("重量によるリール範囲の変化数値")]
	ReelWeightChangeRate[]				m_ReelWeightChangeRate;
	[SerializeField][Header("重量別体力補正")]
	LifeSizeDecision[]					m_LifeSizeDecision;
	[SerializeField][Header("コンボによる追加ダメージ")]
	float[]								m_ComboDamageDecision;
	[SerializeField][Header("タップ判定による補正値")]
	TapEvaluationDecision[]				m_TapEvaluationDecision;
	[SerializeField][Header("オーバーアピールの確率")]
	SizeProbability[]					m_OverAppealProbability;
	[SerializeField][Header("奥へ移動する確率")]
	EscapeDeepMoveProbability[]			m_EscapeDeepMoveProbability;
	[SerializeField][Header("魚の体力補正値(巻取り)")]
	SizeProbability[]					m_SubLineFishLifeCorrection;
	[SerializeField][Header("魚の重さ補正(巻取り)")]
	SizeProbability[]					m_SubLineFishWeightCorrection;
	[SerializeField][Header("プレイヤー攻撃のためたゲージによる補正値")]
	HookSizeDecision[]					m_PlayerAttackGaugeCorrection;
	[SerializeField][Header("ラインのエフェクトが出ている時間")]
	HookSizeDecision[]					m_PlayerLineEffectTime;
	/// <summary>
	/// Public as well as exposed by a getter, so outside code can reassign it without going through
	/// SetFishEscapeRate.
	/// </summary>
	[SerializeField][Header("魚が逃げる確率")]
	public CommonClass.DecisionCorrection_Single[]		m_FishEscapeRate;
	[SerializeField][Header("各行動の魚の数による待機時間")]
	CommonClass.DecisionCorrection_Single[]				m_FishNumWaitTime;
	[SerializeField][Header("(Boss)各行動の魚の数による待機時間")]
	CommonClass.DecisionCorrection_Single[]				m_BossFishNumWaitTime;

	/// <summary>
	/// Getters return the stored arrays, not copies, so writes through them change this parameter
	/// set.
	/// </summary>
	public TensionSpeedSizeDecision[]	TensionSizeSpeed{
		get{ return m_TensionSizeSpeed; }
	}
	public SizeProbability[]		AttackFishLifeCorrection{
		get{ return m_AttackFishLifeCorrection; }
	}
	public HookSizeDecision[]		HookSize_Decision{
		get{ return m_HookSizeDecision; }
	}
	public ReelWeightChangeRate[]		ReelWeightChange_Rate{
		get{ return m_ReelWeightChangeRate; }
	}
	public LifeSizeDecision[]		LifeSize_Decision{
		get{ return m_LifeSizeDecision; }
	}
	public float[]		ComboDamageDecision{
		get{ return m_ComboDamageDecision; }
	}
	public TapEvaluationDecision[]		TapEvaluation_Decision{
		get{ return m_TapEvaluationDecision; }
	}
	public SizeProbability[]		OverAppeal_Probability{
		get{ return m_OverAppealProbability; }
	}
	public EscapeDeepMoveProbability[]	EscapeDeepMove_Probability{
		get{ return m_EscapeDeepMoveProbability; }
	}
	public SizeProbability[]		SubLineFishLifeCorrection{
		get{ return m_SubLineFishLifeCorrection; }
	}
	public SizeProbability[]		SubLineFishWeightCorrection{
		get{ return m_SubLineFishWeightCorrection; }
	}
	public HookSizeDecision[]		PlayerAttackGaugeCorrection{
		get{ return m_PlayerAttackGaugeCorrection; }
	}
	public HookSizeDecision[]		PlayerLineEffectTime{
		get{ return m_PlayerLineEffectTime; }
	}
	public CommonClass.DecisionCorrection_Single[]	FishEscapeRate{
		get{ return m_FishEscapeRate; }
	}
	public CommonClass.DecisionCorrection_Single[]	FishNumWaitTime{
		get{ return m_FishNumWaitTime; }
	}
	public CommonClass.DecisionCorrection_Single[]	BossFishNumWaitTime{
		get{ return m_BossFishNumWaitTime; }
	}

	/// <summary>
	/// Each setter replaces its table with a new array copied from the list; a null list throws
	/// from ToArray.
	/// </summary>
	public void		SetTensionSizeSpeed( List<TensionSpeedSizeDecision> list ){
		m_TensionSizeSpeed = list.ToArray ();
	}
	public void		SetHookSizeDecision( List<HookSizeDecision> list ){
		m_HookSizeDecision = list.ToArray ();
	}
	public void		SetAttackFishLifeCorrection( List<SizeProbability> list ){
		m_AttackFishLifeCorrection = list.ToArray ();
	}
	public void		SetReelWeightChangeRate( List<ReelWeightChangeRate> list ){
		m_ReelWeightChangeRate = list.ToArray ();
	}
	public void		SetLifeSizeDecision( List<LifeSizeDecision> list ){
		m_LifeSizeDecision = list.ToArray ();
	}
	public void		SetComboDamageDecision( List<float> list ){
		m_ComboDamageDecision = list.ToArray ();
	}
	public void		SetTapEvaluationDecision( List<TapEvaluationDecision> list ){
		m_TapEvaluationDecision = list.ToArray ();
	}
	public void		SetOverAppealProbability( List<SizeProbability> list ){
		m_OverAppealProbability = list.ToArray ();
	}
	public void		SetEscapeDeepMoveProbability( List<EscapeDeepMoveProbability> list ){
		m_EscapeDeepMoveProbability = list.ToArray ();
	}
	public void		SetSubLineFishLifeCorrection( List<SizeProbability> list ){
		m_SubLineFishLifeCorrection = list.ToArray ();
	}
	public void		SetSubLineFishWeightCorrection( List<SizeProbability> list ){
		m_SubLineFishWeightCorrection = list.ToArray ();
	}
	public void		SetPlayerAttackGaugeCorrection( List<HookSizeDecision> list ){
		m_PlayerAttackGaugeCorrection = list.ToArray ();
	}
	public void		SetPlayerLineEffectTime( List<HookSizeDecision> list ){
		m_PlayerLineEffectTime = list.ToArray ();
	}
	public void		SetFishEscapeRate( List<CommonClass.DecisionCorrection_Single> list ){
		m_FishEscapeRate = list.ToArray ();
	}
	public void		SetFishNumWaitTime( List<CommonClass.DecisionCorrection_Single> list ){
		m_FishNumWaitTime = list.ToArray ();
	}
	public void		SetBossFishNumWaitTime( List<CommonClass.DecisionCorrection_Single> list ){
		m_BossFishNumWaitTime = list.ToArray ();
	}

	/// <summary>
	/// Applies the same index shift as ChangeDecision to the LifeRate of the last entry, so {0.3,
	/// 0.6} becomes {-1, 0.3}, then calls ChangeDecision on the last SizeProbability row of every
	/// entry. Needs a non-empty table, a LifeRate of at least two values on the last entry, and at
	/// least one SizeProbability row in each entry.
	/// </summary>
	public void		ChangeEscapeDeepProbability(){
		m_EscapeDeepMoveProbability [m_EscapeDeepMoveProbability.Length - 1].LifeRate [1] = m_EscapeDeepMoveProbability [m_EscapeDeepMoveProbability.Length - 1].LifeRate [0];
		m_EscapeDeepMoveProbability [m_EscapeDeepMoveProbability.Length - 1].LifeRate [0] = -1f;

		for (int i = 0; i < m_EscapeDeepMoveProbability.Length; i++) {
			m_EscapeDeepMoveProbability [i].SizeProbability [m_EscapeDeepMoveProbability [i].SizeProbability.Length - 1].ChangeDecision ();
		}
	}
	/// <summary>
	/// Inline version of ChangeDecision on row 0 only: {a, b} becomes {-1, a}. Throws on an empty
	/// table.
	/// </summary>
	public void		ChangeSubLineFishLifeCorrectio(){
		m_SubLineFishLifeCorrection [0].SizeDecision [1] = m_SubLineFishLifeCorrection [0].SizeDecision [0];
		m_SubLineFishLifeCorrection [0].SizeDecision [0] = -1f;
	}
	/// <summary>
	/// Same shift on row 0 of the attack life table; like the other Change methods, a second call
	/// leaves both bounds at -1.
	/// </summary>
	public void		ChangeAttackFishLifeCorrection(){
		m_AttackFishLifeCorrection [0].SizeDecision [1] = m_AttackFishLifeCorrection [0].SizeDecision [0];
		m_AttackFishLifeCorrection [0].SizeDecision [0] = -1f;
	}
}
