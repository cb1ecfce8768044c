using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A school of fish: makes the fish of its kinds around its base and keeps them as its children.
/// </summary>
public class SchoolController : MonoBehaviour
{
	/// <summary>
	/// The prefab of each fish kind, indexed by (int)FishManager.FishType.
	/// </summary>
	[System.Serializable]
	public class FishPrefabData
	{
		public Fish[] FishPrefab;
	}

	[SerializeField, Header("魚のプレハブ(魚の種類番号順)")]
	protected FishPrefabData m_FishPrefab;

	[SerializeField, Header("出現する魚の種類")]
	private FishManager.FishType[] m_AddFishType = new FishManager.FishType[0];

	[SerializeField, Header("群れの範囲")]
	protected float mBaseArea = 6.0f;

	[Header("追加する魚の一匹毎の出現確率(%)")]
	[SerializeField]
	public int[] mSpotFishNumProbability = new int[0];

	[Header("追加する魚のサイズ確率(0:Monster 1:Big 2:Middle 3:Small)")]
	[SerializeField]
	public float[] mSpotFishSizeProbability = new float[0];

	//回避行動のパラメーター(FishSettingParameterから設定)
	[System.NonSerialized]
	public bool _avoidance = false;
	[System.NonSerialized]
	public float _avoidDistance;
	[System.NonSerialized]
	public float _avoidAngle;
	[System.NonSerialized]
	public float _avoidSpeed;
	[System.NonSerialized]
	public float _stopDistance;
	[System.NonSerialized]
	public float _stopSpeedMultiplier = 1.0f;
	[System.NonSerialized]
	public LayerMask _avoidanceMask;

	//群れの魚(以下のリストは同じ番号で同じ魚を指す)
	protected List<SchoolChild> _roamers = new List<SchoolChild>();
	//魚の今の目的地
	[System.NonSerialized]
	public List<Vector3> mPosBuffer = new List<Vector3>();
	//魚の基準点
	[System.NonSerialized]
	public List<Vector3> mBaseWaypoints = new List<Vector3>();

	private bool mIsBossActive = false;
	private bool mIsSharkCreate = false;

	/// <summary>
	/// When set, the school makes one boss of its kind on its next update.
	/// </summary>
	public bool IsBossActive
	{
		get { return mIsBossActive; }
		set { mIsBossActive = value; }
	}

	/// <summary>
	/// Whether AddFish may make kinds that attack the player (sharks).
	/// </summary>
	public bool IsSharkCreate
	{
		get { return mIsSharkCreate; }
		set { mIsSharkCreate = value; }
	}

	public float BaseArea
	{
		get { return mBaseArea; }
	}

	public FishManager.FishType[] getAddFishType()
	{
		return m_AddFishType;
	}

	void Awake()
	{
		FishSettingParameter param = Singleton<DefineTable>.Instance.FishParame;
		if (param != null)
		{
			param.GetAvoidanceParameter(this);
		}
	}

	void Update()
	{
		if (mIsBossActive)
		{
			mIsBossActive = false;
			SetFishScaleNum(SchoolChild.SizeType.Monster, GetRandomBasePosition(), mBaseArea, true);
		}
	}

	/// <summary>
	/// A point of the school's base: its position plus a random offset within its area.
	/// </summary>
	public Vector3 GetRandomBasePosition()
	{
		return transform.position + RandomOffset(mBaseArea);
	}

	/// <summary>
	/// Makes one fish of the school's kind and the given size around basePos.
	/// </summary>
	public void SetFishScaleNum(SchoolChild.SizeType size, Vector3 basePos, float area, bool isBoss)
	{
		if (m_AddFishType == null || m_AddFishType.Length == 0)
		{
			Debug.LogError("SchoolController:魚の種類がありません:" + name);
			return;
		}
		CreateSchoolFish(m_AddFishType[0], size, basePos, area, isBoss, true);
	}

	/// <summary>
	/// Makes up to num more fish within the school's area. Fish i is made with the chance
	/// mSpotFishNumProbability[i] (%), always past the end of the table; its kind is drawn from the
	/// school's kinds and its size from mSpotFishSizeProbability. isCount: the fish count into FishManager's total.
	/// isExtraShark: attack fish made here are kept in StageFishGeneration.ExtraShark.
	/// </summary>
	public void AddFish(int num, bool isCount, bool isExtraShark)
	{
		for (int i = 0; i < num; i++)
		{
			if (mSpotFishNumProbability != null && i < mSpotFishNumProbability.Length && Utility.Random(0, 100) >= mSpotFishNumProbability[i])
			{
				continue;
			}

			FishManager.FishType kind;
			if (!DrawFishType(out kind))
			{
				return;
			}

			Fish fish = CreateSchoolFish(kind, DrawFishSize(), transform.position, mBaseArea, false, isCount);

			if (fish && isExtraShark && IsAttackFish(kind) && Singleton<StageFishGeneration>.IsAlive)
			{
				Singleton<StageFishGeneration>.Instance.ExtraShark.Add(fish);
			}
		}
	}

