/*
 * Tests that build the stage select, course release, mission and condition select screens from
 * bare GameObjects, wire each component's private fields by name through Scene.Set, then drive the
 * screens with SendMessage, button presses and EngineLoop.Step. Each test first boots a fresh
 * GameManager with Scene.Boot and sets its mode and player data. Screens are built inactive and
 * switched on only after their fields and the data are in place, and a step is run before anything
 * is checked. Children get fixed names so assertions can find them again with transform.Find
 * through Part, and read them back with Shown, Sprite and On.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	/// <summary>
	/// Creates a named GameObject under parent, or at the scene root when parent is null, and sets
	/// its own active flag. The names given here are what Part and transform.Find later search for,
	/// so they must match the strings used in the assertions.
	/// </summary>
	static GameObject Obj(string name, Transform parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Takes alternating field-name and value pairs: Set(x, "a", 1, "b", 2) makes two Scene.Set
	/// calls. Every even slot must hold a string, or the cast throws. An odd count throws
	/// IndexOutOfRangeException when fields[i + 1] is read for the last name.
	/// </summary>
	static void Set(object target, params object[] fields)
	{
		for (int i = 0; i < fields.Length; i += 2)
		{
			Scene.Set(target, (string)fields[i], fields[i + 1]);
		}
	}

	/// <summary>
	/// Makes an active child named name under parent and returns the component of type T attached
	/// to it.
	/// </summary>
	static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Builds a child carrying both a Text and an AutoTextSetter, with the setter's m_TextFileName
	/// set to file. Tests read the resulting string back through Shown, which looks at the Text on
	/// the same object.
	/// </summary>
	static AutoTextSetter Label(string name, Transform parent, string file = "")
	{
		GameObject go = Obj(name, parent);
		go.AddComponent<Text>();
		AutoTextSetter setter = go.AddComponent<AutoTextSetter>();
		Scene.Set(setter, "m_TextFileName", file);
		return setter;
	}

	/// <summary>
	/// Reads the Text on the component's own object. It throws if that object has no Text.
	/// </summary>
	static string Shown(Component c)
	{
		return c.GetComponent<Text>().text;
	}

	internal static string Sprite(Component c)
	{
		return c.GetComponent<tk2dSprite>().SpriteName;
	}

	/// <summary>
	/// Uses activeSelf, not activeInHierarchy. A child counts as on when its own flag is set, even
	/// if a parent is off, as with screens whose Root has been closed.
	/// </summary>
	internal static bool On(Component c)
	{
		return c.gameObject.activeSelf;
	}

	/// <summary>
	/// The stage select screen: the panel and the course locks on one object, the four course
	/// icons that both rotation GUIs turn, the course release dialog, the mission screen and the
	/// condition select screen it opens.
	/// </summary>
	internal class StageSelect
	{
		public GameObject Root, Condition, Confirm, Complete, CoinError;
		public RotationGUI_Fly Free, Mission;
		public StageSelectIcon[] Icons = new StageSelectIcon[4];
		public GameObject[] Locks = new GameObject[4];
		public StageThemaInfo[] Themes = new StageThemaInfo[4];
		/// <summary>
		/// Index 0 is the course name label, which reads from "common/course_name". Index 1 is the
		/// survival name label, which is given no file.
		/// </summary>
		public AutoTextSetter[] Names;
		public AutoTextSetter Description, Caution;
		public tk2dSprite Status, Go, Upgrade;
		public CourseReleaseGUI Release;
		public MissionGUI MissionScreen;
		public Text Price, Coins;
	}

	/// <summary>
	/// Creates the release dialog, the coin error window, the mission screen and the condition
	/// screen as scene-root objects rather than under Root. Closing Root therefore leaves them
	/// alone, and the tests check Root and each of them separately. Both rotation GUIs are attached
	/// only after the icon loop has filled the shared icons array, and the panel manager is added
	/// last, once every object it points to exists.
	/// </summary>
	internal static StageSelect BuildStageSelect()
	{
		StageSelect s = new StageSelect();
		s.Root = Obj("StageSelectGUI", null, false);
		Transform root = s.Root.transform;

		GameObject release = Obj("CourseReleaseGUI", null, false);
		s.Confirm = Obj("Confirm", release.transform);
		s.Complete = Obj("Complete", release.transform, false);
		s.CoinError = Obj("CoinError", null, false);
		s.Price = Add<Text>("Price", release.transform);
		s.Coins = Add<Text>("Coins", release.transform);
		s.Release = release.AddComponent<CourseReleaseGUI>();
		Set(s.Release, "m_ComfirmWindow", s.Confirm, "m_CompleteWindow", s.Complete, "m_CoinErrorWindow", s.CoinError,
			"m_StageSelectGUI", s.Root, "m_CoinNum", s.Price, "m_CoinTotalNum", s.Coins,
			"m_CourseTitle", Add<tk2dSprite>("Title", release.transform),
			"m_FishName", new[] { Label("Fish0", release.transform, "common/fish_name"), Label("Fish1", release.transform, "common/fish_name") },
			"m_Map", Add<tk2dSprite>("Map", release.transform));

		GameObject missionScreen = Obj("MissionGUI", null, false);
		s.MissionScreen = missionScreen.AddComponent<MissionGUI>();
		s.Condition = Obj("ConditionSelectGUI", null, false);

		GameObject free = Obj("RotationFree", root), mission = Obj("RotationMission", root);
		Transform[] icons = new Transform[4];
		GameObject[] fish = new GameObject[4];
		// Each icon gets its index, links to every screen it can open, and a BoxCollider. Locked
		// reads that collider's enabled flag. Lock and Fish are made children of the icon, so a
		// lock's parent transform is its icon.
		for (int i = 0; i < 4; i++)
		{
			GameObject icon = Obj("Icon" + i, root);
			icon.AddComponent<BoxCollider>();
			s.Icons[i] = icon.AddComponent<StageSelectIcon>();
			Set(s.Icons[i], "mStageSelectIndex", i, "m_CurrentStageSelectGUI", s.Root, "m_MissionGUI", s.MissionScreen,
				"m_ConditionSelectGUI", s.Condition, "m_RotationMissionGUI", mission, "m_CourseReleaseGUI", s.Release);
			s.Locks[i] = Obj("Lock", icon.transform);
			fish[i] = Obj("Fish", icon.transform);
			icons[i] = icon.transform;
		}
		s.Free = free.AddComponent<RotationGUI_Fly>();
		s.Mission = mission.AddComponent<RotationGUI_Fly>();
		// Both rotation GUIs receive the same Transform array instance, so they turn the same four
		// icons.
		Scene.Set(s.Free, "m_CourseIcon", icons);
		Scene.Set(s.Mission, "m_CourseIcon", icons);

		StageSelctGUI locks = s.Root.AddComponent<StageSelctGUI>();
		Set(locks, "m_LockGUI", s.Locks, "m_FishIcon", fish);

		// One theme per course. Each holds Now, Total and Best texts as children.
		for (int i = 0; i < 4; i++)
		{
			s.Themes[i] = Add<StageThemaInfo>("Thema" + i, root);
			s.Themes[i].NowNum = Add<Text>("Now", s.Themes[i].transform);
			s.Themes[i].TotalNum = Add<Text>("Total", s.Themes[i].transform);
			s.Themes[i].BestNum = Add<Text>("Best", s.Themes[i].transform);
		}
		s.Names = new[] { Label("FieldName", root, "common/course_name"), Label("SurvivalName", root) };
		s.Description = Label("Description", root);
		s.Caution = Label("Caution", root);
		s.Status = Add<tk2dSprite>("Status", root);
		s.Go = Add<tk2dSprite>("Go", root);
		// The Go sprite's button sends "PressGoStage". The mission-mode test checks that the
		// button's target object becomes the mission rotation GUI.
		s.Go.gameObject.AddComponent<tk2dButton>().messageName = "PressGoStage";
		s.Upgrade = Add<tk2dSprite>("Upgrade", root);
		StageSelectGUIManager panel = s.Root.AddComponent<StageSelectGUIManager>();
		Set(panel, "m_FieldName", s.Names, "m_FieldDescription", s.Description, "m_FieldCaution", s.Caution,
			"m_StageThemaInfo", s.Themes, "m_GameStatusSprite", s.Status, "m_GoStageButton", s.Go,
			"m_UpgradeButton", s.Upgrade, "m_RotationGUI_Mission", s.Mission, "m_RotationGUI_Free", s.Free);
		return s;
	}

	/// <summary>
	/// Returns the texts in the order Total, Now, Best, which differs from the order the fields are
	/// set in. For example, {"8", "40", "150"} reads total 8, now 40 and best 150.
	/// </summary>
	internal static string[] Thema(StageSelect s, int i)
	{
		return new[] { s.Themes[i].TotalNum.text, s.Themes[i].NowNum.text, s.Themes[i].BestNum.text };
	}

	static bool[] Locked(StageSelect s)
	{
		// A course counts as locked only when its Lock object is on and its icon's collider is
		// off. A lock that is showing over a clickable icon reads as unlocked here.
		return Array.ConvertAll(s.Locks, l => l.activeSelf && !l.transform.parent.GetComponent<BoxCollider>().enabled);
	}

	[Fact]
	public void StageSelectPanelShowsTheModesRecordsAndFollowsCourseAndTime()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		// StagePoint[1] differs from StagePoint[0] so the Now value shows which time zone's points
		// are on screen. It reads 40 first and 110 after PressTimeZoneRight.
		game.PlayerData.StagePoint[0] = 40;
		game.PlayerData.StagePoint[1] = 110;
		StageSelect s = BuildStageSelect();
		s.Root.SetActive(true);
		EngineLoop.Step();

		Assert.Equal(new[] { "8", "40", "150" }, Thema(s, 0));
		Assert.Equal(new[] { true, false, false, false }, Array.ConvertAll(s.Themes, On));
		Assert.Equal("survival course 00_00 name", Shown(s.Names[1]));
		Assert.Equal("survival course 00_00 description", Shown(s.Description));
		Assert.Equal("survival course 00_00 caution", Shown(s.Caution));
		Assert.Equal("icon_status_free_jp", s.Status.SpriteName);
		Assert.Equal("button_go_fishing", s.Go.SpriteName);
		Assert.True(!On(s.Go) && On(s.Upgrade) && On(s.Free) && !On(s.Mission));

		s.Free.gameObject.SendMessage("PressTimeZoneRight");
		EngineLoop.Step();
		Assert.Equal(new[] { "8", "110", "150" }, Thema(s, 0));
		Assert.Equal("survival course 00_01 caution", Shown(s.Caution));
		// PressRight moves the chosen course to Course02. That course has no points set, so Now
		// drops to "0", and Go replaces Upgrade because the course is open.
		s.Free.gameObject.SendMessage("PressRight");
		EngineLoop.Step();
		Assert.Equal(GameManager.CourseType.Course02, game.getCourseType());
		Assert.Equal("survival course 01_01 name", Shown(s.Names[1]));
		Assert.Equal("0", s.Themes[0].NowNum.text);
		Assert.True(On(s.Go) && !On(s.Upgrade));

		// The panel is switched off before the mode and records change, and then switched on and
		// stepped, so the checks below see it as it appears when shown fresh in mission mode.
		s.Root.SetActive(false);
		game.GameStatus = GameManager.GameStatusNum.Mission;
		game.PlayerData.GetMission(GameManager.CourseType.Course02, 0, false).Clear = true;
		game.PlayerData.GetMission(GameManager.CourseType.Course02, 0, false).Star = 3;
		// With one cleared mission and stars of 3 and 1 on Course02, the mission theme is expected
		// to read total 10, now 1 and best 4.
		game.PlayerData.GetMission(GameManager.CourseType.Course02, 4, false).Star = 1;
		s.Root.SetActive(true);
		EngineLoop.Step();

		Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(s.Themes, On));
		Assert.Equal(new[] { "10", "1", "4" }, Thema(s, 1));
		Assert.Equal("course 01", Shown(s.Names[0]));
		Assert.Equal("course 01 description", Shown(s.Description));
		Assert.Equal("icon_status_mission_jp", s.Status.SpriteName);
		Assert.Equal("button_field_ok", s.Go.SpriteName);
		Assert.True(On(s.Go) && !On(s.Upgrade) && On(s.Mission) && !On(s.Free));
		Assert.Same(s.Mission.gameObject, s.Go.GetComponent<tk2dButton>().targetObject);
	}

	[Fact]
	public void CourseLocksFollowLevelAndFlagsAndIconsOpenTheirScreen()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		StageSelect s = BuildStageSelect();
		s.Root.SetActive(true);
		EngineLoop.Step();
		// For a new player only the second course, index 1, starts open.
		Assert.Equal(new[] { true, false, true, true }, Locked(s));

		game.PlayerData.CourseReleaseFlag[2] = true;
		// SettingLockGUI refreshes the locks directly, so no step is run before the check.
		s.Root.SendMessage("SettingLockGUI");
		Assert.Equal(new[] { true, false, false, true }, Locked(s));

		// In free fishing, pressing an open icon selects its course, opens the condition screen
		// and closes Root.
		s.Icons[2].SendMessage("PressedStageSelectIcon");
		Assert.Equal(GameManager.CourseType.Course03, game.getCourseType());
		Assert.True(s.Condition.activeSelf && !s.Root.activeSelf);

		game.GameStatus = GameManager.GameStatusNum.Mission;
		s.Root.SetActive(true);
		s.Icons[1].SendMessage("PressedStageSelectIcon");
		Assert.Equal(GameManager.CourseType.Course02, game.getCourseType());
		Assert.True(s.MissionScreen.gameObject.activeSelf && !s.Root.activeSelf);
		Assert.Same(s.Mission.gameObject, s.MissionScreen.CurrentRotationGUI);

		s.Root.SetActive(true);
		// The fourth course is still locked. Its icon opens the release dialog over the panel,
		// keeps Root open and leaves the chosen course at Course02. The price shown is 3000.
		s.Icons[3].SendMessage("PressedStageSelectIcon");
		Assert.Equal(GameManager.CourseType.Course02, game.getCourseType());
		Assert.True(s.Release.gameObject.activeSelf && s.Confirm.activeSelf && s.Root.activeSelf);
		Assert.Equal("3000", s.Price.text);
		Assert.Equal("moji_fieldopen_lake_en", Sprite(s.Release.transform.Find("Title")));
		Assert.Equal("g_map03", Sprite(s.Release.transform.Find("Map")));
		Assert.Equal("Yellowfin Tuna", Shown(s.Release.transform.Find("Fish0")));
	}

	[Fact]
	public void ANewPlayersFirstStageOfTheLevelOneCourseStarts()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		// Course02 is the course a new player has open, so Go leads straight to the condition
		// screen and not to the release dialog.
		game.setCourseType(GameManager.CourseType.Course02);
		StageSelect s = BuildStageSelect();
		s.Root.SetActive(true);
		EngineLoop.Step();
		Assert.Equal("survival course 01_00 name", Shown(s.Names[1]));
		Assert.True(On(s.Go) && !On(s.Upgrade));
		s.Go.GetComponent<tk2dButton>().Press();
		Assert.True(s.Condition.activeSelf && !s.Release.gameObject.activeSelf);
	}

	[Fact]
	public void BuyingACourseFromItsIconOpensExactlyThatCourse()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		// With a price of 2000, the purchase is expected to leave 2500 − 2000 = 500 coins.
		game.PlayerData.Money = 2500;
		StageSelect s = BuildStageSelect();
		s.Root.SetActive(true);
		EngineLoop.Step();

		Assert.True(Locked(s)[0]);
		// The first course is the chosen one but still locked, so Go opens its release dialog
		// instead of starting it.
		s.Go.GetComponent<tk2dButton>().Press();
		Assert.True(s.Release.gameObject.activeSelf && s.Confirm.activeSelf);
		Assert.Equal("2000", s.Price.text);
		Assert.Equal("2500", s.Coins.text);
		Assert.Equal("moji_fieldopen_thunder_en", Sprite(s.Release.transform.Find("Title")));

		s.Release.SendMessage("PushBuy");
		EngineLoop.Step();
		Assert.Equal("500", s.Coins.text);
		Assert.True(s.Complete.activeSelf && !s.Confirm.activeSelf);
		Assert.Equal(new[] { false, false, true, true }, Locked(s));
		s.Release.SendMessage("PushClose");
		Assert.False(s.Release.gameObject.activeSelf);

		s.Go.GetComponent<tk2dButton>().Press();
		Assert.Equal(GameManager.CourseType.Course01, game.getCourseType());
		Assert.True(s.Condition.activeSelf && !s.Root.activeSelf);

		// Resets the engine and boots again, so the values below come from saved data rather than
		// from the live objects. Index 1 is true as well, because that course starts open.
		EngineLoop.Reset();
		SaveData.PlayerData saved = Scene.Boot().PlayerData;
		Assert.Equal(500, saved.Money);
		Assert.Equal(new[] { true, true, false, false }, saved.CourseReleaseFlag);
	}

	[Fact]
	public void TooFewCoinsBuyNothingTheLevelSetsThePriceAndTheUpgradeOpensAll()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		// 1999 is one coin short of the 2000 price.
		game.PlayerData.Money = 1999;
		StageSelect s = BuildStageSelect();
		s.Root.SetActive(true);
		EngineLoop.Step();

		s.Icons[0].SendMessage("PressedStageSelectIcon");
		s.Release.SendMessage("PushBuy");
		Assert.True(s.CoinError.activeSelf && !s.Release.gameObject.activeSelf);
		Assert.Equal(1999, game.PlayerMoney);
		// No PlayerData key in PlayerPrefs means the failed purchase saved nothing.
		Assert.False(game.CourseReleaseFlag[0] || PlayerPrefs.HasKey("PlayerData"));
		Assert.True(Locked(s)[0]);

		// Raising the level and stepping opens the first course without a purchase. It also lowers
		// the third course's price to 1500, from the 3000 seen at the default level.
		game.PlayerData.LV = 7;
		EngineLoop.Step();
		Assert.Equal(new[] { false, false, true, true }, Locked(s));
		s.Icons[2].SendMessage("PressedStageSelectIcon");
		Assert.Equal("1500", s.Price.text);
		s.Release.SendMessage("PushClose");
		Assert.False(s.Release.gameObject.activeSelf);

		// With BuyUpgrade set, every course is open, and a press on the last icon goes straight to
		// the condition screen.
		game.PlayerData.BuyUpgrade = true;
		EngineLoop.Step();
		Assert.Equal(new[] { false, false, false, false }, Locked(s));
		s.Icons[3].SendMessage("PressedStageSelectIcon");
		Assert.Equal(GameManager.CourseType.Course04, game.getCourseType());
		Assert.True(s.Condition.activeSelf && !s.Release.gameObject.activeSelf);
	}

	[Fact]
	public void VSModeShowsTheMatchRecordsOnThePanelAndTheOpponentOnTheTiles()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.VS;
		// The true argument selects the VS record for the course, unlike the mission records used
		// in the other tests.
		SaveData.PlayerData.MissionRecord won = game.PlayerData.GetMission(GameManager.CourseType.Course01, 0, true);
		won.Clear = true;
		won.Star = 3;
		StageSelect s = BuildStageSelect();
		s.Root.SetActive(true);
		// Tiles are built under Root and default to index 0. Only tile 1 is moved to mission 1,
		// which makes it the one expected to show a lock.
		MissionInfoSetting[] tiles = { Tile(s.Root.transform, false), Tile(s.Root.transform, false) };
		tiles[1].ChangeMission(1);
		EngineLoop.Step();

		Assert.Equal(new[] { "5", "1", "3" }, Thema(s, 2));
		Assert.True(On(s.Themes[2]) && On(s.Mission) && !On(s.Themes[1]));
		Assert.Equal("icon_status_vs_jp", s.Status.SpriteName);
		Assert.Equal("mission_icon_vs02", Sprite(Part(tiles[1], "Theme9_0")));
		Assert.Equal("missions_lv01", Sprite(Part(tiles[1], "Level")));
		Assert.True(On(Part(tiles[1], "Lock")) && !On(Part(tiles[0], "Lock")));
		Assert.Equal(new[] { true, true, true }, Stars(tiles[0]));
	}

	static ConditionSelectGUI BuildConditions(GameObject stageSelect)
	{
		// Fills four courses with nine start points each. Point i of course c sits at x = c * 100
		// + i with a y rotation of i * 40, so for course 0, point 3 is x = 3 with y = 120. The
		// start-point checks rely on this layout.
		FreeFishingInitTransTbl table = Add<FreeFishingInitTransTbl>("FreeFishingInitTrans", null);
		FreeFishingInitTransTbl.FreeFishingTrans[] courses = new FreeFishingInitTransTbl.FreeFishingTrans[4];
		for (int c = 0; c < 4; c++)
		{
			courses[c].initPosition = new Vector3[9];
			courses[c].initRotation = new Vector3[9];
			for (int i = 0; i < 9; i++)
			{
				courses[c].initPosition[i] = new Vector3(c * 100 + i, 0, 0);
				courses[c].initRotation[i] = new Vector3(0, i * 40, 0);
			}
		}
		Scene.Set(table, "m_FreeFishingTransTbl", courses);

		GameObject go = Obj("ConditionSelectGUI", null, false);
		Transform t = go.transform;
		ConditionSelectGUI gui = go.AddComponent<ConditionSelectGUI>();
		Set(gui, "m_StageSelectGUI", stageSelect, "m_WeatherText", Label("Weather", t), "m_TimeText", Add<Text>("Time", t),
			"m_FreeFishingTransInfoTbl", table, "m_WeatherIcon", Add<tk2dSprite>("WeatherIcon", t),
			"m_RewardIcon", new[] { Obj("Reward", t) }, "m_SeasonText", Label("Season", t),
			"m_WaterTempText", Label("WaterTemp", t));
		// TargetFishDisplay is a non-public nested type, so it is found by reflection and created
		// with its non-public constructor. The displays are stored in an Array of that exact type
		// so that Scene.Set can assign it to m_FishInfo.
		Type type = typeof(ConditionSelectGUI).GetNestedType("TargetFishDisplay", BindingFlags.NonPublic);
		Array fish = Array.CreateInstance(type, 2);
		for (int i = 0; i < 2; i++)
		{
			object display = Activator.CreateInstance(type, true);
			// Names carry the display index, such as FishName0 and Unit1, so the tests can tell
			// the two fish slots apart.
			Set(display, "m_FishSprite", Add<tk2dSprite>("FishSprite" + i, t),
				"m_FishName", Label("FishName" + i, t, "common/fish_name"), "m_Weight", Add<Text>("Weight" + i, t),
				"m_Length", Add<Text>("Length" + i, t), "m_NoData", Add<Text>("NoData" + i, t),
				"m_Common", new[] { Obj("Unit" + i, t) });
			fish.SetValue(display, i);
		}
		Scene.Set(gui, "m_FishInfo", fish);
		return gui;
	}

	static object Conditions(GameManager game)
	{
		GameManager.FreeFishingInfo info = game.GetFreeFishingInfo();
		// The conditions are returned as a boxed ValueTuple, so Assert.Equal compares them field
		// by field against the expected tuple.
		return (info.season, info.weather, info.waterTemperature, info.startTimeHour, info.endTimeHour);
	}

	internal static Transform Part(Component c, string name)
	{
		return c.transform.Find(name);
	}

	[Fact]
	public void ConditionSelectSetsTheConditionsShowsBestCatchesAndStartsTheStage()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		game.PlayerData.StageFishRanks[0].SetFishRankingData(FishManager.FishType.PeacockBass, 50.8f, 2f);
		GameObject stageSelect = Obj("StageSelectGUI", null, false);
		ConditionSelectGUI gui = BuildConditions(stageSelect);
		gui.gameObject.SetActive(true);
		EngineLoop.Step();

		Assert.Equal((GameManager.Season.Spring, GameManager.Weather.Sunny, GameManager.WaterTemperatureType.Normal, 5, 8), Conditions(game));
		Vector3 start = game.GetFreeFishingInfo().initPosition;
		// Course 0's start points have x from 0 to 8, and rotation y = x * 40 confirms that the
		// position and rotation come from the same table entry.
		Assert.InRange(start.x, 0, 8);
		Assert.Equal(start.x * 40, game.GetFreeFishingInfo().initRotation.y);
		Assert.Equal("5:00 ～ 8:00", Shown(Part(gui, "Time")));
		Assert.Equal("weather 00", Shown(Part(gui, "Weather")));
		Assert.Equal(("season 00", "water temperature 01"), (Shown(Part(gui, "Season")), Shown(Part(gui, "WaterTemp"))));
		Assert.Equal("Peacock Bass", Shown(Part(gui, "FishName0")));
		Assert.Equal("fish_icon_l_03", Sprite(Part(gui, "FishSprite0")));
		Assert.Equal("4.41", Shown(Part(gui, "Weight0")));
		Assert.Equal("20.00", Shown(Part(gui, "Length0")));
		Assert.False(On(Part(gui, "NoData0")));
		// The second fish slot has no ranking, so its NoData text shows and its name and unit
		// objects stay hidden.
		Assert.True(On(Part(gui, "NoData1")));
		Assert.False(On(Part(gui, "FishName1")) || On(Part(gui, "Unit1")));
		Assert.False(On(Part(gui, "Reward")));

		// One left press on each default value wraps it to the end of its range: Spring to Winter,
		// Sunny to Rainy, Normal to High, and a start hour of 5 to 18.
		foreach (string press in new[] { "SeasonLeftPress", "WeatherLeftPress", "TimeLeftPress", "WaterTempLeftPress" })
		{
			gui.SendMessage(press);
		}
		EngineLoop.Step();
		Assert.Equal((GameManager.Season.Winter, GameManager.Weather.Rainy, GameManager.WaterTemperatureType.High, 18, 21), Conditions(game));
		Assert.Equal("18:00 ～ 21:00", Shown(Part(gui, "Time")));
		Assert.Equal("weather 02", Shown(Part(gui, "Weather")));
		Assert.Equal("icon_wether_l_02", Sprite(Part(gui, "WeatherIcon")));
		Assert.Equal(("season 03", "water temperature 02"), (Shown(Part(gui, "Season")), Shown(Part(gui, "WaterTemp"))));

		gui.SendMessage("GoFishingPress");
		Assert.Equal("Game", game.LoadedScene);
		Assert.Equal(GameManager.CourseType.Course01, game.getPreCourseType());
		// Closing the condition screen hides it and switches back on the stage select object it
		// was given.
		gui.SendMessage("ClosseConditionSelectGUI");
		Assert.True(stageSelect.activeSelf && !gui.gameObject.activeSelf);
	}

	[Fact]
	public void ArrowsWrapRandomStaysInRangeAndStartRestoresOnlyTheSameCourse()
	{
		GameManager game = Scene.Boot();
		ConditionSelectGUI gui = BuildConditions(Obj("StageSelectGUI", null, false));
		gui.gameObject.SetActive(true);
		EngineLoop.Step();
		// Starting from the defaults: season left and then right twice ends on Summer; three
		// weather rights wrap back to Sunny; one time right moves 5 to 10 (ending at 13); two
		// water temperature rights move Normal to High.
		foreach (string press in new[] { "SeasonLeftPress", "SeasonRightPress", "SeasonRightPress", "WeatherRightPress", "WeatherRightPress", "WeatherRightPress", "TimeRightPress", "WaterTempRightPress", "WaterTempRightPress" })
		{
			gui.SendMessage(press);
		}
		EngineLoop.Step();
		Assert.Equal((GameManager.Season.Summer, GameManager.Weather.Sunny, GameManager.WaterTemperatureType.High, 10, 13), Conditions(game));
		gui.SendMessage("OpenSettingGUI");
		Assert.Equal("Game", game.LoadedScene);

		// Enum values are boxed, so Season, Weather and WaterTemperatureType values never compare
		// equal across types, even when their numbers match. The set holds 4 seasons, 3 weathers,
		// 3 temperatures and 4 start hours, 14 in all, when every value has come up at least once
		// in the 30 draws.
		System.Collections.Generic.HashSet<object> drawn = new System.Collections.Generic.HashSet<object>();
		for (int i = 0; i < 30; i++)
		{
			gui.SendMessage("RandomButtonPress");
			EngineLoop.Step();
			GameManager.FreeFishingInfo info = game.GetFreeFishingInfo();
			Assert.True(Enum.IsDefined(info.season) && Enum.IsDefined(info.weather) && Enum.IsDefined(info.waterTemperature));
			Assert.Contains(info.startTimeHour, new[] { 5, 10, 15, 18 });
			drawn.Add(info.season);
			drawn.Add(info.weather);
			drawn.Add(info.waterTemperature);
			drawn.Add(info.startTimeHour);
		}
		Assert.Equal(4 + 3 + 3 + 4, drawn.Count);
		gui.SendMessage("TimeRightPress");
		// GoFishingPress stores the conditions picked here for the course. A freshly built screen
		// for the same course is then expected to show them again.
		gui.SendMessage("GoFishingPress");
		object chosen = Conditions(game);
		UnityEngine.Object.Destroy(gui.gameObject);

		ConditionSelectGUI again = BuildConditions(Obj("StageSelectGUI", null, false));
		again.gameObject.SetActive(true);
		EngineLoop.Step();
		Assert.Equal(chosen, Conditions(game));

		UnityEngine.Object.Destroy(again.gameObject);
		// After a switch to another course, a new screen is expected to fall back to the default
		// conditions.
		game.setCourseType(GameManager.CourseType.Course03);
		BuildConditions(Obj("StageSelectGUI", null, false)).gameObject.SetActive(true);
		EngineLoop.Step();
		Assert.Equal((GameManager.Season.Spring, GameManager.Weather.Sunny, GameManager.WaterTemperatureType.Normal, 5, 8), Conditions(game));
	}

	/// <summary>
	/// Names the sprites name + index, so Sprites(t, "Star", 3) makes Star0, Star1 and Star2.
	/// </summary>
	static tk2dSprite[] Sprites(Transform parent, string name, int count)
	{
		tk2dSprite[] sprites = new tk2dSprite[count];
		for (int i = 0; i < count; i++)
		{
			sprites[i] = Add<tk2dSprite>(name + i, parent);
		}
		return sprites;
	}

	/// <summary>
	/// MissionTheme is a non-public nested type, built the same way as the fish displays. Icons are
	/// named name + theme index + "_" + icon index, so Themes(t, "Theme", 10, 4) gives Theme0_0
	/// through Theme9_3. Those are the names the tile tests look up.
	/// </summary>
	static Array Themes(Transform parent, string name, int count, int size)
	{
		Type type = typeof(MissionInfoSetting).GetNestedType("MissionTheme", BindingFlags.NonPublic);
		Array themes = Array.CreateInstance(type, count);
		for (int i = 0; i < count; i++)
		{
			object theme = Activator.CreateInstance(type, true);
			Scene.Set(theme, "m_ThemeIcon", Sprites(parent, name + i + "_", size));
			themes.SetValue(theme, i);
		}
		return themes;
	}

	internal static MissionInfoSetting Tile(Transform parent, bool course, int index = 0)
	{
		// The tile is built inactive and switched on only after all its fields are set. The
		// mission themes get 4 icons each, and the single course theme gets 2 (Course0_0 and
		// Course0_1).
		GameObject go = Obj("Tile" + index, parent, false);
		Transform t = go.transform;
		MissionInfoSetting tile = go.AddComponent<MissionInfoSetting>();
		Set(tile, "m_StateIcon", Add<tk2dSprite>("State", t), "m_LockIcon", Add<tk2dSprite>("Lock", t),
			"m_StarIcon", Sprites(t, "Star", 3), "m_LevelIcon", Add<tk2dSprite>("Level", t),
			"m_FirstClearIcon", Obj("FirstClear", t), "m_FirstClearCoinText", Add<Text>("Coin", t),
			"m_MissionTheme", Themes(t, "Theme", 10, 4), "m_OtherMissionTheme", Themes(t, "Other", 3, 4),
			"m_CourseTheme", Themes(t, "Course", 1, 2), "m_LockIcon_Course", Obj("CourseLock", t),
			"m_LockTextIcon", Add<Text>("LockLv", t), "m_LockTextStringIcon", Label("LockText", t),
			"m_LockTextStringIcon_Mission", Obj("LockTextMission", t), "m_IsCourseMode", course, "m_MissionIndex", index);
		go.SetActive(true);
		return tile;
	}

	internal static bool[] Stars(MissionInfoSetting tile)
	{
		// A star counts only when its object is on and its sprite is the lit one.
		return Array.ConvertAll(new[] { "Star0", "Star1", "Star2" }, n => On(Part(tile, n)) && Sprite(Part(tile, n)) == "e_star_on");
	}

	[Fact]
	public void MissionTilesShowLockStateConditionIconsRewardAndStars()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.Mission;
		SaveData.PlayerData.MissionRecord first = game.PlayerData.GetMission(GameManager.CourseType.Course01, 0, false);
		first.Played = first.Clear = true;
		first.Star = 2;
		GameObject screen = Obj("MissionGUI", null, false);
		MissionGUI missions = screen.AddComponent<MissionGUI>();
		// All three tiles are built with index 0. MissionInfoUpdate runs before the screen is
		// switched on, and the tiles are then checked as showing three different missions:
		// cleared, new and locked.
		MissionInfoSetting[] tiles = { Tile(screen.transform, false), Tile(screen.transform, false), Tile(screen.transform, false) };
		Scene.Set(missions, "m_MissionInfo", tiles);
		missions.MissionInfoUpdate();
		screen.SetActive(true);
		EngineLoop.Step();

		Assert.Equal(new[] { "mission_icon_fish00", "mission_icon_x3" }, new[] { Sprite(Part(tiles[0], "Theme0_0")), Sprite(Part(tiles[0], "Theme0_1")) });
		Assert.False(On(Part(tiles[0], "Theme0_2")));
		Assert.Equal("missions_lv00", Sprite(Part(tiles[0], "Level")));
		Assert.Equal("100", Shown(Part(tiles[0], "Coin")));
		Assert.Equal("icon_crear", Sprite(Part(tiles[0], "State")));
		Assert.Equal(new[] { true, true, false }, Stars(tiles[0]));
		Assert.False(On(Part(tiles[0], "FirstClear")));

		Assert.Equal("mission_icon_fish_c", Sprite(Part(tiles[1], "Theme2_0")));
		Assert.Equal("mission_icon_5kg_jp", Sprite(Part(tiles[1], "Theme2_2")));
		Assert.False(On(Part(tiles[1], "Lock")));
		Assert.Equal("icon_new", Sprite(Part(tiles[1], "State")));
		Assert.Equal(new[] { false, false, false }, Stars(tiles[1]));
		Assert.True(On(Part(tiles[1], "FirstClear")));

		Assert.True(On(Part(tiles[2], "Lock")));
		Assert.False(On(Part(tiles[2], "State")));

		// Clearing mission 3 is expected to unlock mission 6, which is checked as the boss mission
		// on tile 2.
		game.PlayerData.GetMission(GameManager.CourseType.Course01, 3, false).Clear = true;
		tiles[2].ChangeMission(6);
		Assert.Equal("missions_boss", Sprite(Part(tiles[2], "Level")));
		Assert.Equal("mission_icon_fish00", Sprite(Part(tiles[2], "Theme6_0")));
		Assert.False(On(Part(tiles[2], "Theme0_0")));
		Assert.False(On(Part(tiles[2], "Lock")));

		// A size mission of one fish shows its x1; a hidden tile shows its new mission once opened.
		tiles[0].ChangeMission(3);
		Assert.Equal("mission_icon_x1", Sprite(Part(tiles[0], "Theme4_1")));
		tiles[1].gameObject.SetActive(false);
		tiles[1].ChangeMission(6);
		Assert.Equal("missions_boss", Sprite(Part(tiles[1], "Level")));
	}

	[Fact]
	public void CourseAndSurvivalTilesShowTheCourseAndItsLock()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.Mission;
		Transform screen = Obj("CourseGUI", null).transform;
		// In course mode, tiles 1 and 2 show the course icons. Tile 2 is locked and shows its lock
		// text.
		MissionInfoSetting open = Tile(screen, true, 1), locked = Tile(screen, true, 2);

		Assert.Equal("course_icon01", Sprite(Part(open, "Course0_0")));
		Assert.False(On(Part(open, "CourseLock")) || On(Part(open, "Course0_1")));
		Assert.Equal("course_icon02", Sprite(Part(locked, "Course0_0")));
		Assert.True(On(Part(locked, "CourseLock")));
		Assert.Equal("mission HR 02", Shown(Part(locked, "LockText")));

		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		// With 450 stage points on the fourth course, the locked survival tile is expected to show
		// 500 as its lock value and to report time zone 1.
		game.PlayerData.StagePoint[3] = 450;
		open.ChangeMission(4);
		locked.ChangeMission(5);
		Assert.Equal(new[] { "course_icon00_00", "survival_lv05" }, new[] { Sprite(Part(open, "Course0_0")), Sprite(Part(open, "Course0_1")) });
		Assert.False(On(Part(open, "CourseLock")));
		Assert.Equal("course_icon00_01", Sprite(Part(locked, "Course0_0")));
		Assert.True(On(Part(locked, "CourseLock")) && On(Part(locked, "LockTextMission")));
		Assert.Equal("500", Shown(Part(locked, "LockLv")));
		Assert.Equal(1, locked.TimeZone);
	}
}
