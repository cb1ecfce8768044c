/*
 * Declares the serializable records for player and equipment parameters read from spreadsheet
 * data: stamina, clothes, rank thresholds, spears, clothes prices and tackle. Most classes pair
 * read-only properties with Set methods that the loader calls field by field. The list-based
 * setters replace the array with a copy of the list's items. SpearStatus has no setters and
 * receives its values through its serialized fields.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

using Random = UnityEngine.Random;

//　プレイヤーの共通のパラメータ
[Serializable]
public class PlayerStamina {

	[Header("体力初期値")]
	[SerializeField] private float m_DefaultStamina;

	[Header("最大体力")]
	[SerializeField] private float m_MaxStamina;

	[SerializeField]
	[Header("ファイト中の体力減少")]
	private float[] m_FightDecreaseStamina = null;

	[Header("ゲーム中の体力の回復")]
	[SerializeField] private float m_GameRecoveryStamina;

	public float DefaultStamina { get { return m_DefaultStamina; } }
	public float MaxStamina { get { return m_MaxStamina; } }
	public float[] FightDecreaseStamina { get { return m_FightDecreaseStamina; } }
	public float GameRecoveryStamina { get { return m_GameRecoveryStamina; } }

	// 書き込み用
	public void SetDefaultStamina(float listObject) { m_DefaultStamina = listObject; }
	public void SetMaxStamina(float listObject) { m_MaxStamina = listObject; }
	/// <summary>
	/// Replaces the array with a copy of the list; a null list throws.
	/// </summary>
	public void SetFightDecreaseStamina(List<float> listObject) { m_FightDecreaseStamina = listObject.ToArray(); }
	public void SetGameRecoveryStamina(float listObject) { m_GameRecoveryStamina = listObject; }
}

[Serializable]
public class PlayerClothes {

	/// <summary>
	/// ClothesNumber, MaxStamina and Price are set independently, so nothing here keeps their
	/// lengths in step; readers that index them together rely on the loader supplying equal-length
	/// lists.
	/// </summary>
	[Header("服番号")]
	[SerializeField] private int[] m_ClothesNumber;

	[Header("スタミナMAX値")]
	[SerializeField] private float[] m_MaxStamina;

	[SerializeField]
	[Header("値段")]
	private int[] m_Price = null;

	public int[] ClothesNumber { get { return m_ClothesNumber; } }
	public float[] MaxStamina { get { return m_MaxStamina; } }
	public int[] Price { get { return m_Price; } }

	// 書き込み用
	public void SetClothesNumber(List<int> listObject) { m_ClothesNumber = listObject.ToArray(); }
	public void SetMaxStamina(List<float> listObject) { m_MaxStamina = listObject.ToArray(); }
	public void SetPrice(List<int> listObject) { m_Price = listObject.ToArray(); }
}

[Serializable]
public class PlayerRank {

	[SerializeField]
	[Header("ランク名")]
	private string name = null;

	[SerializeField]
	[Header("ランク解放レベル")]
	private int m_ReleaseLv;

	public int ReleaseLv { get { return m_ReleaseLv; } }

	// 書き込み用
	public void SetName (string listObject) { name = listObject; }
	public void SetReleaseLv(int listObject) { m_ReleaseLv = listObject; }

}
/**
 * ここからは追加用
 * 
 */


//　やす
[Serializable]
public class SpearStatus {

	[SerializeField]
	[Header("魚との距離による補正値")]
	private CommonClass.DecisionCorrection_Single[] m_FishSpearAttackCorrection = null;

	[SerializeField]
	[Header("スピアの個別ステータス")]
	private SpearIndividualStatus[] m_SpearIndividualStatus = null;

	[SerializeField]
	[Header("スピアの攻撃力の乱数")]
	private float[] m_SpearAttackRandom = null;

	public CommonClass.DecisionCorrection_Single[] FishSpearAttackCorrection { get { return m_FishSpearAttackCorrection; } }
	public SpearIndividualStatus[] SpearIndividual { get { return m_SpearIndividualStatus; } }
	public float[] SpearAttackRandom { get { return m_SpearAttackRandom; } }

