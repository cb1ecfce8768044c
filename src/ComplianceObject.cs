/// <summary>
/// 座標追従
/// </summary>
public class ComplianceObject : ObjectTransfer {

    /// <summary>
    /// 親オブジェクトの対象
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("追従オブジェクト")] private UnityEngine.GameObject m_ComplianceObj;

    /// <summary>
    /// ローカル座標で行うか
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("ローカル座標かどうか")] private bool m_Local;

    /// <summary>
    /// X軸の位置を追従するかどうか
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("X軸追従")] private bool m_PosX;

    /// <summary>
    /// Y軸の位置を追従するかどうか
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("Y軸追従")] private bool m_PosY;

    /// <summary>
    /// Z軸の位置を追従するかどうか
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("Z軸追従")] private bool m_PosZ;

    /// <summary>
    /// X軸の回転を追従するかどうか
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("X軸回転追従")] private bool m_RotX;

    /// <summary>
    /// Y軸の回転を追従するかどうか
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("Y軸回転追従")] private bool m_RotY;

    /// <summary>
    /// Z軸の回転を追従するかどうか
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("Z軸回転追従")] private bool m_RotZ;


    /// <summary>
    /// 地面の判定を入れるかどうかのフラグ
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("地面の判定を入れるかどうかのフラグ")] private bool isGroundActive = false;

    /// <summary>
    /// 地面のレイヤー
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("地面のレイヤー")] private int m_GrandLayer;

    /// <summary>
    /// オブジェクトから地面までの高さ
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("オブジェクトから地面までの高さ")] private float m_GrandHeight;

    /// <summary>
    /// レイの距離
    /// </summary>
    [UnityEngine.SerializeField]
    [UnityEngine.HeaderAttribute("レイの距離")] private float m_RayLength;


    /// <summary>
    /// These public accessors let another script retarget the follow or change which axes follow at
    /// runtime; the ground settings below stay private.
    /// </summary>
    public UnityEngine.GameObject ComplianceObj {
        get {
            return m_ComplianceObj;
        }

        set {
            m_ComplianceObj = value;
        }
    }

    public bool IsLocal {
        get {
            return m_Local;
        }

        set {
            m_Local = value;
        }
    }

    public bool PosX {
        get {
            return m_PosX;
        }

        set {
            m_PosX = value;
        }
    }

    public bool PosY {
        get {
            return m_PosY;
        }

        set {
            m_PosY = value;
        }
    }

    public bool PosZ {
        get {
            return m_PosZ;
        }

        set {
            m_PosZ = value;
        }
    }

    public bool RotX {
        get {
            return m_RotX;
        }

        set {
            m_RotX = value;
        }
    }

    public bool RotY {
        get {
            return m_RotY;
        }

        set {
            m_RotY = value;
        }
    }

    public bool RotZ {
        get {
            return m_RotZ;
        }

        set {
            m_RotZ = value;
        }
    }

    public bool IsGroundActive {
        get {
            return isGroundActive;
        }

        set {
            isGroundActive = value;
        }
    }

    private int GrandLayer {
        get {
            return m_GrandLayer;
        }

        set {
            m_GrandLayer = value;
        }
    }

    private float GrandHeight {
        get {
            return m_GrandHeight;
        }

        set {
            m_GrandHeight = value;
        }
    }

    private float RayLength {
        get {
            return m_RayLength;
        }

        set {
            m_RayLength = value;
        }
    }

	// Use this for initialization
	void Start () {
		
	}

    /// <summary>
    /// Runs on each physics step. It first copies the chosen rotation axes from ComplianceObj, then
    /// the position, in either local or world space. Axes whose flag is off keep this object's own
    /// value, read through the ObjectTransfer members. ComplianceObj must be assigned.
    /// </summary>
    private void FixedUpdate()
    {

        if (m_Local) {
            SetLocalEulerAngles(m_RotX ? m_ComplianceObj.transform.localEulerAngles.x : localEulerAngles_x, m_RotY ? m_ComplianceObj.transform.localEulerAngles.y : localEulerAngles_y, m_RotZ ? m_ComplianceObj.transform.localEulerAngles.z : localEulerAngles_z);

            // Ground snapping takes precedence over m_PosY: when IsGroundActive is set, Y comes
            // from the ray or its fallback whatever m_PosY says.
            float Y = 0;

            if (IsGroundActive) {
                UnityEngine.RaycastHit hit;
                // The ray starts m_GrandHeight above the followed object's world position, even in
                // local mode, and points straight down for m_RayLength units.
                UnityEngine.Vector3 HeightObj = m_ComplianceObj.transform.position;
                HeightObj.y += m_GrandHeight;
                // m_GrandLayer is a single layer index shifted into a mask; layer 8 gives 1 << 8 =
                // 256, so only that layer is hit.
                if (UnityEngine.Physics.Raycast(HeightObj, -UnityEngine.Vector3.up, out hit, m_RayLength, 1 << m_GrandLayer)) {
                    // The world hit point is converted into the parent's space so that it matches
                    // localPosition; with no parent, local and world coincide and the world y is
                    // used directly.
                    Y = transform.parent ? transform.parent.InverseTransformPoint(hit.point).y : hit.point.y;
                } else {
                    // On a miss, the followed object's local y is copied even when m_PosY is off.
                    Y = m_ComplianceObj.transform.localPosition.y;
                }
            } else if (m_PosY) {
                Y = m_ComplianceObj.transform.localPosition.y;
            } else {
                // With neither ground snapping nor Y follow, the current local y is kept.
                Y = localPosition_y;
            }

            // X and Z copy the followed object's localPosition, which is relative to its own
            // parent, so they match in world terms only when both objects share a parent.
            SetLocalPosition(m_PosX ? m_ComplianceObj.transform.localPosition.x : localPosition_x, Y, m_PosZ ? m_ComplianceObj.transform.localPosition.z : localPosition_z);
        } else {

            SetEulerAngles(m_RotX ? m_ComplianceObj.transform.eulerAngles.x : eulerAngles_x, m_RotY ? m_ComplianceObj.transform.eulerAngles.y : eulerAngles_y, m_RotZ ? m_ComplianceObj.transform.eulerAngles.z : eulerAngles_z);

            float Y = 0;

            if (IsGroundActive) {
                UnityEngine.RaycastHit hit;
                UnityEngine.Vector3 HeightObj = m_ComplianceObj.transform.position;
                HeightObj.y += m_GrandHeight;
                if (UnityEngine.Physics.Raycast(HeightObj, -UnityEngine.Vector3.up, out hit, m_RayLength, 1 << m_GrandLayer)) {
                    // World mode uses the hit y unchanged; on a miss it falls back to the followed
                    // object's world y.
                    Y = hit.point.y;
                } else {
                    Y = m_ComplianceObj.transform.position.y;
                }

            } else if (m_PosY) {
                Y = m_ComplianceObj.transform.position.y;
            } else {
                Y = position_y;
            }

            SetPosition(m_PosX ? m_ComplianceObj.transform.position.x : position_x, Y, m_PosZ ? m_ComplianceObj.transform.position.z : position_z);
        }
    }
}
