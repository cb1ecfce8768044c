/*
 * Keeps a registry of stage cameras, an array indexed by CameraType whose slots the Register
 * methods each fill once, and switches which camera is shown. ChangeCamera activates only the
 * requested camera and calls PhaseInit on every slot. When the switch crosses between underwater
 * and surface cameras, it toggles the front water and the fish materials. It then reapplies fog,
 * background and ambient colours looked up by course, weather, time and camera type. Update
 * repeats that colour lookup every frame, but only in debug mode, and several serialized cameras
 * outside the registry are reached through their own accessors.
 */
using UnityEngine;

//==================================================================
/*!
    @class  StageCameraManager
    @brief  カメラを管理する。
    @since  2013/02/01
 */
//==================================================================
public class StageCameraManager : Singleton<StageCameraManager> {

    //! カメラマネージャーのTransform
    public Transform m_StageCameraManager;

    /// <summary>
    /// Serialized GameObject read back by the UnderwaterFightCamera property, which returns null
    /// unless it is assigned and its own active flag is set. It is separate from the registry slot
    /// of the same type.
    /// </summary>
    public GameObject m_UnderwaterFightCamera = null;
    public enum CameraType
    {
        PlayerCamera,     //!< プレイヤーのカメラ
		FishHitCamera,	  //!< 魚の強襲カメラ
        FightCamera,      //!< ファイトカメラ
        BoatCamera,       //!< ボートカメラ
        AnotherWindowCamera,      //!< 別窓カメラ
        CastingCamera,    //!< キャスティング時のカメラ
        CastingMoveCamera,//!< キャスティングの移動の際に使用するカメラ
        UnderwaterFightCamera,      //!< 魚との水中ファイトで使うカメラ
        AquaticCamera,              //!< 回遊魚との水中ファイトで使うカメラ
        CastPointCamera,            //!< ポイント選択カメラ
        FightPlayerCamera,          //!< ファイト用プレイヤーカメラ
        FishJumpCamera,             //!< 魚の躍動を撮るカメラ
        LandingCamera,              //!< 着水時のカメラ
        FishViewCamera,             //!< 標本を見るようのカメラ
        DiverCamera,                //!< 潜水時のカメラ
        /// <summary>
        /// Count of the camera types, not a camera: it sizes mCamera and bounds the ChangeCamera
        /// loop, so new types must go above it. Each type's int value is also the key passed to the
        /// colour table through getCameraType(), so reordering changes which table entries apply.
        /// </summary>
        Num,
    }

    //! 各カメラ
    [SerializeField] private Camera m_GUICamera;
    /// <summary>
    /// Used by getCastPointCamera and GetFishRangeBoxPos. It is not the registry's CastPointCamera
    /// slot, which only RegisterCastPointCamera fills, so the two may refer to different objects.
    /// </summary>
    [SerializeField] private CastPointCamera m_CastPointCamera;

    /// <summary>
    /// Driven directly by SetRewardsUnderwaterFightCameraMode and InitMoveTime, apart from the
    /// registry; neither of those methods checks it for null.
    /// </summary>
    [SerializeField] private UnderwaterFightCamera mRewardsUnderwaterFightCamera;

    //! カメラの状態
    private CameraType mCameraType = CameraType.PlayerCamera;

    [SerializeField] private FogOnCamera mUnderFightCameraFog;     //!< 水中ファイトカメラの霧
    [SerializeField] private FogOnCamera mCastPointCameraFog;      //!< キャストカメラの霧
    [SerializeField] private Camera mCastPointCamera;              //!< キャスティングカメラ
    [SerializeField] private Camera mUnderFightCamera;              //!< 水中ファイトカメラ
    [SerializeField] private Light mLightFishUnderWater;           //!< 水中にいる時の魚の明るさ
    /// <summary>
    /// Every fog recoloured by Update and ChangeCamera. Each element must sit on an object that
    /// also has a Camera, because its backgroundColor is set through GetComponent.
    /// </summary>
    [SerializeField] private FogOnCamera[] mCameraFog;             //!< カメラに掛かっている霧