	/// <summary>
	/// Uses public fields instead of properties, so any holder of the instance can read and change
	/// values directly.
	/// </summary>
	[Serializable]
	public class SpearIndividualStatus {
		[SerializeField]
		[Header("スピアの攻撃力")]
		public float SpearAttack;

		[SerializeField]
		[Header("スピアの飛距離")]
		public float SpearDistance;

		[SerializeField]
		[Header("スピアの個数")]
		public int SpearNum;

		[SerializeField]
		[Header("スピアの値段")]
		public int SpearPrice;
	}
}

//　服
[Serializable]
public class ClothesStatus {

	[SerializeField]
	[Header("値段")]
	private int m_Price = 0;

	public int Price { get { return m_Price; } }

	// 書き込み用
	public void SetPrice(int listObject) { m_Price = listObject; }

}

//　タックル
[Serializable]
public class TackleStatus {
	[SerializeField]
	[Header("名前")]
	private string m_Name = null;

	[SerializeField]
	[Header("リールスピード")]
	private float m_ReelSpeed;

	[SerializeField]
	[Header("キャスト距離")]
	private float m_CastLength;

	[SerializeField]
	[Header("ライン")]
	private float m_LineLength;

	[SerializeField]
	[Header("耐性サイズ")]
	private float m_TolerantFishSize;

	/// <summary>
	/// Power is an int while the other stats are floats, so spreadsheet values must be converted
	/// before SetPower.
	/// </summary>
	[SerializeField]
	[Header("パワー")]
	private int m_Power = 0;

	/// <summary>
	/// The release condition is split into a TackleManager.TackleStyle and a float level, each set
	/// by its own setter.
	/// </summary>
	[SerializeField]
	[Header("解放ランク")]
	private TackleManager.TackleStyle m_ReleaseRank;

	[SerializeField]
	[Header("解放レベル")]
	private float m_ReleaseLevel;
	/// <summary>
	/// The _en variants are separate fields with their own setters; setting CastLength does not
	/// touch m_CastLength_en, so each must be loaded.
	/// </summary>
	[SerializeField]
	[Header("キャスト距離(アメリカ英語のみ)")]
	private float m_CastLength_en;

	[SerializeField]
	[Header("ライン(アメリカ英語のみ)")]
	private float m_LineLength_en;

	[SerializeField]
	[Header("耐性サイズ(アメリカ英語のみ)")]
	private float m_TolerantFishSize_en;



	public float ReelSpeed { get { return m_ReelSpeed; } }
	public float CastLength { get { return m_CastLength; } }
	public float LineLength { get { return m_LineLength; } }
	public float TolerantFishSize { get { return m_TolerantFishSize; } }
	public int Power { get { return m_Power; } }
	public TackleManager.TackleStyle ReleaseRank { get { return m_ReleaseRank; } }
	public float ReleaseLevel { get { return m_ReleaseLevel; } }

	// 書き込み用
	public void SetName(string listObject) { m_Name = listObject; }
	/// <summary>
	/// Each setter overwrites one field, so any column the loader skips keeps its serialized value.
	/// </summary>
	public void SetReelSpeed(float listObject) { m_ReelSpeed = listObject; }
	public void SetCastLength(float listObject) { m_CastLength = listObject; }
	public void SetLineLength(float listObject) { m_LineLength = listObject; }
	public void SetTolerantFishSize(float listObject) { m_TolerantFishSize = listObject; }
	public void SetPower(int listObject) { m_Power = listObject; }
	public void SetReleaseRank(TackleManager.TackleStyle listObject) { m_ReleaseRank = listObject; }
	public void SetReleaseLevel(float listObject) { m_ReleaseLevel = listObject; }

	public void SetCastLength_En(float listObject) { m_CastLength_en = listObject; }
	public void SetLineLength_En(float listObject) { m_LineLength_en = listObject; }
	public void SetTolerantFishSize_En(float listObject) { m_TolerantFishSize_en = listObject; }

}
