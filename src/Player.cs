using UnityEngine;
using System.Collections;

/// <summary>
/// The player on the boat or in the water: equipment, stamina and the spear gun.
/// </summary>
public class Player : MonoBehaviour
{
	public enum Direction
	{
		Front,
		Left,
		Right,
		FrontUp,
		LeftUp,
		RightUp,
	}

	[SerializeField]
	private BassLure.LureType m_CurrentEquipBassLure;
	[SerializeField]
	private int m_CurrentEquipRod;
	[SerializeField]
	private Transform m_FpsCameraTransform;
	[SerializeField]
	private Transform m_SpearGun;
	[SerializeField, Header("銃に付いている槍")]
	private GameObject m_ReplicaSpearBullet;
	[SerializeField, Header("発射する槍のプレハブ")]
	private GameObject m_SpearBulletPrefab;
	[SerializeField, Header("持ち替えの時間")]
	private float m_ChangeAnimationTime = 0.5f;
	[SerializeField]
	private ThirdPersonSwimmer m_ThirdPersonSwimmer;
	[SerializeField]
	private Animator m_Animator;

	private float mNowStamina;
	private bool mIsChangeAnimation;

	[System.NonSerialized]
	public int FishGetNum;
	[System.NonSerialized]
	public bool[] GetFishFlag = new bool[SaveData.PlayerData.StageFishSlotNum];

	void Awake()
	{
		mNowStamina = Singleton<PlayerManager>.Instance.PlayerInfoData.Stamina.DefaultStamina;
		// A new stage: the spears pooled in the last one are gone.
		ObjectPool<SpearBullet>.Clear();
		ObjectPool<SpearBullet>.SetOriginal(m_SpearBulletPrefab);
	}

	public BassLure.LureType CurrentEquipBassLure
	{
		get { return m_CurrentEquipBassLure; }
		set { m_CurrentEquipBassLure = value; }
	}

	public int CurrentEquipRod
	{
		get { return m_CurrentEquipRod; }
		set { m_CurrentEquipRod = value; }
	}

	public Transform FpsCameraTransform { get { return m_FpsCameraTransform; } }
	public Transform SpearGun { get { return m_SpearGun; } }
	public ThirdPersonSwimmer ThirdPersonSwimmer { get { return m_ThirdPersonSwimmer; } }
	public Behaviour ThirdPersonSwimmerController { get { return m_ThirdPersonSwimmer; } }

	//=================== 体力 ===================

	public float NowStamina { get { return mNowStamina; } }

	public float MaxStamina
	{
		get { return Singleton<PlayerManager>.Instance.PlayerInfoData.Stamina.MaxStamina; }
	}

	public void AddStamina(int stamina)
	{
		mNowStamina = Mathf.Clamp(mNowStamina + stamina, 0f, MaxStamina);
	}

	/// <summary>
	/// A level up fills the stamina.
	/// </summary>
	public void UpdateStamina()
	{
		mNowStamina = MaxStamina;
	}

	//=================== 槍 ===================

	/// <summary>
	/// The spear on the gun shows while one is ready to fire.
	/// </summary>
	public bool ReplicaSpearBulletActive
	{
		get { return m_ReplicaSpearBullet != null && m_ReplicaSpearBullet.activeSelf; }
	}

	public bool IsChangeAnimation { get { return mIsChangeAnimation; } }

	bool IsInfiniteSpear
	{
		get { return Singleton<DefineTable>.Instance.LureParame.Common_InfiniteLureFlag[(int)m_CurrentEquipBassLure]; }
	}

	/// <summary>
	/// The equipped spear (lure) is limited and none is left.
	/// </summary>
	public bool IsEquipLureUsedUp
	{
		get { return !IsInfiniteSpear && Singleton<GameManager>.Instance.PlayerData.getLureOwned((int)m_CurrentEquipBassLure) <= 0; }
	}

	/// <summary>
	/// Fires the ready spear from the pool along the gun's aim at PlayerParame.BulletSpeed per
	/// frame; a limited spear is taken from the player's stock. The gun is loaded again after
	/// ShotedWaitTime.
	/// </summary>
	public void ShotSpear()
	{
		if (!ReplicaSpearBulletActive) { return; }
		int spear = (int)m_CurrentEquipBassLure;
		SpearBullet bullet = ObjectPool<SpearBullet>.Create();
		bullet.SpearNumber = spear;
		bullet.IsLimit = !IsInfiniteSpear;
		bullet.transform.rotation = m_SpearGun.rotation;
		bullet.ShootInit(m_SpearGun.position, m_SpearGun.forward * Singleton<DefineTable>.Instance.PlayerParame.BulletSpeed, Singleton<PlayerManager>.Instance.GetSpearDistance());
		if (bullet.IsLimit)
		{
			Singleton<GameManager>.Instance.PlayerData.addLureOwned(spear, -1);
		}
		m_ReplicaSpearBullet.SetActive(false);
		Invoke("SpearTextureChange", Singleton<DefineTable>.Instance.PlayerParame.ShotedWaitTime);
	}

	/// <summary>
	/// A limited spear came back: the gun is loaded again while spears are left.
	/// </summary>
	public void CheckLimitSpear()
	{
		SpearTextureChange();
	}

	/// <summary>
	/// Loads the gun with the equipped spear when one is left.
	/// </summary>
	public void SpearTextureChange()
	{
		if (m_ReplicaSpearBullet == null) { return; }
		m_ReplicaSpearBullet.SetActive(!IsEquipLureUsedUp);
	}

	/// <summary>
	/// Plays the change of the equipment; no shot while it plays.
	/// </summary>
	public void ChangeAnimationActive()
	{
		StopCoroutine("ChangeAnimation");
		StartCoroutine("ChangeAnimation");
	}

	IEnumerator ChangeAnimation()
	{
		mIsChangeAnimation = true;
		if (m_Animator) { m_Animator.Play("Change"); }
		yield return new WaitForSeconds(m_ChangeAnimationTime);
		mIsChangeAnimation = false;
		SpearTextureChange();
	}

	/// <summary>
	/// The throw of the cast starts: the lure leaves the rod.
	/// </summary>
	public void StartCastThrow()
	{
		if (m_Animator) { m_Animator.SetBool("IsCastThrow", true); }
	}
}
