using UnityEngine;

/// <summary>
/// One fish of a school.
/// </summary>
public class SchoolChild : MonoBehaviour
{
	/// <summary>
	/// Size class, in the order of the settings headers (0:Monster 1:Big 2:Middle 3:Small).
	/// </summary>
	public enum SizeType
	{
		Monster,
		Big,
		Middle,
		Small,
		Num,
		Normal,
	}

	[SerializeField, Header("泳ぐ速さ(設定データが無い時)")]
	private float m_Speed = 1.0f;

	[SerializeField, Header("到着とみなす距離")]
	private float m_ArriveDistance = 0.3f;

	[SerializeField, Header("一つの目的地を目指す時間(秒)")]
	private float m_StuckTime = 10.0f;

	[SerializeField, Header("目的地の上下の幅(範囲に対する割合)")]
	private float m_DepthRate = 0.2f;

	//群れ
	[System.NonSerialized]
	public SchoolController _spawner;

	private int mFishNumber;
	private float mStuckCounter = -1.0f;
	private Vector3 mBasePos = Vector3.zero;

	private Vector3 mWaypoint;
	private bool mIsWaypoint = false;
	private float mMoveSpeed;
	private Fish mFish;

	/// <summary>
	/// Index of the fish in its school's lists.
	/// </summary>
	public int FishNumber
	{
		get { return mFishNumber; }
		set { mFishNumber = value; }
	}

	/// <summary>
	/// Seconds left to reach the current waypoint; when it runs out the fish gives up and picks
	/// another one. A large value keeps the fish on its first waypoint.
	/// </summary>
	public float StuckCounter
	{
		get { return mStuckCounter; }
		set { mStuckCounter = value; }
	}

	/// <summary>
	/// Centre of the fish's waypoints. Zero means the school's own position.
	/// </summary>
	public Vector3 basePos
	{
		get { return mBasePos; }
		set { mBasePos = value; }
	}

	/// <summary>
	/// Sets the size class of the fish, which gives it its length, weight and life
	/// (Fish.SetSizeType; Normal is read as Middle).
	/// </summary>
	public void setSizeType(SizeType size)
	{
		Fish fish = GetFish();
		if (fish)
		{
			fish.SetSizeType(size);
		}
	}

	/// <summary>
	/// Picks a new random waypoint around the base within the school's area.
	/// </summary>
	public void SetRandomWaypointMulti()
	{
		float area = _spawner ? _spawner.BaseArea : 0.0f;
		mWaypoint = GetCenter() + SchoolController.RandomOffset(area) + new Vector3(0.0f, Utility.Random(-area, area) * m_DepthRate, 0.0f);
		mIsWaypoint = true;
		mStuckCounter = m_StuckTime;
		mMoveSpeed = GetMoveSpeed(false);
	}

	/// <summary>
	/// Heads away from the player (or straight on when there is none) at the escape speed.
	/// </summary>
	public void SetEscapeWaypoint()
	{
		Vector3 away = transform.forward;
		if (Singleton<PlayerManager>.IsAlive && Singleton<PlayerManager>.Instance.Player)
		{
			away = transform.position - Singleton<PlayerManager>.Instance.Player.transform.position;
			away.y = 0.0f;
		}
		if (away.magnitude <= 0.0f)
		{
			away = Vector3.forward;
		}

		float area = _spawner ? _spawner.BaseArea : 0.0f;
		mWaypoint = transform.position + away.normalized * Mathf.Max(area, 1.0f);
		mIsWaypoint = true;
		mStuckCounter = m_StuckTime;
		mMoveSpeed = GetMoveSpeed(true);
	}

	void Start()
	{
		if (!mIsWaypoint)
		{
			// The first waypoint keeps a counter set from outside (for example 1000).
			float counter = mStuckCounter;
			SetRandomWaypointMulti();
			if (counter > 0.0f)
			{
				mStuckCounter = counter;
			}
		}
	}

	void Update()
	{
		Fish fish = GetFish();
		if (fish && !fish.IsSwimming)
		{
			return;
		}

		Vector3 toWaypoint = mWaypoint - transform.position;
		mStuckCounter -= Time.deltaTime;
		if (toWaypoint.magnitude <= m_ArriveDistance || mStuckCounter <= 0.0f)
		{
			if (fish && fish.FishPhase == Fish.Phase.Escape)
			{
				SetEscapeWaypoint();
			}
			else
			{
				SetRandomWaypointMulti();
			}
			toWaypoint = mWaypoint - transform.position;
		}
		if (toWaypoint.magnitude <= 0.0f)
		{
			return;
		}

		Vector3 dir = toWaypoint.normalized;
		float speed = mMoveSpeed;

		// 障害物の回避
		if (_spawner && _spawner._avoidance)
		{
			RaycastHit hit;
			if (Physics.Raycast(transform.position, dir, out hit, _spawner._avoidDistance, _spawner._avoidanceMask.value))
			{
				dir = RotateY(dir, _spawner._avoidAngle);
				if (_spawner._avoidSpeed > 0.0f)
				{
					speed = _spawner._avoidSpeed;
				}
				if (hit.distance < _spawner._stopDistance)
				{
					speed *= _spawner._stopSpeedMultiplier;
				}
			}
		}

		float step = Mathf.Min(speed * Time.deltaTime, toWaypoint.magnitude);
		transform.position += dir * step;
		transform.rotation = Quaternion.LookRotation(dir);
	}

	private Fish GetFish()
	{
		if (!mFish)
		{
			mFish = GetComponent<Fish>();
		}
		return mFish;
	}

	private Vector3 GetCenter()
	{
		if (mBasePos.magnitude <= 0.0f && _spawner)
		{
			return _spawner.transform.position;
		}
		return mBasePos;
	}

	private float GetMoveSpeed(bool isEscape)
	{
		float speed = 0.0f;
		Fish fish = GetFish();
		FishSettingParameter param = Singleton<DefineTable>.Instance.FishParame;
		if (fish && param != null)
		{
			speed = Utility.Random(param.GetSharkMoveParameter_Min(fish.getFishType(), isEscape), param.GetSharkMoveParameter_Max(fish.getFishType(), isEscape));
		}
		if (speed <= 0.0f)
		{
			speed = isEscape ? m_Speed * 2.0f : m_Speed;
		}
		return speed;
	}

	// 上下軸まわりに回す
	private static Vector3 RotateY(Vector3 v, float degree)
	{
		float rad = -degree * Mathf.Deg2Rad;
		float cos = Mathf.Cos(rad);
		float sin = Mathf.Sin(rad);
		return new Vector3(v.x * cos - v.z * sin, v.y, v.x * sin + v.z * cos);
	}
}
