using UnityEngine;

/// <summary>
/// Base of the stage cameras. Each camera registers itself with StageCameraManager at Start, and
/// the manager switches them with SetActive and PhaseInit. A camera follows its target from an
/// offset turned by a yaw angle around the target, looks at it, and can shake.
/// </summary>
public abstract class CameraBase : MonoBehaviour
{
	//! 追従対象 (none: the camera keeps its place)
	[SerializeField]
	[Header("追従対象")]
	protected Transform m_Target;

	//! 追従対象からの位置 (before the yaw turn)
	[SerializeField]
	[Header("追従対象からの位置")]
	protected Vector3 m_Offset = new Vector3(0.0f, 2.0f, -5.0f);

	//! 追従の速さ (share of the way covered per second)
	[SerializeField]
	[Header("追従の速さ")]
	protected float m_FollowSpeed = 5.0f;

	//! 揺れの時間
	[SerializeField]
	[Header("揺れの時間")]
	protected float m_SwingTime = 0.5f;

	//! 揺れの幅
	[SerializeField]
	[Header("揺れの幅")]
	protected float m_SwingWidth = 0.2f;

	//! 揺れの速さ (swings per second)
	[SerializeField]
	[Header("揺れの速さ")]
	protected float m_SwingFrequency = 12.0f;

	private Camera mCamera;

	//! 追従対象の周りの回転 (yaw in degrees)
	protected float mRotation;

	//! 残りの揺れ時間
	private float mSwingTimer;

	//! 今かかっている揺れ
	private Vector3 mSwingOffset = Vector3.zero;

	/// <summary>
	/// True for the cameras that look from under the water surface; StageCameraManager swaps the
	/// fish materials and the front water when this changes.
	/// </summary>
	public virtual bool IsUnderWaterCamera
	{
		get { return false; }
	}

	/// <summary>
	/// The Camera on this object, found on first use.
	/// </summary>
	protected Camera CameraComponent
	{
		get
		{
			if (mCamera == null)
			{
				mCamera = GetComponent<Camera>();
			}
			return mCamera;
		}
	}

	/// <summary>
	/// Hands this camera to the manager's Register method of its kind.
	/// </summary>
	protected abstract void Register(StageCameraManager manager);

	protected virtual void Start()
	{
		// Start runs after every Awake of the scene, so the manager is the scene's own one.
		Register(Singleton<StageCameraManager>.Instance);
	}

	protected virtual void LateUpdate()
	{
		// Last frame's shake is taken off before following, so it never adds up.
		Vector3 position = transform.position - mSwingOffset;

		if (m_Target && IsFollowing)
		{
			position = Vector3.Lerp(position, GetFollowPosition(), Mathf.Clamp01(m_FollowSpeed * Time.deltaTime));
		}

		mSwingOffset = GetSwingOffset();
		mSwingTimer = Mathf.Max(mSwingTimer - Time.deltaTime, 0.0f);

		transform.position = position + mSwingOffset;
		if (IsLooking)
		{
			LookTarget();
		}
	}

	/// <summary>
	/// Whether the camera moves after its target each frame.
	/// </summary>
	protected virtual bool IsFollowing
	{
		get { return true; }
	}

	/// <summary>
	/// Whether the camera turns to its target each frame.
	/// </summary>
	protected virtual bool IsLooking
	{
		get { return true; }
	}

	/// <summary>
	/// Where the camera wants to be: the target's position plus the offset turned by the yaw.
	/// </summary>
	protected virtual Vector3 GetFollowPosition()
	{
		return m_Target.position + Quaternion.Euler(0.0f, mRotation, 0.0f) * GetOffset();
	}

	/// <summary>
	/// The offset from the target; cameras that move between two offsets override it.
	/// </summary>
	protected virtual Vector3 GetOffset()
	{
		return m_Offset;
	}

	private void LookTarget()
	{
		if (m_Target)
		{
			transform.LookAt(m_Target.position);
		}
	}

	/// <summary>
	/// Up and down shake in the camera's own space that fades out over the swing time.
	/// </summary>
	private Vector3 GetSwingOffset()
	{
		if (mSwingTimer <= 0.0f || m_SwingTime <= 0.0f)
		{
			return Vector3.zero;
		}
		float elapsed = m_SwingTime - mSwingTimer;
		float width = m_SwingWidth * (mSwingTimer / m_SwingTime);
		return transform.TransformDirection(new Vector3(0.0f, Mathf.Sin(elapsed * m_SwingFrequency * 2.0f * Mathf.PI) * width, 0.0f));
	}

	/// <summary>
	/// Turns the camera object and its Camera on or off.
	/// </summary>
	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
		if (CameraComponent)
		{
			CameraComponent.enabled = active;
		}
	}

	/// <summary>
	/// Restarts the camera's phase; called on every camera switch. The base stops the shake.
	/// </summary>
	public virtual void PhaseInit()
	{
		transform.position = transform.position - mSwingOffset;
		mSwingOffset = Vector3.zero;
		mSwingTimer = 0.0f;
	}

	/// <summary>
	/// Puts the camera at once where following would bring it, and turns it to the target.
	/// </summary>
	public virtual void UpdateImmediately()
	{
		if (m_Target)
		{
			transform.position = GetFollowPosition() + mSwingOffset;
		}
		LookTarget();
	}

	/// <summary>
	/// Starts a shake of the swing time.
	/// </summary>
	public void cameraSwing()
	{
		mSwingTimer = m_SwingTime;
	}

	/// <summary>
	/// Sets the yaw around the target, in degrees, and places the camera there at once. Without a
	/// target the camera itself is turned to that yaw.
	/// </summary>
	public void ResetRotation(float rotation)
	{
		mRotation = rotation;
		if (!m_Target)
		{
			Vector3 angles = transform.eulerAngles;
			transform.eulerAngles = new Vector3(angles.x, rotation, angles.z);
		}
		UpdateImmediately();
	}
}
