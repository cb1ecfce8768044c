/*
 * Pooled spear projectile. ShootInit sets its start point, per-frame velocity and range, and Init
 * reactivates it with a fresh timer. Update moves it each frame and returns it to the pool once it
 * outlives m_UpdateTime seconds or travels past its range. Sleep deactivates it and, for spears
 * with a limited count, tells the player.
 */
using UnityEngine;

public class SpearBullet : ObjectPool<SpearBullet>
{
	public float m_UpdateTime = 50;//出現時間

	float mTimer;//自身の時間確認用

	Vector3 mVelocity;//移動式

	float mLimitDistance;//限界距離

	Vector3 mInitPos;//開始地点

	[System.NonSerialized]
	public int SpearNumber;//選択している槍の番号

	[System.NonSerialized]
	public bool IsLimit;//限界数付きかのフラグ

	void OnDestroy()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		//自身の出現時間をチェック
		if (mTimer > m_UpdateTime)
		{
			ObjectPool<SpearBullet>.Pool(this);
		}else if(mLimitDistance < (mInitPos - transform.position).magnitude)
		{
			ObjectPool<SpearBullet>.Pool(this);
		}

		// Velocity is applied per frame, not scaled by Time.deltaTime.
		transform.position += mVelocity;

		mTimer += Time.deltaTime;
	}

	//準備
	public void ShootInit(Vector3 pos, Vector3 velocity,float Limit)
	{
		mVelocity = velocity;
		transform.position = pos;

		mInitPos = pos;
		mLimitDistance = Limit;
	}

	//出現させる
	public override void Init()
	{
		mTimer = 0;
		if (gameObject != null) {
			gameObject.SetActive (true);
		}
	}

	//しまう
	public override void Sleep()
	{
		gameObject.SetActive(false);
		if (IsLimit)
		{
			Singleton<PlayerManager>.Instance.Player.CheckLimitSpear();
		}
	}

	void  OnTriggerEnter(Collider other) {

        // Compares the collider's layer bit with the Fish layer mask, so hits on other layers are
        // ignored.
        if (((1 << other.gameObject.layer) & LayerMask.GetMask("Fish")) == 0 ) {

            return;
        }

        Fish hitFish = other.transform.GetComponentInParent<Fish>();
        if (hitFish == false) { return; }

        //やられてるやつは痛めつけない
        if (hitFish.IsFished)
        {
            return;
        }

        // Damage depends on the selected spear and on the fish's distance from the underwater
        // fight camera; zero damage leaves the fish untouched.
        float Distance = (hitFish.transform.position - Singleton<StageCameraManager>.Instance.UnderwaterFightCamera.transform.position).magnitude;

        float Damage = Singleton<PlayerManager>.Instance.PlayerInfoData.AttackPower( SpearNumber, Distance);

        if (Damage == 0)
        {
            return;
        }
        // A hit interrupts a fish that is attacking.
        if (hitFish.GameAttackActive)
        {
            hitFish.FishPhase = Fish.Phase.GameAttackEnd;
        }



        Singleton<SoundManager>.Instance.PlaySE("seHit");

        hitFish.UnderWaterFish.FlashActive();
        hitFish.FishCurrentLife -= Damage;
        Singleton<InGameGUIManager>.Instance.ShootingGUI.HitActiveHPBar(hitFish);
        hitFish.CheckFishOn();
        // A fish with life left is made to escape.
        if (hitFish.FishCurrentLife != 0) {
            hitFish.ActiveEscape();
        }

        // A spear stops at its first damaging hit and goes back to the pool. Misses on other
        // layers, caught fish and zero damage leave it flying.
        ObjectPool<SpearBullet>.Pool(this);

    }
}
