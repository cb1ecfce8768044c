/*
 * Drives the diving shooter, stamina gauge, sonar, stage cameras, tackle, cast animation and small
 * helper components through the engine loop and checks what they show or where they move. Small
 * static builders create GameObjects, give each component its references through Scene.Set while
 * the object is still inactive, and activate it afterwards, so start-up code finds its references
 * in place. Tests that need the game managers call Scene.Boot first. Time passes only through
 * EngineLoop.Step and EngineLoop.Run, and touches come from Input.mousePosition and
 * Input.SetMouseButton. Random.InitState fixes the draws so an expected value can be computed
 * again from the same seed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayTests : EngineTest
{
	/// <summary>
	/// Assigning transform.parent keeps the world position, so the new object stays at the world
	/// origin and not at the parent's position; callers that need a place set it afterwards.
	/// </summary>
	static GameObject Node(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Euler angles and positions read back from transforms carry float error, so vectors are
	/// compared by the length of their difference against 0.001, and the message shows both values.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
	}

	/// <summary>
	/// Makes a named child under parent and returns the component it adds, so a builder can wire it
	/// in one expression.
	/// </summary>
	static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Node(parent, name).AddComponent<T>();
	}

	// The diving player: its view is the under-water fight camera, the gun sits at the camera.
	static Player Diver(BassLure.LureType spear)
	{
		GameObject go = new GameObject("Player");
		// The player stays inactive until every reference below is set, because its start-up code
		// reads the camera, gun, replica and prefab.
		go.SetActive(false);
		Player player = go.AddComponent<Player>();
		Camera view = Child<Camera>(go, "UnderwaterFightCamera");
		Transform gun = Node(view.gameObject, "SpearGun").transform;
		// The bullet prefab is kept inactive as a template; the thin 0.1 by 0.1 by 1 trigger box
		// is what meets the fish's collider.
		GameObject prefab = new GameObject("SpearBullet");
		prefab.SetActive(false);
		prefab.AddComponent<SpearBullet>();
		BoxCollider box = prefab.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(0.1f, 0.1f, 1f);
		Scene.Set(player, "m_FpsCameraTransform", view.transform);
		Scene.Set(player, "m_SpearGun", gun);
		// The replica hangs under the gun, and the shooting test reads its visibility through
		// ReplicaSpearBulletActive.
		Scene.Set(player, "m_ReplicaSpearBullet", Node(gun.gameObject, "Replica"));
		Scene.Set(player, "m_SpearBulletPrefab", prefab);
		Scene.Set(player, "m_CurrentEquipBassLure", spear);
		go.SetActive(true);

		// The camera manager is made inactive so the same camera can be registered as the
		// underwater fight camera before it starts.
		StageCameraManager cameras = Scene.Make<StageCameraManager>("StageCameraManager", false);
		cameras.m_UnderwaterFightCamera = view.gameObject;
		Scene.Set(cameras, "mUnderFightCamera", view);
		cameras.gameObject.SetActive(true);
		return player;
	}

	// The shooting screen under the in-game GUI manager; the tk2d GUI camera is pixel-perfect.
	static ShootingGUI Shooting()
	{
		// With an orthographic size of 1024, one world unit is one pixel on a screen 2048 pixels
		// high, and the tests' mouse coordinates depend on this.
		Camera guiCamera = Singleton<GameManager>.Instance.GUICamera;
		guiCamera.orthographic = true;
		guiCamera.orthographicSize = 1024;
		GameObject go = new GameObject("ShootingGUI");
		go.SetActive(false);
		ShootingGUI gui = go.AddComponent<ShootingGUI>();
		GameObject root = Node(go, "GUI");
		// The GUI root starts hidden; the shooting test expects OpenStart to show it.
		root.SetActive(false);
		PushSlideButton shot = Child<PushSlideButton>(root, "ShotButton");
		shot.gameObject.AddComponent<tk2dSprite>();
		// The button sits at world (500, -800), which the tests hit with the pixel (768 + 500,
		// 1024 - 800) measured from the screen corner.
		shot.transform.position = new Vector3(500, -800, 0);
		GameObject hp = Node(root, "FishHp");
		// Two bar sprites make up the fish life display that the shooting GUI receives as
		// m_FishHp.
		var bars = new CommonClass.SpriteParentObject.SpriteTable[2];
		for (int i = 0; i < 2; i++)
		{
			bars[i] = new CommonClass.SpriteParentObject.SpriteTable { Sprite = Child<tk2dSprite>(hp, "Bar" + i) };
		}
		Scene.Set(gui, "m_GUI", root);
		Scene.Set(gui, "m_ShotButton", shot);
		Scene.Set(gui, "m_AlignmentFrame", Node(root, "Frame").transform);
		Scene.Set(gui, "m_FrameSprite", Child<tk2dSprite>(root, "FrameSprite"));
		Scene.Set(gui, "m_SpearNum", Child<Text>(root, "SpearNum"));
		Scene.Set(gui, "m_FishHp", new CommonClass.SpriteParentObject { ParentObject = hp, SpriteTableField = bars });
		Scene.Set(gui, "m_DangerousSprite", Child<tk2dSprite>(root, "Danger"));
		go.SetActive(true);

		// The in-game GUI manager receives this shooting screen before it starts.
		InGameGUIManager manager = Scene.Make<InGameGUIManager>("InGameGUIManager", false);
		Scene.Set(manager, "m_ShootingGUI", gui);
		manager.gameObject.SetActive(true);
		return gui;
	}

	static Fish FishAt(Vector3 position)
	{
		// The Fish layer and the box collider let a spear or a sight check find the fish; the
		// UnderWaterFish child is its body.
		GameObject go = new GameObject("Bass");
		go.SetActive(false);
		go.layer = LayerMask.NameToLayer("Fish");
		go.transform.position = position;
		Fish fish = go.AddComponent<Fish>();
		go.AddComponent<BoxCollider>();
		Child<UnderWaterFish>(go, "Body");
		go.SetActive(true);
		return fish;
	}

	[Fact]
	public void ASpearFromTheShotButtonTakesTheFishLifeDownByTheAttackValue()
	{
		// The double swisher is the spear in this test, and one more is added to the owned count,
		// which the screen then shows as "2".
		GameManager game = Scene.Boot();
		game.PlayerData.addLureOwned((int)BassLure.LureType.DoubleSwisher, 1);
		Player player = Diver(BassLure.LureType.DoubleSwisher);
		ShootingGUI gui = Shooting();
		// The fish is 4 m ahead of the camera at the origin, the same distance later passed to
		// AttackPower.
		Fish fish = FishAt(new Vector3(0, 0, 4));
		gui.OpenStart();
		EngineLoop.Step();
		// The life is read only after the first step, once the fish has started.
		float life = fish.FishCurrentLife;
		Text spears = gui.GUI.transform.Find("SpearNum").GetComponent<Text>();
		tk2dSprite button = gui.GUI.transform.Find("ShotButton").GetComponent<tk2dSprite>();
		GameObject hp = gui.GUI.transform.Find("FishHp").gameObject;

		Assert.True(gui.GUI.activeInHierarchy);
		Assert.False(hp.activeSelf);
		Assert.Equal("2", spears.text);
		Assert.Equal("button_attack_00_icon01", button.SpriteName);
		Assert.True(life > 0);

		// The hit draws the attack's random factor first after this seed.
		Random.InitState(7);
		// This pixel is the shot button's world position (500, -800) shifted by the screen centre
		// (768, 1024).
		Input.mousePosition = new Vector3(768 + 500, 1024 - 800, 0);
		Input.SetMouseButton(0, true);
		// The first step takes the press and the second lets the spear leave. By then the count
		// has fallen from 2 to 1, the button shows its second sprite, and the replica on the gun
		// is hidden.
		EngineLoop.Step();
		EngineLoop.Step();
		SpearBullet spear = Object.FindObjectOfType<SpearBullet>();
		Assert.Equal("1", spears.text);
		Assert.Equal("button_attack_01_icon01", button.SpriteName);
		Assert.False(player.ReplicaSpearBulletActive);
		Assert.True(spear.gameObject.activeSelf);
		Input.SetMouseButton(0, false);
		// In 0.2 s the spear covers the 4 m to the fish.
		EngineLoop.Run(0.2f);

		// Seeding with 7 again makes AttackPower draw the same random factor the hit used, so the
		// drop in life can be computed exactly.
		Random.InitState(7);
		Assert.Equal(life - PlayerManager.Instance.PlayerInfoData.AttackPower(1, 4f), fish.FishCurrentLife, 3);
		Assert.True(hp.activeSelf);
		Assert.False(spear.gameObject.activeSelf);
		// The spent spear goes back to the pool, which then holds exactly one bullet.
		Assert.Equal(1, ObjectPool<SpearBullet>.Count());
		// A second later the life display is hidden again and the replica is back on the gun.
		EngineLoop.Run(1.0f);
		Assert.False(hp.activeSelf);
		Assert.True(player.ReplicaSpearBulletActive);

		// Holding the button fires once on the press and again after two seconds.
		game.PlayerData.addLureOwned((int)BassLure.LureType.DoubleSwisher, 2);
		Input.SetMouseButton(0, true);
		EngineLoop.Run(2.5f);
		Input.SetMouseButton(0, false);
		Assert.Equal(1, game.PlayerData.getLureOwned((int)BassLure.LureType.DoubleSwisher));
	}

	[Fact]
	public void AimingStaysWithinTheLimitsAndSightAndSharkWarningsShow()
	{
		Scene.Boot();
		// This test only needs the camera transform that the aiming turns.
		Transform view = Diver(BassLure.LureType.Pencil).FpsCameraTransform;
		ShootingGUI gui = Shooting();
		// At 3 m the fish is within sight, and the frame turns red.
		Fish fish = FishAt(new Vector3(0, 0, 3));
		gui.OpenStart();
		EngineLoop.Step();
		Transform frame = gui.GUI.transform.Find("Frame");
		tk2dSprite sight = gui.GUI.transform.Find("FrameSprite").GetComponent<tk2dSprite>();
		// The pencil lure shows an empty count instead of a number.
		Assert.Equal("", gui.GUI.transform.Find("SpearNum").GetComponent<Text>().text);

		Assert.True(gui.SightFish(fish.transform));
		Assert.Equal(Color.red, sight.color);
		EngineLoop.Step();
		// Moved to 20 m, the fish is out of sight, and the frame turns white.
		fish.transform.position = new Vector3(0, 0, 20);
		Assert.False(gui.SightFish(fish.transform));
		Assert.Equal(Color.white, sight.color);

		// Dragging from (100, 1000) to (300, 800) moves the touch 200 pixels right and 200 down,
		// which the test treats as full deflection on both axes.
		Input.mousePosition = new Vector3(100, 1000, 0);
		Input.SetMouseButton(0, true);
		EngineLoop.Step();
		Input.mousePosition = new Vector3(300, 800, 0);
		EngineLoop.Run(1f);
		// Full deflection turns at the full speed from the start of the ramp.
		Assert.InRange(view.localEulerAngles.y, 30f, 59f);
		// After ten seconds the turn has stopped at the limits, a yaw of 60 and a pitch of 40
		// degrees, and the frame sits at (768, -1024).
		EngineLoop.Run(10f);
		Assert.Equal(60f, view.localEulerAngles.y, 2);
		Assert.Equal(40f, view.localEulerAngles.x, 2);
		Assert.Equal(768f, frame.position.x, 2);
		Assert.Equal(-1024f, frame.position.y, 2);
		Input.SetMouseButton(0, false);

		GameObject danger = gui.GUI.transform.Find("Danger").gameObject;
		gui.DangerousSpriteActive(true);
		Assert.True(danger.activeSelf);
		// The shark is behind and to the left. After three seconds of turning toward it, the
		// view's forward direction must lie within a dot product of 0.95 of the direction to the
		// shark.
		Vector3 shark = new Vector3(-10, 0, -2);
		gui.SharkDangerRotation(new GameObject("Shark") { transform = { position = shark } }.transform);
		EngineLoop.Run(3f);
		Assert.True(Vector3.Dot(view.forward, (shark - view.position).normalized) > 0.95f);
		gui.DangerousSpriteActive(false);
		Assert.False(danger.activeSelf);

		// A spear that meets nothing flies to its reach (8 m) and goes back to the pool.
		Input.mousePosition = new Vector3(768 + 500, 1024 - 800, 0);
		Input.SetMouseButton(0, true);
		EngineLoop.Step();
		Input.SetMouseButton(0, false);
		SpearBullet miss = Object.FindObjectOfType<SpearBullet>();
		// Half a second is enough for an 8 m flight, and the spear is then expected back in the
		// pool between 8 and 9 m from the camera.
		EngineLoop.Run(0.5f);
		Assert.False(miss.gameObject.activeSelf);
		Assert.InRange((miss.transform.position - view.position).magnitude, 8f, 9f);
		Assert.Equal(1, ObjectPool<SpearBullet>.Count());
	}

	static StaminaGauge Gauge(out tk2dSprite bar, out tk2dSprite frame, out Text[] texts)
	{
		// The gauge stays inactive until its bar, frame and four texts are wired.
		GameObject go = new GameObject("StaminaGauge");
		go.SetActive(false);
		StaminaGauge gauge = go.AddComponent<StaminaGauge>();
		bar = Child<tk2dSprite>(go, "Bar");
		frame = Child<tk2dSprite>(go, "Frame");
		texts = new Text[4];
		for (int i = 0; i < 4; i++)
		{
			texts[i] = Child<Text>(go, "Text" + i);
		}
		Scene.Set(gauge, "m_FishLifeGaugeBar", bar);
		Scene.Set(gauge, "m_FishLifeGaugeFrame", frame);
		// mColorChange is set to 0.3 before the gauge starts.
		Scene.Set(gauge, "mColorChange", 0.3f);
		Scene.Set(gauge, "m_StaminaNumText", texts[0]);
		Scene.Set(gauge, "m_LevelNumText", texts[1]);
		Scene.Set(gauge, "m_AttackLvText", texts[2]);
		Scene.Set(gauge, "m_NextLvNumText", texts[3]);
		// Only the first three texts take turns; the next-level text (texts[3]) stays outside the
		// rotation.
		Scene.Set(gauge, "m_TextObject", new[] { texts[0].gameObject, texts[1].gameObject, texts[2].gameObject });
		go.SetActive(true);
		return gauge;
	}

	[Fact]
	public void TheStaminaGaugeSizesAndColoursItsBarAndTurnsItsTexts()
	{
		GameManager game = Scene.Boot();
		game.PlayerData.LV = 3;
		// Taking 60 stamina leaves 40 of 100.
		Scene.Make<Player>("Player").AddStamina(-60);
		Gauge(out tk2dSprite bar, out _, out Text[] texts);
		EngineLoop.Run(0.5f);

		// The bar's x scale is the stamina fraction, 40 / 100 = 0.4, and the bar turns yellow at
		// that level.
		Assert.Equal(0.4f, bar.transform.localScale.x, 4);
		Assert.Equal(Color.yellow, bar.color);
		Assert.Equal("40/100", texts[0].text);
		Assert.Equal("3", texts[1].text);
		// The third text reads "16/100" at level 3.
		Assert.Equal("16/100", texts[2].text);
		// The texts take turns: the stamina text shows at 0.5 s, the level text by 3.5 s, and the
		// stamina text again by 9.5 s.
		Assert.True(texts[0].gameObject.activeSelf);
		Assert.False(texts[1].gameObject.activeSelf);
		EngineLoop.Run(3f);
		Assert.True(texts[1].gameObject.activeSelf);
		Assert.False(texts[0].gameObject.activeSelf);
		EngineLoop.Run(6f);
		Assert.True(texts[0].gameObject.activeSelf);
	}

	[Fact]
	public void TheNextLevelTextFillsExactlyAsTheLevelRises()
	{
		GameManager game = Scene.Boot();
		// The gauge's texts need a player in the scene.
		Scene.Make<Player>("Player");
		Gauge(out _, out _, out Text[] texts);
		// Level 10 is the first without the EXP correction.
		foreach ((int exp, int lv, string text) in new[] { (49, 1, "49/50"), (1, 2, "0/100"), (2199, 9, "449/450"), (1, 10, "0/550") })
		{
			// The experience adds up. At level 1, 49 shows as "49/50", and one more reaches level
			// 2 at "0/100". Then 2199 covers levels 2 to 8 (100 + 150 + ... + 400 = 1750) and 449
			// of level 9's 450. One more reaches level 10 at "0/550". Up to level 9 each level
			// needs 50 times its number.
			game.AddPlayerExp(exp, out _, out _);
			// A short run lets the gauge refresh its texts before they are read.
			EngineLoop.Run(0.1f);
			Assert.Equal(lv, game.PlayerLV);
			Assert.EndsWith(text, texts[3].text);
		}
	}

	[Fact]
	public void AnEmptyBarKeepsASliverAndFlashesRedUntilRefilled()
	{
		Scene.Boot();
		Player player = Scene.Make<Player>("Player");
		// All 100 stamina is taken, so the gauge starts empty.
		player.AddStamina(-100);
		Gauge(out tk2dSprite bar, out tk2dSprite frame, out Text[] texts);
		EngineLoop.Run(0.5f);
		// An empty bar keeps a scale of 0.01 instead of 0, and its frame is tinted (green below 1)
		// while the bar is red.
		Assert.Equal(0.01f, bar.transform.localScale.x, 4);
		Assert.Equal(Color.red, bar.color);
		Assert.Equal("0/100", texts[0].text);
		Assert.True(frame.color.g < 1f);

		// UpdateStamina fills the stamina back to 100, and the bar turns green and the frame
		// white.
		player.UpdateStamina();
		EngineLoop.Run(0.5f);
		Assert.Equal(Color.green, bar.color);
		Assert.Equal(Color.white, frame.color);
		Assert.Equal("100/100", texts[0].text);
	}

	[Fact]
	public void ASonarIconGetsItsFishAndPlacesTheBlipAroundThePlayer()
	{
		Scene.Boot();
		Scene.Make<Player>("Player");
		Fish fish = FishAt(new Vector3(3, 0, 4));
		// EntryFish returns the index the sonar icon is given below.
		int index = FishManager.Instance.EntryFish(fish, true);
		GameObject go = new GameObject("Sonar");
		go.SetActive(false);
		SonarManager sonar = go.AddComponent<SonarManager>();
		GameObject boat = Node(go, "BoatIcon");
		// The boat icon and the sonar sprite share the centre (100, 200); the blip is placed
		// around that point.
		boat.transform.position = new Vector3(100, 200, 0);
		Image blip = Child<Image>(go, "Icon0");
		SonarIcon icon = blip.gameObject.AddComponent<SonarIcon>();
		Scene.Set(icon, "m_BoatIcon", boat);
		tk2dSprite screen = Child<tk2dSprite>(go, "SonarSprite");
		screen.transform.position = new Vector3(100, 200, 0);
		screen.scale = new Vector3(2, 2, 1);
		Transform mask = Child<Image>(go, "Mask").transform;
		Scene.Set(sonar, "m_SonarIcon", new[] { icon });
		Scene.Set(sonar, "m_MaskRectTrans", mask);
		Scene.Set(sonar, "m_SonarSprite", screen);
		go.SetActive(true);
		// Before any fish is assigned the blip is hidden, and the mask has taken the sonar
		// sprite's position and scale.
		EngineLoop.Step();
		Assert.False(blip.enabled);
		Assert.Equal(new Vector3(100, 200, 0), mask.position);
		Assert.Equal(new Vector3(2, 2, 1), mask.localScale);

		sonar.setTargetFishIndex(0, index, SchoolChild.SizeType.Big);
		EngineLoop.Step();
		Assert.Equal(index, sonar.getTargetFishIndex(0));
		Assert.True(blip.enabled);
		// 5 m ahead and to the right, times the sonar range rate 2 and the resolution scale 2.
		Assert.Equal(112f, blip.transform.position.x, 3);
		// The offset from the centre (100, 200) is the fish's (3, 4) times 2 times 2, that is (12,
		// 16).
		Assert.Equal(216f, blip.transform.position.y, 3);
		Assert.Equal(new Vector2(20, 20), blip.rectTransform.sizeDelta);
		Assert.Equal(Color.white, blip.color);

		fish.transform.position = new Vector3(-3, 0, -4);
		EngineLoop.Step();
		// The mirrored fish at (-3, -4) gives the mirrored offset (-12, -16).
		Assert.Equal(88f, blip.transform.position.x, 3);
		Assert.Equal(184f, blip.transform.position.y, 3);
		// An inactive fish hides the blip.
		fish.gameObject.SetActive(false);
		EngineLoop.Step();
		Assert.False(blip.enabled);

		// No fish: the icon takes -1 and keeps its blip hidden.
		fish.gameObject.SetActive(true);
		EngineLoop.Step();
		sonar.setTargetFishIndex(0, -1, SchoolChild.SizeType.Big);
		EngineLoop.Step();
		Assert.Equal(-1, sonar.getTargetFishIndex(0));
		Assert.False(blip.enabled);
	}

	/// <summary>
	/// The order must follow StageCameraManager.CameraType, because the test indexes the cameras it
	/// makes with that enum; entry 7 is UnderwaterFightCamera.
	/// </summary>
	static readonly System.Type[] CameraKinds =
	{
		typeof(PlayerCamera), typeof(FishHitCamera), typeof(FightCamera), typeof(BoatCamera), typeof(AnotherWindowCamera),
		typeof(CastingCamera), typeof(CastingMoveCamera), typeof(UnderwaterFightCamera), typeof(AquaticCamera), typeof(CastPointCamera),
		typeof(FightPlayerCamera), typeof(FishJumpCamera), typeof(LandingCamera), typeof(FishViewCamera), typeof(DiverCamera),
	};

	[Fact]
	public void ChangeCameraSwitchesToTheRegisteredCameraWithTheStagesColours()
	{
		GameManager game = Scene.Boot();
		// The course and the rainy 15 to 17 o'clock session are set before the manager starts,
		// since the expected fog, background and ambient colours are those of that stage and
		// weather.
		game.setCourseType(GameManager.CourseType.Course02);
		game.SetFreeFishingInfo(new GameManager.FreeFishingInfo { weather = GameManager.Weather.Rainy, startTimeHour = 15, endTimeHour = 17 });
		StageCameraManager cameras = Scene.Make<StageCameraManager>("StageCameraManager", false);
		FogOnCamera fog = Scene.Make<Camera>("FogCamera").gameObject.AddComponent<FogOnCamera>();
		Scene.Set(cameras, "mCameraFog", new[] { fog });
		cameras.gameObject.SetActive(true);
		StageFlow flow = Scene.Make<StageFlow>("StageFlow", false);
		Renderer frontWater = Scene.Make<MeshRenderer>("FrontWater");
		Scene.Set(flow, "m_FrontWater", frontWater);
		flow.gameObject.SetActive(true);
		Renderer rock = Scene.Make<MeshRenderer>("Rock");
		rock.gameObject.AddComponent<UnderWater>();
		// The rock's colour before any camera change is the start of the expected blend.
		Color rockColor = rock.material.color;
		CameraBase[] made = new CameraBase[CameraKinds.Length];
		for (int i = 0; i < made.Length; i++)
		{
			// Each kind is added to its own camera object, named after its type.
			made[i] = (CameraBase)Scene.Make<Camera>(CameraKinds[i].Name).gameObject.AddComponent(CameraKinds[i]);
		}
		cameras.m_UnderwaterFightCamera = made[(int)StageCameraManager.CameraType.UnderwaterFightCamera].gameObject;
		// The manager reports itself ready only after a frame has passed.
		Assert.False(cameras.isCompletePreparation());
		EngineLoop.Step();
		Assert.True(cameras.isCompletePreparation());

		cameras.ChangeCamera(StageCameraManager.CameraType.UnderwaterFightCamera);
		Assert.Same(made[7], cameras.getCurrentCamera());
		Assert.True(cameras.IsCameraActive(StageCameraManager.CameraType.UnderwaterFightCamera));
		Assert.False(cameras.IsCameraActive(StageCameraManager.CameraType.BoatCamera));
		Assert.NotNull(cameras.UnderwaterFightCamera);
		Assert.Equal(new Color(0.068f, 0.136f, 0.091f), fog.GetComponent<Camera>().backgroundColor);
		Assert.Equal(new Color(0.055f, 0.109f, 0.073f), RenderSettings.fogColor);
		Assert.Equal(13.2f, RenderSettings.fogEndDistance, 4);
		Assert.Equal(new Color(0.113f, 0.226f, 0.151f), RenderSettings.ambientSkyColor);
		// Objects carrying UnderWater get halfway between their own colour and the fog colour.
		Assert.Equal(Color.Lerp(rockColor, new Color(0.055f, 0.109f, 0.073f), 0.5f), rock.material.color);
		Assert.False(frontWater.gameObject.activeSelf);

		// The test expects a change to the landing camera to leave the fish view camera active.
		// The underwater settings are dropped: the ambient colour is grey, the fog ends at 180 and
		// the front water shows again.
		cameras.ChangeCamera(StageCameraManager.CameraType.LandingCamera);
		Assert.True(cameras.IsCameraActive(StageCameraManager.CameraType.FishViewCamera));
		Assert.False(cameras.IsCameraActive(StageCameraManager.CameraType.UnderwaterFightCamera));
		Assert.Null(cameras.UnderwaterFightCamera);
		Assert.Equal(new Color(0.59f, 0.59f, 0.59f), RenderSettings.ambientSkyColor);
		Assert.Equal(180f, RenderSettings.fogEndDistance, 4);
		Assert.True(frontWater.gameObject.activeSelf);
	}

	[Fact]
	public void TheTackleManagerLoadsTheEquippedRodAndBoundsTheLockGauge()
	{
		GameManager game = Scene.Boot();
		// The tackle index is set in the player data before the player and the tackle manager
		// start, and the player takes it as its equipped rod.
		game.PlayerData.EquipTackle = 2;
		Player player = Scene.Make<Player>("Player");
		TackleManager tackle = Scene.Make<TackleManager>("TackleManager");
		EngineLoop.Step();

		Assert.Equal(2, player.CurrentEquipRod);
		Assert.Equal(20f, tackle.RodPower);
		Assert.Equal(1.2f, tackle.ReelSpeed, 4);
		Assert.Equal(210f, tackle.TolerantFishSize);
		Assert.Equal(140f, tackle.MaxLineLength, 3);
		// The longest cast is expected as 52 divided by 1.5.
		Assert.Equal(52f / 1.5f, tackle.MaxCastLength, 3);
		Assert.Equal(210f, tackle.MaxLineLength_Localize);

		// Four hundred steps are far more than the gauge needs, so the volume stops at its cap of
		// 100 and the rate at 1.
		for (int i = 0; i < 400; i++)
		{
			tackle.AddElektelVolume();
		}
		Assert.Equal(100f, tackle.NowElektelVolume);
		Assert.Equal(1f, tackle.ElektelVolumeRate);
		// Each decrease takes 0.5, so one step from the cap gives 99.5, and the second loop ends
		// at the floor of 0.
		tackle.SubElektelVolume();
		Assert.Equal(99.5f, tackle.NowElektelVolume, 3);
		for (int i = 0; i < 400; i++)
		{
			tackle.SubElektelVolume();
		}
		Assert.Equal(0f, tackle.NowElektelVolume);
	}

	[Fact]
	public void TheCastSequenceDrivesTheAnimatorsAndThrowsTheLure()
	{
		Scene.Boot();
		GameObject go = new GameObject("Player");
		// The player keeps its own animator on the root, and the model child has a second one. The
		// throw must set IsCastThrow on both.
		go.SetActive(false);
		Player player = go.AddComponent<Player>();
		Scene.Set(player, "m_Animator", go.AddComponent<Animator>());
		GameObject body = Node(go, "Model");
		Animator animator = body.AddComponent<Animator>();
		PlayerModel model = body.AddComponent<PlayerModel>();
		BassLure lure = Child<BassLure>(go, "Lure");
		// The lure starts 2 above the player in local space; returning to the wait state must put
		// it back there.
		lure.transform.localPosition = new Vector3(0, 2, 0);
		Scene.Set(model, "_BassLure", lure);
		go.SetActive(true);
		EngineLoop.Step();

		model.StateCastLoop();
		Assert.True(animator.GetBool("IsCastLoop"));
		model.StateCastHold();
		Assert.True(animator.GetBool("IsCast"));
		EngineLoop.Run(1f);
		// Messages sent to the model stand in for the animation events that end the hold and start
		// the lure's flight.
		body.SendMessage("AnimatorReceiveCastHoldEnd");
		Assert.True(animator.GetBool("IsCastThrow"));
		Assert.True(go.GetComponent<Animator>().GetBool("IsCastThrow"));
		body.SendMessage("AnimatorReceiveLureMove");
		// After four seconds the lure lies on the water at y 0, more than 30 ahead.
		EngineLoop.Run(4f);
		Assert.Equal(0f, lure.transform.position.y);
		Assert.True(lure.transform.position.z > 30f);

		model.StateWait(true);
		Assert.False(animator.GetBool("IsCast") || animator.GetBool("IsCastLoop") || animator.GetBool("IsCastThrow"));
		Assert.True(animator.GetCurrentAnimatorStateInfo(0).IsName("Wait"));
		Assert.Equal(new Vector3(0, 2, 0), lure.transform.localPosition);
	}

	[Fact]
	public void IKCtrlPutsTheRightHandOnItsTargetWhileActive()
	{
		Transform target = new GameObject("Grip").transform;
		target.position = new Vector3(1, 2, 3);
		// The IK holder is made with an Animator that the test reads back.
		IKCtrl ik = Scene.Make<IKCtrl>("Angler");
		Animator animator = ik.GetComponent<Animator>();
		ik.ikActive = true;
		ik.rightHandObj = target;
		EngineLoop.Step();
		// While active, the right hand's IK goal is the target's position at full weight; when
		// inactive, the weight is 0.
		Assert.Equal(target.position, animator.GetIKPosition(AvatarIKGoal.RightHand));
		Assert.Equal(1f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));
		ik.ikActive = false;
		EngineLoop.Step();
		Assert.Equal(0f, animator.GetIKPositionWeight(AvatarIKGoal.RightHand));

		// The hand is set in the Animator's IK pass alone, once a frame.
		ik.ikActive = true;
		// Printed captures the console output of one step, and exactly one line must read "IK".
		Assert.Single(Printed(() => EngineLoop.Step()).Split('\n'), line => line.Trim() == "IK");
	}

	static GameObject Ground()
	{
		// The Ground layer lets raycasts that look for it hit this box.
		GameObject ground = new GameObject("Ground");
		ground.layer = LayerMask.NameToLayer("Ground");
		ground.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
		// The box is 1 high and centred at -0.5, so its top face is the plane y = 0.
		ground.transform.position = new Vector3(0, -0.5f, 0);
		return ground;
	}

	[Fact]
	public void TheRoundShadowLiesOnTheGroundBelowTheLureUnlessAFishFights()
	{
		Scene.Boot();
		Ground();
		Scene.Make<Player>("Player");
		// The lure stands 1 above the ground, and the shadow is a child of it.
		GameObject lure = new GameObject("Lure");
		lure.transform.position = new Vector3(0, 1, 5);
		Scene.Set(PlayerManager.Instance, "m_SummaryLure", lure);
		Scene.Set(PlayerManager.Instance, "m_CurrentEquipLureRoot", lure);
		GameObject go = new GameObject("Shadow");
		go.SetActive(false);
		go.transform.parent = lure.transform;
		RoundShadow shadow = go.AddComponent<RoundShadow>();
		MeshRenderer mesh = Child<MeshRenderer>(go, "Mesh");
		// The raycast offset height is set before the shadow starts.
		Scene.Set(shadow, "raycastOffsetHeight", 0.5f);
		go.SetActive(true);
		EngineLoop.Step();

		Assert.True(mesh.enabled);
		// The shadow lies 0.02 above the ground top and 0.05 behind the lure's z of 5, at half
		// scale.
		Assert.Equal(0.02f, go.transform.position.y, 4);
		Assert.Equal(5f - 0.05f, go.transform.position.z, 4);
		Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), go.transform.localScale);
		// At a height of 3 the lure is too high and the shadow mesh is hidden.
		lure.transform.position = new Vector3(0, 3, 5);
		EngineLoop.Step();
		Assert.False(mesh.enabled);
		lure.transform.position = new Vector3(0, 1, 5);
		// A hooked fish hides the shadow even at the low height.
		FishManager.Instance.FishOn(FishAt(new Vector3(0, -5, 0)));
		EngineLoop.Step();
		Assert.False(mesh.enabled);
	}

	[Fact]
	public void HelpersPinRotationsFollowTargetsMoveAgentsAndScatter()
	{
		Ground();
		// The rotation holder pins only the y angle at 90; the x of 10 must survive.
		MatrixFixity pinned = Scene.Make<MatrixFixity>("Pinned", false);
		Scene.Set(pinned, "IsRotationY", true);
		Scene.Set(pinned, "StopAngle", new Vector3(0, 90, 0));
		pinned.transform.eulerAngles = new Vector3(10, 30, 0);
		pinned.gameObject.SetActive(true);

		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(3, 5, 4);
		ComplianceObject follower = Scene.Make<ComplianceObject>("Follower", false);
		follower.ComplianceObj = target;
		// The follower copies the target's x and z and then snaps to the ground below, so it ends
		// at (3, 0, 4).
		follower.PosX = follower.PosZ = follower.IsGroundActive = true;
		Scene.Set(follower, "m_GrandLayer", LayerMask.NameToLayer("Ground"));
		Scene.Set(follower, "m_RayLength", 10f);
		follower.gameObject.SetActive(true);
		ComplianceObject local = Scene.Make<ComplianceObject>("Local", false);
		// The local follower works in its parent's space: it copies only x, so its local position
		// goes from (0, 2, 0) to (3, 2, 0).
		local.transform.parent = new GameObject("Boat") { transform = { position = new Vector3(0, 1, 0) } }.transform;
		local.transform.localPosition = new Vector3(0, 2, 0);
		local.ComplianceObj = target;
		local.IsLocal = local.PosX = true;
		local.gameObject.SetActive(true);
		// The snapped follower copies no axis and only drops to the ground, ending at world y 0.
		ComplianceObject snapped = Scene.Make<ComplianceObject>("Snapped", false);
		snapped.transform.parent = local.transform.parent;
		snapped.ComplianceObj = target;
		snapped.IsLocal = snapped.IsGroundActive = true;
		Scene.Set(snapped, "m_GrandLayer", LayerMask.NameToLayer("Ground"));
		Scene.Set(snapped, "m_RayLength", 10f);
		snapped.gameObject.SetActive(true);
		EngineLoop.Run(0.1f);

		Near(new Vector3(10, 90, 0), pinned.transform.eulerAngles);
		Near(new Vector3(3, 0, 4), follower.transform.position);
		Near(new Vector3(3, 2, 0), local.transform.localPosition);
		Assert.Equal(0f, snapped.transform.position.y, 3);

		// Without a NavMeshAgent on the object, no NavObject is expected to remain on it.
		NavObject lost = Scene.Make<NavObject>("NoAgent");
		Assert.Null(lost.gameObject.GetComponent<NavObject>());
		GameObject diver = new GameObject("Diver");
		diver.SetActive(false);
		diver.AddComponent<UnityEngine.AI.NavMeshAgent>();
		NavObject nav = diver.AddComponent<NavObject>();
		Scene.Set(nav, "TargetObject", target.transform);
		diver.SetActive(true);
		// One MoveUpdate brings the agent to the target's point on the ground, (3, 0, 4), and
		// leaves the target at its height of 5.
		nav.MoveUpdate();
		Assert.Equal(new Vector3(3, 0, 4), diver.transform.position);
		Assert.Equal(new Vector3(3, 5, 4), target.transform.position);

		TargetRandomPlacement scatter = Scene.Make<TargetRandomPlacement>("Scatter", false);
		// A spread of (2, 0, 1) around (5, 5, 5) keeps each random position within x 3 to 7, y 5
		// and z 4 to 6.
		Scene.Set(scatter, "m_RandomXYZ", new Vector3(2, 0, 1));
		scatter.transform.localPosition = new Vector3(5, 5, 5);
		scatter.gameObject.SetActive(true);
		EngineLoop.Step();
		for (int i = 0; i < 20; i++)
		{
			scatter.randomLocalPosition();
			Vector3 p = scatter.transform.localPosition;
			Assert.InRange(p.x, 3f, 7f);
			Assert.Equal(5f, p.y);
			Assert.InRange(p.z, 4f, 6f);
		}
		// After twenty draws the position has moved off the centre.
		Assert.NotEqual(new Vector3(5, 5, 5), scatter.transform.localPosition);
	}
}
