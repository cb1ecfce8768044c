using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps every fish of the stage: the kinds, the fish made and the fish that fights.
/// </summary>
public class FishManager : Singleton<FishManager>
{
	/// <summary>
	/// Fish kinds. The value is the index of the kind in the fish tables, the school names
	/// (Bass3Define.InitPosFishName) and the mask bits, so the 35 real kinds come first.
	/// </summary>
	public enum FishType
	{
		BlackBass,
		SmallmouthBass,
		SpottedBass,
		PeacockBass,
		Bluegill,
		Crappie,
		Catfish,
		Carp,
		Pike,
		Walleye,
		Trout,
		Snakehead,
		Gar,
		Seabass,
		RedSeabream,
		BlackSeabream,
		Flounder,
		Yellowtail,
		Amberjack,
		GiantTrevally,
		Barracuda,
		Mahimahi,
		Skipjack,
		YellowfinTuna,
		BluefinTuna,
		Sailfish,
		Marlin,
		Grouper,
		Napoleonfish,
		Sunfish,
		MantaRay,
		Moray,
		HammerheadShark,
		TigerShark,
		WhiteShark,
		Any,
		None,
	}

	private FishExcelData mFishExcelData;
	private bool mIsLoadFishExcelData = false;

	//ステージの魚(番号はソナーが使うので、いなくなった魚の所はnullにして詰めない)
	private List<Fish> mFishList = new List<Fish>();
	//魚がFishAllCreateに数えられているか(mFishListと同じ番号)
	private List<bool> mIsCountFish = new List<bool>();

	private int mFishOnCount = 0;
	private int mFishAllCreate = 0;
	private int mDeleteFishNum = 0;
	private GameObject mFightFish;

	private bool mIsUnderWaterMaterial = false;
	private bool mIsChangeMaterial = false;
	private StageCameraManager.CameraType mCameraType = StageCameraManager.CameraType.PlayerCamera;

	/// <summary>
	/// The fish table, loaded once from Resources "Data/FishInfo".
	/// </summary>
	public FishExcelData FishExcelData
	{
		get
		{
			if (!mIsLoadFishExcelData)
			{
				mFishExcelData = Resources.Load<FishExcelData>("Data/FishInfo");
				mIsLoadFishExcelData = true;
			}
			return mFishExcelData;
		}
	}

	/// <summary>
	/// Fish caught in this stage.
	/// </summary>
	public int FishOnCount
	{
		get { return mFishOnCount; }
	}

	/// <summary>
	/// Fraction of the counted fish still in the stage: remaining / FishAllCreate (1 when none).
	/// </summary>
	public float FishAll
	{
		get
		{
			if (mFishAllCreate <= 0)
			{
				return 1.0f;
			}
			int remaining = 0;
			for (int i = 0; i < mFishList.Count; i++)
			{
				if (mFishList[i] != null && mIsCountFish[i])
				{
					remaining++;
				}
			}
			return (float)remaining / mFishAllCreate;
		}
	}

	/// <summary>
	/// Counted fish made in this stage (lowered by a refill before it adds fish again).
	/// </summary>
	public int FishAllCreate
	{
		get { return mFishAllCreate; }
		set { mFishAllCreate = value; }
	}

	/// <summary>
	/// Counted fish removed from the stage since the last refill.
	/// </summary>
	public int DeleteFishNum
	{
		get { return mDeleteFishNum; }
		set { mDeleteFishNum = value; }
	}

	/// <summary>
	/// The fish being fought or landed.
	/// </summary>
	public GameObject FightFish
	{
		get { return mFightFish; }
		set { mFightFish = value; }
	}

	/// <summary>
	/// True while a fight fish is on the line and not yet caught.
	/// </summary>
	public bool IsFighting
	{
		get
		{
			if (!mFightFish)
			{
				return false;
			}
			Fish fish = mFightFish.GetComponent<Fish>();
			return !fish || !fish.IsFished;
		}
	}

	/// <summary>
	/// The fish at index (the order they were entered), or null when it is gone.
	/// </summary>
	public Fish getFish(int index)
	{
		if (index < 0 || index >= mFishList.Count)
		{
			return null;
		}
		return mFishList[index];
	}

	/// <summary>
	/// Enters a new fish of the stage; isCount: it counts into FishAllCreate. Returns its index.
	/// </summary>
	public int EntryFish(Fish fish, bool isCount)
	{
		mFishList.Add(fish);
		mIsCountFish.Add(isCount);
		if (isCount)
		{
			mFishAllCreate++;
		}

		// 今のカメラに合わせる
		if (mIsChangeMaterial && fish.UnderWaterFish)
		{
			fish.UnderWaterFish.ChangeMaterial(mIsUnderWaterMaterial);
		}
		fish.ChangeScale(mCameraType);

		return mFishList.Count - 1;
	}

	/// <summary>
	/// Takes a fish out of the stage; a counted fish adds to DeleteFishNum.
	/// </summary>
	public void RemoveFish(Fish fish)
	{
		int index = mFishList.IndexOf(fish);
		if (index < 0)
		{
			return;
		}
		mFishList[index] = null;
		if (mIsCountFish[index])
		{
			mDeleteFishNum++;
		}
	}

	/// <summary>
	/// A caught fish: counted in FishOnCount, becomes the fight fish and leaves the stage.
	/// </summary>
	public void FishOn(Fish fish)
	{
		mFishOnCount++;
		mFightFish = fish.gameObject;
		RemoveFish(fish);
	}

	/// <summary>
	/// Hides the fish searcher's icons.
	/// </summary>
	public void BigBassSearcherHideIcon()
	{
		for (int i = 0; i < mFishList.Count; i++)
		{
			if (mFishList[i] != null)
			{
				mFishList[i].SetSearcherIcon(false);
			}
		}
	}

	public void ChangeFishUnderWaterMaterial()
	{
		ChangeFishMaterial(true);
	}

	public void ChangeFishAquaticMaterial()
	{
		ChangeFishMaterial(false);
	}

	/// <summary>
	/// Scales the stage's fish and the fight fish for the camera.
	/// </summary>
	public void ChangeFishScale(StageCameraManager.CameraType cameraType)
	{
		mCameraType = cameraType;
		ForEachFish(fish => fish.ChangeScale(cameraType));
	}

	// 水中用か水上用のマテリアルにする
	private void ChangeFishMaterial(bool isUnderWater)
	{
		mIsUnderWaterMaterial = isUnderWater;
		mIsChangeMaterial = true;
		ForEachFish(fish =>
		{
			if (fish.UnderWaterFish)
			{
				fish.UnderWaterFish.ChangeMaterial(isUnderWater);
			}
		});
	}

	// ステージの魚と戦っている魚のそれぞれに
	private void ForEachFish(System.Action<Fish> action)
	{
		for (int i = 0; i < mFishList.Count; i++)
		{
			if (mFishList[i] != null)
			{
				action(mFishList[i]);
			}
		}

		if (mFightFish)
		{
			Fish fish = mFightFish.GetComponent<Fish>();
			if (fish)
			{
				action(fish);
			}
		}
	}
}
