/*
 * Drives the manual aiming screen. While its GUI is shown, each frame moves an aiming frame from
 * the virtual pad, points the player's spear gun through that frame, turns the first-person camera
 * within set angle limits, and refreshes the ammo icon and count. The shot button starts a
 * coroutine that fires at once and again at intervals while the button is held. Fish code calls
 * SightFish and HitActiveHPBar to colour the frame, set the aiming depth and show a following
 * health bar. SharkDangerRotation turns the camera toward a threat and suspends pad aiming until
 * the turn ends.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// 手動で狙う時のGUI制御クラス
public class ShootingGUI : GUIBase
{
    /// <summary>
    /// Indexes mRotationUpdate: Side limits Y rotation and Up limits X rotation, as set up in
    /// OpenStart.
    /// </summary>
    private enum MoveStatus
    {
        Side,
        Up
    }

    [Header("ショットボタン")]
    [SerializeField]
    private PushSlideButton m_ShotButton;

    [Header("照準フレーム")]
    [SerializeField]
    private Transform m_AlignmentFrame;
    [Header("フレーム画像")]
    [SerializeField]
    private tk2dSprite m_FrameSprite;

    [Header("スピアの数")]
    [SerializeField]
    private Text m_SpearNum;

    [Header("魚の体力関連")]
    [SerializeField]
    private CommonClass.SpriteParentObject m_FishHp;
    [Header("警告画像")]
    [SerializeField]
    private tk2dSprite m_DangerousSprite;
    
    /// <summary>
    /// True from a shot button press until its release. The firing coroutine ends on the first
    /// frame it sees this false.
    /// </summary>
    private bool IsTouch = false;
    private Camera mUnderCamera;
    private Camera mGUICamera;

    /// <summary>
    /// Camera local angles saved on opening. CloseStart restores them after passing the camera's
    /// current yaw to the player body.
    /// </summary>
    private Vector3 mPlayerLocalAngle;

    // 移動系の制限
    private CommonClass.RotationRestrictionUpdate[] mRotationUpdate
        = new CommonClass.RotationRestrictionUpdate[2];

    /// <summary>
    /// Nearest sighted fish distance this frame, or the 10000 sentinel when there is none.
    /// MoveUpdate tests for exactly 10000 to fall back to the spear's reach.
    /// </summary>
    private float mSightLength = 10000f;
    bool isHitSight = false;

    /// <summary>
    /// Set while DangerRotationMove turns the camera. MoveUpdate and new SharkDangerRotation calls
    /// do nothing while it is set.
    /// </summary>
    bool isDangerRotation = false;

    public override void OpenStart()
    {
        base.OpenStart();
        if (Singleton<PlayerManager>.Instance.Player != null)
        {
            this.mPlayerLocalAngle = Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.localEulerAngles;
            // The side limiter uses MaxAngle.x on Y rotation, and the up limiter uses MaxAngle.y
            // on X rotation.
            mRotationUpdate[(int)MoveStatus.Side].Init(Singleton<PlayerManager>.Instance.Player.FpsCameraTransform,Singleton<DefineTable>.Instance.PlayerParame.MaxAngle.x, CommonClass.RotationRestrictionUpdate.RotationStatus.Rotation_Y);
            mRotationUpdate[(int)MoveStatus.Up].Init(Singleton<PlayerManager>.Instance.Player.FpsCameraTransform, Singleton<DefineTable>.Instance.PlayerParame.MaxAngle.y, CommonClass.RotationRestrictionUpdate.RotationStatus.Rotation_X);
            m_FishHp.SetActive(false);
        }
        ChangeSpearSprite();
    }

    public override void CloseStart()
    {
        // On time-up or clear, the controller stays off and the saved angles are not restored.
        if (Singleton<GameManager>.Instance.IsTimeUpFlag || Singleton<InGameGUIManager>.Instance.IsClear)
        {
            return;
        }
        Singleton<PlayerManager>.Instance.Player.ThirdPersonSwimmerController.enabled = true;
        // Keeps the saved local angles but takes the yaw gained while aiming, copies the camera's
        // resulting world rotation onto the player transform, then restores the saved local
        // angles.
        Vector3 Workvector = mPlayerLocalAngle;
        Workvector.y = Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.localEulerAngles.y;
        Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.localEulerAngles = Workvector;
        Singleton<PlayerManager>.Instance.Player.transform.eulerAngles = Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.eulerAngles;
        Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.localEulerAngles = mPlayerLocalAngle;
        isDangerRotation = false;
    }
    
    void Awake()
    {
        for(int i = 0; i < mRotationUpdate.Length; i ++)
        {
            mRotationUpdate[i] = new CommonClass.RotationRestrictionUpdate();
        }
        m_ShotButton.PushEvent += this.PushAttack;
        m_ShotButton.ReleaseEvent += this.PushAttackEnd;
    }

    void Start()
    {
        mUnderCamera = Singleton<StageCameraManager>.Instance.GetUnderFightCamera;
        mGUICamera = Singleton<GameManager>.Instance.GUICamera;
    }

    void Update()
    {
        if(GUI.activeInHierarchy == false)
        {
            return;
        }
        MoveUpdate();
        ChangeSpearNum();
        ChangeSpearSprite();
    }

    private void PushAttack(PushSlideButton source)
    {
        if(IsTouch == false)
        {
            // No shot starts while the replica spear is inactive or an animation change is under
            // way. IsTouch stays false, so a later press can retry.
            if(Singleton<PlayerManager>.Instance.Player.ReplicaSpearBulletActive == false)
            {
                return;
            }
            if (Singleton<PlayerManager>.Instance.Player.IsChangeAnimation)
            {
                return;
            }

            // Only one firing loop may run. The touch is set first, as the loop checks it before
            // its first yield.
            IsTouch = true;
            // The coroutine is started and stopped by name, so the same string can end an earlier
            // loop.
            this.StopCoroutine("PushShot");
            this.StartCoroutine("PushShot");
        }
    }

    private void PushAttackEnd(PushSlideButton source)
    {
        IsTouch = false;
    }

    private void MoveUpdate()
    {
        if(isDangerRotation == true)
        {
            return;
        }
        
        // Pad axes are scaled by half the target resolution. At 1280 by 720, an X axis of 0.5 aims
        // 320 units right of centre.
        Vector2 _workHalf = Utility.guiCamera_Tk2dCamera.TargetResolution / 2.0f;
        Vector3 inputPos = Vector3.zero;
        inputPos.x = Singleton<VirtualPad>.Instance.getAxisX() * _workHalf.x;
        inputPos.y = Singleton<VirtualPad>.Instance.getAxisY() * _workHalf.y;
        // The frame moves only part of the way toward the target each frame, by the
        // ControlCursorMoveRestriction factor. It is then clamped to the half-resolution box.
        m_AlignmentFrame.position = Vector3.Lerp(m_AlignmentFrame.position,inputPos,Singleton<DefineTable>.Instance.PlayerParame.ControlCursorMoveRestriction);

        Vector3 Workvector = m_AlignmentFrame.position;
        Workvector.x = Mathf.Clamp(Workvector.x,-_workHalf.x,_workHalf.x);
        Workvector.y = Mathf.Clamp(Workvector.y, -_workHalf.y, _workHalf.y);
        m_AlignmentFrame.position = Workvector;

        // The frame's GUI viewport point is reused on the underwater camera. Its depth is the
        // nearest sighted fish distance or, with the sentinel, the spear's reach.
        Vector3 viewport = mGUICamera.WorldToViewportPoint(m_AlignmentFrame.position);
        viewport.z = mSightLength != 10000f ? mSightLength : Singleton<PlayerManager>.Instance.GetSpearDistance();
        
        // The gun looks straight at the target and is then slerped halfway back from its old
        // rotation, so it covers half the remaining turn each frame.
        var workQuatanion = Singleton<PlayerManager>.Instance.Player.SpearGun.transform.rotation;
        Singleton<PlayerManager>.Instance.Player.SpearGun.LookAt(mUnderCamera.ViewportToWorldPoint(viewport));
        Singleton<PlayerManager>.Instance.Player.SpearGun.transform.rotation = Quaternion.Slerp(workQuatanion, Singleton<PlayerManager>.Instance.Player.SpearGun.transform.rotation, 0.5f);
        // Axis values within ±RotationRestriction form a dead zone that calls SubTime instead of
        // rotating. Both outer branches pass the same arguments.
        if (Singleton<VirtualPad>.Instance.getAxisX() > Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction)
        {
            mRotationUpdate[(int)MoveStatus.Side].RotationUpdate(Singleton<VirtualPad>.Instance.getAxisX(), Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction, Singleton<DefineTable>.Instance.PlayerParame.RotationSpeed);
        }
        else if(Singleton<VirtualPad>.Instance.getAxisX() < -Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction)
        {
            mRotationUpdate[(int)MoveStatus.Side].RotationUpdate(Singleton<VirtualPad>.Instance.getAxisX(), Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction, Singleton<DefineTable>.Instance.PlayerParame.RotationSpeed);
        }
        else
        {
            mRotationUpdate[(int)MoveStatus.Side].SubTime();
        }

        if (Singleton<VirtualPad>.Instance.getAxisY() > Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction)
        {
            // The Y axis is negated before it reaches the X-rotation limiter, whereas X is passed
            // unchanged.
            mRotationUpdate[(int)MoveStatus.Up].RotationUpdate(-Singleton<VirtualPad>.Instance.getAxisY(), Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction, Singleton<DefineTable>.Instance.PlayerParame.RotationSpeed);
        }
        else if (Singleton<VirtualPad>.Instance.getAxisY() < -Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction)
        {
            mRotationUpdate[(int)MoveStatus.Up].RotationUpdate(-Singleton<VirtualPad>.Instance.getAxisY(), Singleton<DefineTable>.Instance.PlayerParame.RotationRestriction, Singleton<DefineTable>.Instance.PlayerParame.RotationSpeed);
        }
        else
        {
            mRotationUpdate[(int)MoveStatus.Up].SubTime();
        }
        
    }

    void LateUpdate()
    {
        // This runs after every Update, so all SightFish calls in one frame share one isHitSight
        // result and one nearest distance.
        isHitSight = false;
    }

    public bool SightFish(Transform fish)
    {
        // The frame is projected by the GUI camera and the fish by the underwater camera, and the
        // two are compared in screen pixels.
        Vector3 workPlayer = mGUICamera.WorldToScreenPoint(m_AlignmentFrame.position);
        Vector3 workFish = mUnderCamera.WorldToScreenPoint(fish.position);
        bool distanceCheck = false;
        // The box is 85 scaled by resolution, halved, plus 25. At scale 1, the fish must lie
        // within 67.5 pixels on both axes and within the spear's reach.
        if(Mathf.Abs(workPlayer.x - workFish.x) < ((85.0f * Utility.GetResolutionScale().x) / 2.0f) + 25.0f)
        {
            if(Mathf.Abs(workPlayer.y - workFish.y) < ((85.0f * Utility.GetResolutionScale().y) / 2.0f) + 25.0f)
            {
                if((fish.position - mUnderCamera.transform.position).magnitude < Singleton<PlayerManager>.Instance.GetSpearDistance())
                {
                    // The first hit of a frame drops the distance kept from the frames before.
                    if (isHitSight == false) mSightLength = 10000f;
                    distanceCheck = true;
                    isHitSight = true;
                }
            }
        }
        // Once one fish is sighted in a frame, every later call that frame returns true and keeps
        // the frame red, even when its own fish is outside the box.
        if (isHitSight == true)
        {
            m_FrameSprite.color = Color.red;
            // Keeps the nearest sighted fish distance of this frame. A call that finds no hit so far
            // this frame resets it to the 10000 sentinel.
            if(distanceCheck == true)
            mSightLength = (mSightLength > (fish.position - mUnderCamera.transform.position).magnitude) ? (fish.position - mUnderCamera.transform.position).magnitude :mSightLength;
            return true;
        }
        else
        {
            m_FrameSprite.color = Color.white;
            mSightLength = 10000f;
            return false;
        }
    }

    public void HitActiveHPBar(Fish fish)
    {
        // Lifts the fish's underwater viewport point by Shot_FiahHpBarHeight and maps it into GUI
        // world space, keeping the bar's own depth.
        Vector3 workFish = mUnderCamera.WorldToViewportPoint(fish.transform.position);
        workFish.y += Singleton<DefineTable>.Instance.GameParame.Shot_FiahHpBarHeight;
        Vector3 workHpBar = mGUICamera.ViewportToWorldPoint(workFish);
        workHpBar.z = m_FishHp.position.z;
        // sizeRate is 0 at Shot_FiahHpBarMaxSizeDistance. Vector3.Lerp clamps it, so with values 5
        // and 20, a fish 15 away gets a scale halfway toward Shot_MinHpBarSize.
        float sizeRate = ((fish.transform.position - mUnderCamera.transform.position).magnitude - Singleton<DefineTable>.Instance.GameParame.Shot_FiahHpBarMaxSizeDistance) / Singleton<DefineTable>.Instance.GameParame.Shot_FiahHpBarMinSizeDistance;
        // The fill starts at the pre-hit life rate, and HitFiahWait animates it toward the current
        // rate.
        m_FishHp.SpriteTableField[1].SetLocalScaleX(fish.ForwardFishCurrentLifeRate);
        // Stopping the earlier follower lets a new hit take over the bar instead of two coroutines
        // moving it.
        this.StopCoroutine("HitFiahWait");
        m_FishHp.position = workHpBar;
        m_FishHp.localScale = Vector3.Lerp(Vector3.one, Singleton<DefineTable>.Instance.GameParame.Shot_MinHpBarSize, sizeRate);
        m_FishHp.SetActive(true);
        this.StartCoroutine("HitFiahWait",fish);
    }

    public void ChangeSpearSprite()
    {
        // Names carry the up/down state and the equipped lure index as two digits each, so lure
        // index 3 ends in "_icon03". The down name is passed first.
        m_ShotButton.ChangeSprite(
            "button_attack_" + ((int)DefineTable.UpDownStatus.Down).ToString("D2") + "_icon" + ((int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure).ToString("D2"),
            "button_attack_" + ((int)DefineTable.UpDownStatus.Up).ToString("D2") + "_icon" + ((int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure).ToString("D2"));
        ChangeSpearNum();
    }

    public void ChangeSpearNum()
    {
        // Lures flagged infinite show an empty count.
        if(Singleton<DefineTable>.Instance.LureParame.Common_InfiniteLureFlag[(int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure] == false)
        {
            m_SpearNum.text =Singleton<GameManager>.Instance.PlayerData.getLureOwned((int)Singleton<PlayerManager>.Instance.Player.CurrentEquipBassLure).ToString();
        }
        else
        {
            m_SpearNum.text = string.Empty;
        }
    }

    public void DangerousSpriteActive(bool Active)
    {
        if (Active)
        {
            // The sound starts only when the warning goes from hidden to shown, so repeated calls
            // do not restart it. Hiding always stops it.
            if (m_DangerousSprite.gameObject.activeInHierarchy == false)
            {
                Singleton<SoundManager>.Instance.PlaySE("seFishhit");
            }
        }
        else
        {
            Singleton<SoundManager>.Instance.StopSE("seFishhit");
        }
        m_DangerousSprite.gameObject.SetActive(Active);
    }

    public void SharkDangerRotation(Transform fiahObje)
    {
        if(isDangerRotation == true)
        {
            return;
        }
        this.StopCoroutine("DangerRotationMove");
        isDangerRotation = true;
        // Aims from the camera to the fish, then offsets the rotation in Euler angles by
        // SharkDistanceChangePlay.
        Vector3 direction = fiahObje.position - Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.position;
        Quaternion WorkQuaternion = Quaternion.LookRotation(direction.normalized);
        Vector3 centerRota = WorkQuaternion.eulerAngles;
        Vector3 addRota = Singleton<DefineTable>.Instance.CameraParame.SharkDistanceChangePlay();
        centerRota += addRota;
        WorkQuaternion.eulerAngles = centerRota;
        this.StartCoroutine("DangerRotationMove", WorkQuaternion);

    }

    private IEnumerator PushShot()
    {
        Singleton<PlayerManager>.Instance.Player.ShotSpear();
        float time = 0;
        while(true)
        {
            if(IsTouch == false)
            {
                yield break;
            }

            // After the first shot, another fires each time held time passes 2 seconds. The firing
            // frame adds no delta, so the gap runs slightly over two seconds.
            if(time > 2.0f)
            {
                Singleton<PlayerManager>.Instance.Player.ShotSpear();
                time = 0.0f;
            }
            else
            {
                time += Time.deltaTime;
            }
            yield return null;
        }
    }
    
    /// <summary>
    /// Follows the fish for one second, then hides the bar. A null fish hides it at once.
    /// </summary>
    private IEnumerator HitFiahWait(Fish fish)
    {
        float time = 0;
        float animationTime = 0.0f;

        while(time < 1.0f)
        {
            if (fish == null)
            {
                m_FishHp.SetActive(false);
                yield break;
            }
            Vector3 workFish = mUnderCamera.WorldToViewportPoint(fish.transform.position);
            workFish.y += Singleton<DefineTable>.Instance.GameParame.Shot_FiahHpBarHeight;
            Vector3 workHpBar = mGUICamera.ViewportToWorldPoint(workFish);
            float sizeRate = ((fish.transform.position - mUnderCamera.transform.position).magnitude - Singleton<DefineTable>.Instance.GameParame.Shot_FiahHpBarMaxSizeDistance) / Singleton<DefineTable>.Instance.GameParame.Shot_FiahHpBarMinSizeDistance;
            m_FishHp.localScale = Vector3.Lerp(Vector3.one, Singleton<DefineTable>.Instance.GameParame.Shot_MinHpBarSize, sizeRate);
            workHpBar.z = m_FishHp.position.z;
            m_FishHp.position = workHpBar;
            time += Time.deltaTime;
            // Mathf.Lerp clamps animationTime, so with a correction of 2 the fill reaches the
            // current rate after half a second and stays there.
            animationTime += Singleton<DefineTable>.Instance.GameParame.Shot_FiahHpAnimationTimeCorrection * Time.deltaTime;
            m_FishHp.SpriteTableField[1].SetLocalScaleX(Mathf.Lerp(fish.ForwardFishCurrentLifeRate, fish.FishCurrentLifeRate, animationTime));
            yield return null;
        }
        m_FishHp.SetActive(false);
        yield break;
    }

    private IEnumerator DangerRotationMove(Quaternion lookPos)
    {
        float rod = 0;
        // Reads the target's forward vector by setting the camera to the target rotation and
        // restoring it before the first yield.
        var Sub = Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.rotation;
        Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.rotation = lookPos;
        var forward = Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.forward;
        Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.rotation = Sub;
        // Each frame closes a quarter of the remaining angle. The loop stops once the forward
        // vectors' dot reaches 0.99, about 8 degrees apart, and roll is ignored.
        while (rod < 0.99f)
        {
            Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.rotation = Quaternion.Slerp(Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.rotation, lookPos, 0.25f);
            rod = Vector3.Dot(Singleton<PlayerManager>.Instance.Player.FpsCameraTransform.forward,forward);
            yield return null;
        }
        isDangerRotation = false;
        yield break;
    }
}