    /// <summary>
    /// Registry indexed by (int)CameraType, with one slot per type below Num. Slots start null and
    /// are filled once by the Register methods; isCompletePreparation reports whether any is still
    /// null.
    /// </summary>
    private CameraBase[] mCamera = new CameraBase[(int)CameraType.Num];
    /// <summary>
    /// Underwater state last applied to FrontWater and the fish materials. It starts false, so a
    /// first ChangeCamera to a camera reporting IsUnderWaterCamera does the underwater switch,
    /// while a first switch to a surface camera leaves water and materials untouched.
    /// </summary>
    private bool mIsUnderWaterCamera = false;
    private bool mIsFullScreen = false;

    //========================================
    /*!
     *  @brief  初期化関数
     */
    //========================================
    void Start()
    {
    }

    //========================================
    /*!
     *  @brief  更新処理
     */
    //========================================
    void Update()
    {
        // デバックモードでないならば抜ける
        if (Singleton<DebugManager>.Instance.DebugParams.IsDebugMode == false)
        {
            return;
        }

        // Debug-only live refresh: repeats the colour part of ChangeCamera every frame for the
        // current camera type, so changed table values take effect without a camera switch. The
        // three keys are read fresh each frame.
        int course = (int)Singleton<GameManager>.Instance.getCourseType();
        int weather = (int)Singleton<GameManager>.Instance.getWeather();
        int time = Singleton<GameManager>.Instance.GetEndTimeParameter();

        // Each fog gets its start, end, fog colour and background colour from the same key:
        // course, weather, time and the current camera type's int value.
        for (int i = 0; i < mCameraFog.Length; ++i)
        {
            mCameraFog[i].SetFogStartDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogStart(course, weather, time, getCameraType()));
            mCameraFog[i].SetFogEndDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogEnd(course, weather, time, getCameraType()));
            mCameraFog[i].SetFogColor(Singleton<DefineTable>.Instance.MapColorParame.CameraFogOnColor(course, weather, time, getCameraType()));
            mCameraFog[i].GetComponent<Camera>().backgroundColor
                = Singleton<DefineTable>.Instance.MapColorParame.CameraFogColor(course, weather, time, getCameraType());
        }

        // Default ambient sky colour for the current key; the two checks below may overwrite it
        // with the jump colour.
        RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishFightAmbientFog(course, weather, time, getCameraType());

        // While the landing camera is active, the fish view camera is switched on beside it and
        // the jump ambient colour wins. If the jump camera is active too, both branches set the
        // same jump value.
        if (mCamera[(int)CameraType.LandingCamera].isActiveAndEnabled == true)
        {
            mCamera[(int)CameraType.FishViewCamera].SetActive(true);
            RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, time, getCameraType());
        }

        if (mCamera[(int)CameraType.FishJumpCamera].isActiveAndEnabled == true)
        {
            RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, time, getCameraType());
        }
    }

    //========================================
    /*!
     *  @brief  準備が完了しているか
     *  @retval true  準備OK
     *  @retval false 準備未完了
     */
    //========================================
    public bool isCompletePreparation()
    {
        // Starts true and turns false for any empty slot. The loop has no early exit, so a single
        // null anywhere gives false; true means every type below Num is registered.
        bool result = true;

        foreach(CameraBase camera in mCamera)
        {

            if( camera == null )
            {
                result = false;
            }
        }

        return result;
    }

    //========================================
    /*!
     *  @brief      カメラのタイプを変える
     *  @param[in]  cameraType 変更したいカメラのタイプ
     */
    //========================================
    public void ChangeCamera(CameraType cameraType)
    {
        // Stored first because getCameraType, which the fog lookups below use, reads this field.
        mCameraType = cameraType;

        // プレイヤーカメラを無効に
        // (現在のカメラ)
        mCamera[(int)CameraType.PlayerCamera].SetActive(false);

        // Turns off every slot except the requested one and calls PhaseInit on all of them,
        // including the one being shown. Every slot is indexed without a null check, so all types
        // should be registered first (see isCompletePreparation).
        for (int j = 0; j < (int)CameraType.Num; ++j)
        {

            if ((int)cameraType == j)
            {
                mCamera[j].SetActive(true);
            }
            else
            {
                mCamera[j].SetActive(false);
            }

            mCamera[j].PhaseInit();
        }

        // The water and material switch runs only when the underwater state changes. Example: the
        // flag is false and the new camera reports true, so FrontWater is hidden and fish get the
        // underwater material. A later switch to another camera reporting true skips this block,
        // and a switch back to one reporting false shows FrontWater and restores the aquatic
        // material.
        if (mIsUnderWaterCamera != mCamera[(int)mCameraType].IsUnderWaterCamera)
        {
            if (mCamera[(int)mCameraType].IsUnderWaterCamera)
            {

                // A stage may have no FrontWater; the Unity object test then skips the toggle,
                // while the fish material still changes.
                if (Singleton<StageFlow>.Instance.FrontWater)
                {
                    Singleton<StageFlow>.Instance.FrontWater.gameObject.SetActive(false);
                }

                Singleton<FishManager>.Instance.ChangeFishUnderWaterMaterial();
            }
            else
            {
                if (Singleton<StageFlow>.Instance.FrontWater)
                {
                    Singleton<StageFlow>.Instance.FrontWater.gameObject.SetActive(true);
                }
                Singleton<FishManager>.Instance.ChangeFishAquaticMaterial();
            }
            // Cached after the switch so the next call compares against the state now in effect.
            mIsUnderWaterCamera = mCamera[(int)mCameraType].IsUnderWaterCamera;
        }

        // ボートカメラが有効ならば別窓カメラも有効にしておく
        if (mCamera[(int)CameraType.BoatCamera].isActiveAndEnabled == true)
        {
            // Must follow the loop, which has just turned the window camera off along with every
            // other slot that was not requested.
            mCamera[(int)CameraType.AnotherWindowCamera].SetActive(true);
        }

        // Colour key read after the switch, so the fog and ambient values below match the new
        // camera type.
        int course = (int)Singleton<GameManager>.Instance.getCourseType();
        int weather = (int)Singleton<GameManager>.Instance.getWeather();
        int time   = Singleton<GameManager>.Instance.GetEndTimeParameter();

        // Same fog, background and ambient steps as Update, run here once per switch regardless of
        // debug mode.
        for (int i = 0; i < mCameraFog.Length; ++i)
        {
            mCameraFog[i].SetFogStartDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogStart(course, weather, time, getCameraType()));
            mCameraFog[i].SetFogEndDistance(Singleton<DefineTable>.Instance.MapColorParame.CameraFogEnd(course, weather, time, getCameraType()));
            mCameraFog[i].SetFogColor(Singleton<DefineTable>.Instance.MapColorParame.CameraFogOnColor(course, weather, time, getCameraType()));
            mCameraFog[i].GetComponent<Camera>().backgroundColor
                = Singleton<DefineTable>.Instance.MapColorParame.CameraFogColor(course, weather, time, getCameraType());
        }

        RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishFightAmbientFog(course, weather, time, getCameraType());

        // Landing and jump cameras override the ambient colour as in Update. The landing case also
        // turns the fish view camera back on after the loop turned it off.
        if (mCamera[(int)CameraType.LandingCamera].isActiveAndEnabled == true)
        {
            mCamera[(int)CameraType.FishViewCamera].SetActive(true);
            RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, time, getCameraType());
        }

        if (mCamera[(int)CameraType.FishJumpCamera].isActiveAndEnabled == true)
        {
            RenderSettings.ambientSkyColor = Singleton<DefineTable>.Instance.MapColorParame.FishJumpAmbientFog(course, weather, time, getCameraType());
        }

        // Material refresh and fish scale come last, once the underwater state and colours are
        // settled; the scale is chosen from the requested type.
        Singleton<UnderWaterMaterialManager>.Instance.MaterialUpdate();

        Singleton<FishManager>.Instance.ChangeFishScale(cameraType);
    }

    //========================================
    /*!
     *  @brief    現在のカメラを取得
     *  @retval   現在のカメラ
     */
    //========================================
    public CameraBase getCurrentCamera()
    {
        // Returns the registry slot of the current type, which is null if that type was never
        // registered. Before any ChangeCamera, this is the PlayerCamera slot.
        return mCamera[(int)mCameraType];
    }

    //========================================
    /*!
     *  @brief    カメラのタイプを取得
     *  @retval   カメラのタイプ
     */
    //========================================
    public int getCameraType()
    {
        // Int form of the current type, the key the colour table methods take.
        return (int)mCameraType;
    }

    //========================================
    /*!
     *  @brief    カメラのタイプを取得
     *  @retval   カメラのタイプ
     */
    //========================================
    public CameraType getCameraType_Type()
    {
        return mCameraType;
    }

    //========================================
    /*!
     *  @brief    キャスティング用のカメラを取得
     *  @retval   キャスティング用のカメラ
     */
    //========================================
    public CastPointCamera getCastPointCamera()
    {
        // Returns the serialized field, not the registry slot of the same type.
        return m_CastPointCamera;
    }

    //========================================
    /*!
     * @brief   GUIカメラを取得。
     * @retval  cameraGUIのカメラクラス実体
     */
    //========================================
    public Camera getGUICamera()
    {
        return m_GUICamera;
    }

    //========================================
    /*!
     *  @brief      カメラの位置、向き、FOV、アスペクト比を即座に更新
     *  @param[in]  cameraType  更新したいカメラのタイプ。
     */
    //========================================
    public void UpdateImmediately(CameraType cameraType)
    {
        // Forwards to the slot without a null check, so the type must already be registered.
        mCamera[(int)cameraType].UpdateImmediately();
    }

    //========================================
    /*!
     * @brief  カメラがアクティブかどうか
     * @param[in] cameraType 判定したいカメラのタイプ。
     * @retval true  アクティブ
     * @retval false アクティブではない
     */
    //========================================
    public bool IsCameraActive(CameraType cameraType)
    {
        if (mCamera[(int)cameraType] == null)
        {
            return false;
        }
        // Returns false instead of throwing for an unregistered type. activeSelf is the object's
        // own flag, so a camera under an inactive parent still counts as active here.
        return mCamera[(int)cameraType].gameObject.activeSelf;
    }

    //========================================
    /*!
     *  @brief カメラを取得
     *  @param[in] cameraType カメラタイプ。
     *  @retval CameraBase  取得したいカメラ
     *  @retval null        取得したかったカメラが未登録
     */
    //========================================
    public CameraBase GetCameraBase(CameraType cameraType)
    {
        if (mCamera[(int)cameraType] == null)
        {
            return null;
        }
        // Same as indexing the registry directly; an unregistered type gives null.
        return mCamera[(int)cameraType];
    }

    //========================================
    /*!
     *  @brief  プレイヤーのカメラのコルーチンを変更する
     *  @param[in] state プレイヤーのカメラの状態
     */
    //========================================
    public void ChangePlayerCameraState(PlayerCamera.StateType state)
    {
        // Ignored while no PlayerCamera is registered. The cast below holds because only
        // RegisterPlayerCamera fills this slot, and it takes a PlayerCamera.
        if (mCamera[(int)CameraType.PlayerCamera] == null)
        {
            return;
        }

        ((PlayerCamera)mCamera[(int)CameraType.PlayerCamera]).State = state;
    }

    //========================================
    /*!
     *  @brief  カメラの揺れを発生させる。
     *  @param[in]  cameraType 揺らせたいカメラのタイプ。
     */
    //========================================
    public void cameraSwing(CameraType cameraType)
    {
        // An unregistered type is ignored instead of throwing.
        if (mCamera[(int)cameraType] == null)
        {
            return;
        }

        mCamera[(int)cameraType].cameraSwing();
    }

    //========================================
    /*!
     *  @brief      PlayerCameraの登録
     *  @param[in]	playerCamera 登録するPlayerCamera
     */
    //========================================
    public void RegisterPlayerCamera(PlayerCamera playerCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.PlayerCamera] != null)
            return;

        // nullの場合も抜ける。
        if (playerCamera == null)
            return;

        // First registration wins: a second call or a null argument leaves the slot as it is. The
        // player, fish hit and fight cameras are switched off on registration; the other Register
        // methods leave their camera's active state alone.
        mCamera[(int)CameraType.PlayerCamera] = playerCamera;
        // Stays hidden until ChangeCamera selects it.
        mCamera[(int)CameraType.PlayerCamera].gameObject.SetActive(false);
    }

    //========================================
    /*!
     *  @brief      FishHitCameraの登録
     *  @param[in]	fishHitCamera 登録するFishHitCamera
     */
    //========================================
    public void RegisterFishHitCamera(FishHitCamera fishHitCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.FishHitCamera] != null)
            return;

        // nullの場合も抜ける。
        if (fishHitCamera == null)
            return;

        // Same register-once rule as RegisterPlayerCamera, and likewise hidden on registration.
        mCamera[(int)CameraType.FishHitCamera] = fishHitCamera;
        mCamera[(int)CameraType.FishHitCamera].gameObject.SetActive(false);
    }

    //========================================
    /*!
     *  @brief      FightCameraの登録
     *  @param[in]	fightCamera 登録するFightCamera
     */
    //========================================
    public void RegisterFightCamera(FightCamera fightCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.FightCamera] != null)
            return;

        // nullの場合も抜ける。
        if (fightCamera == null)
            return;

        // Hidden on registration, like the player and fish hit cameras.
        mCamera[(int)CameraType.FightCamera] = fightCamera;
        mCamera[(int)CameraType.FightCamera].gameObject.SetActive(false);
    }

    //========================================
    /*!
     *  @brief      boatCameraの登録
     *  @param[in]	boatCamera 登録するboatCamera
     */
    //========================================
    public void RegisterBoatCamera(BoatCamera boatCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.BoatCamera] != null)
            return;

        // nullの場合も抜ける。
        if (boatCamera == null)
            return;

        // Stored without changing its active state, so the scene's state for it stays until the
        // next ChangeCamera.
        mCamera[(int)CameraType.BoatCamera] = boatCamera;
    }

    //========================================
    /*!
     *  @brief      anotherWindowCameraの登録
     *  @param[in]	anotherWindowCamera 登録するanotherWindowCamera
     */
    //========================================
    public void RegisterAnotherWindowCamera(AnotherWindowCamera anotherWindowCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.AnotherWindowCamera] != null)
            return;

        // nullの場合も抜ける。
        if (anotherWindowCamera == null)
            return;

        mCamera[(int)CameraType.AnotherWindowCamera] = anotherWindowCamera;
    }

    //========================================
    /*!
     *  @brief      CastingCameraの登録
     *  @param[in]	castingCamera 登録するCastingCamera
     */
    //========================================
    public void RegisterCastingCamera(CastingCamera castingCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.CastingCamera] != null)
            return;

        // nullの場合も抜ける。
        if (castingCamera == null)
            return;

        mCamera[(int)CameraType.CastingCamera] = castingCamera;
    }

    //========================================
    /*!
     *  @brief      CastingMoveCameraの登録
     *  @param[in]	castingMoveCamera 登録するCastingMoveCamera
     */
    //========================================
    public void RegisterCastingMoveCamera(CastingMoveCamera castingMoveCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.CastingMoveCamera] != null)
            return;

        // nullの場合も抜ける。
        if (castingMoveCamera == null)
            return;

        // Register-once, with the camera's active state left as it is.
        mCamera[(int)CameraType.CastingMoveCamera] = castingMoveCamera;
    }

    //========================================
    /*!
     *  @brief      DiverCameraの登録
     *  @param[in]	diverCamera 登録するDiverCamera
     */
    //========================================
    public void RegisterDiverCamera(DiverCamera diverCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.DiverCamera] != null)
            return;

        // nullの場合も抜ける。
        if (diverCamera == null)
            return;

        mCamera[(int)CameraType.DiverCamera] = diverCamera;
    }

    //========================================
    /*!
     *  @brief      UnderwaterFightCameraの登録
     *  @param[in]	underwaterFightCamera 登録するUnderwaterFightCamera
     */
    //========================================
    public void RegisterUnderwaterFightCamera(UnderwaterFightCamera underwaterFightCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.UnderwaterFightCamera] != null)
            return;

        // nullの場合も抜ける。
        if (underwaterFightCamera == null)
            return;

        mCamera[(int)CameraType.UnderwaterFightCamera] = underwaterFightCamera;
    }

    //========================================
    /*!
     *  @brief      castPointCameraの登録
     *  @param[in]	castPointCamera 登録するcastPointCamera
     */
    //========================================
    public void RegisterCastPointCamera(CastPointCamera castPointCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.CastPointCamera] != null)
            return;

        // nullの場合も抜ける。
        if (castPointCamera == null)
            return;

        // Fills the registry slot only; the serialized m_CastPointCamera used by
        // getCastPointCamera is not touched.
        mCamera[(int)CameraType.CastPointCamera] = castPointCamera;
    }

    //========================================
    /*!
     *  @brief      FightPlayerCameraの登録
     *  @param[in]  fightPlayerCamera 登録するfightPlayerCamera
     */
    //========================================
    public void RegisterFightPlayerCamera(FightPlayerCamera fightPlayerCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.FightPlayerCamera] != null)
            return;

        // nullの場合も抜ける。
        if (fightPlayerCamera == null)
            return;

        mCamera[(int)CameraType.FightPlayerCamera] = fightPlayerCamera;
    }

    //========================================
    /*!
     *  @brief      AquaticCameraの登録
     *  @param[in]  aquaticCamera 登録するAquaticCamera
     */
    //========================================
    public void RegisterAquaticCamera(AquaticCamera aquaticCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.AquaticCamera] != null)
            return;

        // nullの場合も抜ける。
        if (aquaticCamera == null)
            return;

        mCamera[(int)CameraType.AquaticCamera] = aquaticCamera;
    }

    //========================================
    /*!
     *  @brief      FishJumpCameraの登録
     *  @param[in]	FishJumpCamera 登録するFishJumpCamera
     */
    //========================================
    public void RegisterFishJumpCamera(FishJumpCamera fishJumpCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.FishJumpCamera] != null)
            return;

        // nullの場合も抜ける。
        if (fishJumpCamera == null)
            return;

        // This slot also backs GetFishJumpCamera, GetFishJumpCamera_CameraBase and the jump
        // ambient override.
        mCamera[(int)CameraType.FishJumpCamera] = fishJumpCamera;
    }

    //========================================
    /*!
     *  @brief      LandingCameraの登録
     *  @param[in]	landingCamera 登録するLandingCamera
     */
    //========================================
    public void RegisterLandingCamera(LandingCamera landingCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.LandingCamera] != null)
            return;

        // nullの場合も抜ける。
        if (landingCamera == null)
            return;

        // Read by the landing check in Update and ChangeCamera, which switches on the fish view
        // camera while this one is active.
        mCamera[(int)CameraType.LandingCamera] = landingCamera;
    }

    //========================================
    /*!
     *  @brief      FishViewCameraの登録
     *  @param[in]	fishViewCamera 登録するFishViewCamera
     */
    //========================================
    public void RegisterFishViewCamera(FishViewCamera fishViewCamera)
    {
        // すでに登録されていたら抜ける。
        if (mCamera[(int)CameraType.FishViewCamera] != null)
            return;

        // nullの場合も抜ける。
        if (fishViewCamera == null)
            return;

        // ChangeCamera and Update switch this camera on whenever the landing camera is active,
        // even if it was not requested.
        mCamera[(int)CameraType.FishViewCamera] = fishViewCamera;
    }

    //========================================
    /*!
     *  @brief      キャスティングカメラが有効かどうか
     *  @retval     true 有効　false 無効
     */
    //========================================
    public bool getCastingCameraAcitive()
    {
        // Expects the casting camera to be registered, since the slot is read without a null
        // check. activeSelf ignores the parent's state.
        return (mCamera[(int)CameraType.CastingCamera].gameObject.activeSelf);
    }

    //========================================
    /*!
     *  @brief      カメラの親を取得
     *  @retval     カメラの親トランスフォーム
     */
    //========================================
    public Transform getStageCameraManagerTransform()
    {
        return m_StageCameraManager;
    }

    //========================================
    /*!
     *  @brief  水中ファイトカメラとファイトカメラの回転をリセットする
     *  @param[in]  rotation 回転
     */
    //========================================
    public void SurfaceAndUnderCameraRotationReset(float rotation)
    {
        // Both cameras get the same rotation value, and both slots must be registered.
        mCamera[(int)CameraType.UnderwaterFightCamera].ResetRotation(rotation);
        mCamera[(int)CameraType.FightCamera].ResetRotation(rotation);
    }

    //========================================
    /*!
     *  @brief  アンダーウォーターファイトカメラオブジェクトの取得
     *  @retval オブジェクトのゲームオブジェクト
     */
    //========================================
    public GameObject UnderwaterFightCamera
    {
        get
        {
            // Null unless the object is assigned and its own active flag is on, so a caller's null
            // test covers both conditions.
            if ( m_UnderwaterFightCamera != null && m_UnderwaterFightCamera.activeSelf == true ) 
            {
                return m_UnderwaterFightCamera;
            }
            return null;
        }
    }

    //========================================
    /*!
     *  @brief  報酬用の潜水カメラの状態を変える
     *  @param[in]  変えたいモード
     */
    //========================================
    public void SetRewardsUnderwaterFightCameraMode(UnderwaterFightCamera.Phase value)
    {
        // Acts on the serialized rewards camera, not the registry's UnderwaterFightCamera slot.
        mRewardsUnderwaterFightCamera.SetHookOffCameraMode(value);
    }

    //========================================
    /*!
     *  @brief  移動時間初期化
     */
    //========================================
    public void InitMoveTime()
    {
        // Acts on the same rewards camera as SetRewardsUnderwaterFightCameraMode.
        mRewardsUnderwaterFightCamera.InitMoveTime();
    }

    //========================================
    /*!
     *  @brief 魚ジャンプカメラを取得する
     *  @retval 魚ジャンプカメラ
     */
    //========================================
    public GameObject GetFishJumpCamera()
    {
        // Expects the jump camera to be registered, since the slot is read without a null check.
        return mCamera[(int)CameraType.FishJumpCamera].gameObject;
    }

    //========================================
    /*!
     *  @brief 魚ジャンプカメラを取得する
     *  @retval 魚ジャンプカメラ
     */
    //========================================
    public FishJumpCamera GetFishJumpCamera_CameraBase()
    {
        // The cast holds because only RegisterFishJumpCamera fills this slot; returns null while
        // it is unregistered.
        return (FishJumpCamera)mCamera[(int)CameraType.FishJumpCamera];
    }

    //========================================
    /*!
     *  @brief 潜水カメラを取得する
     *  @retval 潜水カメラ
     */
    //========================================
    public DiverCamera GetDiverCamera_CameraBase()
    {
        // The slot is filled only through RegisterDiverCamera, which takes a DiverCamera. Returns null
        // while unregistered.
        return (DiverCamera)mCamera[(int)CameraType.DiverCamera];
    }

    //========================================
    /*!
     *  @brief 水中ファイトカメラの取得
     *  @retval カメラ
     */
    //========================================
    public Camera GetUnderFightCamera
    {
        get
        {
            // Serialized Camera, separate from the UnderwaterFightCamera component held in the
            // registry.
            return mUnderFightCamera;
        }
    }

    //========================================
    /*!
     *  @brief 魚の範囲ボックスの位置の取得
     *  @retval 座標
     */
    //========================================
    public Vector3 GetFishRangeBoxPos()
    {
       // Delegates to the serialized cast point camera, not the registry slot.
       return m_CastPointCamera.GetFishRangeBoxPos();
    }

    public UnderwaterFightCamera RewardsUnderwaterFightCamera
    {
        // The same object that SetRewardsUnderwaterFightCameraMode and InitMoveTime drive.
        get { return mRewardsUnderwaterFightCamera; }
    }

    public bool IsFullScreen
    {
        get { return mIsFullScreen; }
        // A plain stored flag; setting it triggers nothing in this class.
        set { mIsFullScreen = value; }
    }
}