	/// <summary>
	/// Makes a fish a child of the school, unless it already has a parent.
	/// </summary>
	public void AddChildToParent(Transform child)
	{
		if (child.parent == null)
		{
			child.parent = transform;
		}
	}

	private Fish CreateSchoolFish(FishManager.FishType kind, SchoolChild.SizeType size, Vector3 basePos, float area, bool isBoss, bool isCount)
	{
		Fish prefab = GetFishPrefab(kind);
		if (!prefab)
		{
			Debug.LogError("SchoolController:魚のプレハブがありません:" + kind);
			return null;
		}

		Vector3 pos = basePos + RandomOffset(area);
		Fish fish = Instantiate(prefab, pos, Quaternion.Euler(0.0f, Utility.Random(-180.0f, 180.0f), 0.0f), null);
		AddChildToParent(fish.transform);
		fish.transform.position = pos;

		SchoolChild child = fish.GetComponent<SchoolChild>();
		if (!child)
		{
			child = fish.gameObject.AddComponent<SchoolChild>();
		}
		child._spawner = this;
		child.FishNumber = _roamers.Count;
		child.basePos = basePos;

		fish.SetFishType(kind, isBoss);
		child.setSizeType(size);

		_roamers.Add(child);
		mPosBuffer.Add(Vector3.zero);
		mBaseWaypoints.Add(basePos);

		Singleton<FishManager>.Instance.EntryFish(fish, isCount);

		if (!fish.gameObject.activeSelf)
		{
			fish.gameObject.SetActive(true);
		}
		return fish;
	}

	private Fish GetFishPrefab(FishManager.FishType kind)
	{
		if (m_FishPrefab == null || m_FishPrefab.FishPrefab == null)
		{
			return null;
		}
		int index = (int)kind;
		if (index < 0 || index >= m_FishPrefab.FishPrefab.Length)
		{
			return null;
		}
		return m_FishPrefab.FishPrefab[index];
	}

	// 出現させる魚の種類を選ぶ(サメは許可されている時だけ)
	private bool DrawFishType(out FishManager.FishType kind)
	{
		List<FishManager.FishType> kinds = new List<FishManager.FishType>();
		for (int i = 0; i < m_AddFishType.Length; i++)
		{
			if (mIsSharkCreate || !IsAttackFish(m_AddFishType[i]))
			{
				kinds.Add(m_AddFishType[i]);
			}
		}

		kind = FishManager.FishType.None;
		if (kinds.Count == 0)
		{
			return false;
		}
		kind = kinds[Mathf.Clamp(Utility.Random(0, kinds.Count), 0, kinds.Count - 1)];
		return true;
	}

	// GenerationProbability.getFiahSizeと同じ累積抽選。届かなければSmall
	private SchoolChild.SizeType DrawFishSize()
	{
		float proba = Utility.Random(0.0f, 100.0f);
		float needRate = 0;

		for (int i = 0; i < (int)SchoolChild.SizeType.Num; i++)
		{
			if (mSpotFishSizeProbability == null || i >= mSpotFishSizeProbability.Length)
			{
				break;
			}
			needRate += mSpotFishSizeProbability[i];
			if (needRate >= proba)
			{
				return (SchoolChild.SizeType)i;
			}
		}
		return SchoolChild.SizeType.Small;
	}

	private static bool IsAttackFish(FishManager.FishType kind)
	{
		FishSettingParameter param = Singleton<DefineTable>.Instance.FishParame;
		return param != null && param.GetAttackFish(kind);
	}

	// 水平方向に範囲内のランダムなずれ
	public static Vector3 RandomOffset(float area)
	{
		float angle = Utility.Random(-180.0f, 180.0f) * Mathf.Deg2Rad;
		float distance = Utility.Random(0.0f, area);
		return new Vector3(Mathf.Cos(angle) * distance, 0.0f, Mathf.Sin(angle) * distance);
	}
}
