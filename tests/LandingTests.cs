/*
 * Tests of landing a fish: what the landing screen shows, the money, experience and records it
 * keeps, how mission, VS and tournament conditions are judged, and the level-up, course, clear,
 * share and casting-return flows, plus treasure boxes, free-fishing points and a few bouncing GUI
 * pieces. Build assembles the game scene, wiring private fields by name on inactive objects and
 * activating them afterwards. Catch makes a fish and lands it, which drives the landing screen.
 * EngineLoop.Reset between phases clears the scene, and a new Boot then reads the saved player
 * data, which is how the tests check what was kept.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Scene;
using static MenuTests;
using static FishManager.FishType;
using static GameManager.GameStatusNum;
using FishType = FishManager.FishType;
using Size = SchoolChild.SizeType;

public class LandingTests : EngineTest
{
	/// <summary>
	/// Objects made by Build, kept for assertions; each Build call assigns them anew.
	/// </summary>
	GameManager game;
	InGameGUIManager gui;
	LandingGUI landing;
	Player player;
	GameObject root, clear, levelUp, weapon, share, logo, clock, record;
	FieldOpenGUI course;
	Text weight, length, coin, weightUnit, lengthUnit, fishName, now, best;
	tk2dSprite size, icon;
	Light under, lit;
	GameObject[] frames;

	static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		// A new GameObject starts active; active false hides it, parented or not.
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Ui<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// The stage as the game scene holds it: the boot managers, the player, the landing screen
	/// (its root hidden) and the in-game GUI manager with the clear screen.
	/// </summary>
	void Build(GameManager.GameStatusNum status, bool japanese = true)
	{
		// The language set while LanguageManager is made decides names and units: Japanese gives
		// kg, cm and the Japanese name; English gives lb, in and the English name.
		Application.systemLanguage = japanese ? SystemLanguage.Japanese : SystemLanguage.English;
		Make<LanguageManager>("LanguageManager");
		// The system language is changed only while that manager is made.
		Application.systemLanguage = SystemLanguage.English;
		game = Boot();
		game.GameStatus = status;
		game.GetFreeFishingInfo().startTimeHour = 6;
		game.GetFreeFishingInfo().endTimeHour = 18;
		player = Make<Player>("Player");
		Make<StageFlow>("StageFlow");

		// Made inactive so its fields are wired before it starts; activated further down.
		landing = Make<LandingGUI>("LandingGUI", false);
		Transform t = (root = Obj("Root", landing.transform, false)).transform;
		Set(landing, "m_GUI", root);
		Set(landing, "m_WeightNumText", weight = Ui<Text>("Weight", t));
		Set(landing, "m_LengthText", length = Ui<Text>("Length", t));
		Set(landing, "m_CoinNumText", coin = Ui<Text>("Coin", t));
		Set(landing, "mWeightUnit", weightUnit = Ui<Text>("WeightUnit", t));
		Set(landing, "mLengthUnit", lengthUnit = Ui<Text>("LengthUnit", t));
		Set(landing, "mSizeSprite", size = Ui<tk2dSprite>("Size", t));
		Set(landing, "m_FishSprite", icon = Ui<tk2dSprite>("Icon", t));
		fishName = Ui<Text>("Name", t);
		Set(landing, "mFishNameAutoText", fishName.gameObject.AddComponent<AutoTextSetter>());
		Set(landing, "m_NewRecordIcon", record = Obj("NewRecord", t, false));
		// The frames follow LandingGUI.ReleaseTextType, so index 1 is the NotTarget frame a later
		// test checks.
		frames = new[] { Obj("SmallFrame", t, false), Obj("NotTargetFrame", t, false) };
		Set(landing, "m_ReleaseFrame", frames);
		Set(landing, "m_ReleaseText", new[] { Ui<Text>("SmallText", t), Ui<Text>("NotTargetText", t) });
		Set(landing, "mShareButton", share = Obj("Share", t, false));
		Set(landing, "mShareLogo", logo = Obj("Logo", t, false));
		Set(landing, "mTimeParent", clock = Obj("Time", t));
		Set(landing, "mBackRectangle", Ui<tk2dSprite>("Back", t));
		// The two lights have no parent; a landing turns the landing light on and the under light
		// off, and casting return swaps them back.
		Set(landing, "m_LightUnder", under = Ui<Light>("LightUnder", null));
		Set(landing, "m_LightLanding", lit = Ui<Light>("LightLanding", null));
		lit.gameObject.SetActive(false);
		Set(landing, "m_WeaponButton", weapon = Obj("WeaponButton"));
		Set(landing, "mLevelUpGUI", levelUp = Obj("LevelUpGUI", null, false));
		course = Ui<FieldOpenGUI>("FieldOpenGUI", null);
		course.gameObject.SetActive(false);
		Set(course, "m_Map", Ui<tk2dSprite>("Map", course.transform));
		Set(landing, "mFieldOpenGUI", course);
		landing.gameObject.SetActive(true);

		PointScoreManager score = Make<PointScoreManager>("PointScore", false);
		Set(score, "m_ScoreText", now = Ui<Text>("Score", score.transform));
		Set(score, "m_HighScoreText", best = Ui<Text>("HighScore", score.transform));
		score.gameObject.SetActive(true);

		gui = Make<InGameGUIManager>("InGameGUIManager", false);
		Set(gui, "m_LandingGUI", landing);
		Set(gui, "m_ClearGUI", clear = Obj("ClearGUI", null, false));
		gui.gameObject.SetActive(true);
		// One step lets every component finish its first-frame work before a test acts.
		EngineLoop.Step();
	}

	/// <summary>
	/// A fish of the stage taken by the spear: its life runs out and it is landed.
	/// </summary>
	static Fish Catch(FishType kind, Size sizeType)
	{
		Fish fish = Make<Fish>(kind + "Fish");
		// SetFishType with false, then the size; the weight and length the landing shows follow
		// from these.
		fish.SetFishType(kind, false);
		fish.SetSizeType(sizeType);
		// Life far below zero makes CheckFishOn land the fish at once.
		fish.FishCurrentLife -= 10000f;
		fish.CheckFishOn();
		return fish;
	}

	[Fact]
	public void LandingShowsTheFishAndKeepsItsRewardsAndRecords()
	{
		Build(FreeFishing);
		// Stamina down by 60; the landing brings it up to 80.
		player.AddStamina(-60);
		landing.OpenStart();
		Fish fish = Catch(BlackBass, Size.Big);

		Assert.True(root.activeSelf);
		Assert.Equal(("kg", "cm"), (weightUnit.text, lengthUnit.text));
		Assert.Equal(fish.Weight.ToString("f2"), weight.text);
		Assert.Equal(fish.CentimeterSize.ToString("f2"), length.text);
		Assert.Equal("20", coin.text);
		Assert.Equal("g_fishsize_big", size.SpriteName);
		Assert.Equal("icon_fish00", icon.SpriteName);
		Assert.Equal("ブラックバス", fishName.text);
		Assert.True(record.activeSelf && lit.gameObject.activeSelf && !under.gameObject.activeSelf);
		Assert.False(weapon.activeSelf);
		// The Big black bass gives 20 coins and 40 experience, and the weekly experience rises by
		// the same 40.
		Assert.Equal((20, 40, 1, 40), (game.PlayerMoney, game.PlayerData.EXP, game.PlayerLV, game.PlayerData.WeeklyExp));
		Assert.Equal(80f, player.NowStamina);

		// The landing screen hides after about 5 s and gives back the weapon button.
		EngineLoop.Run(5.1f);
		Assert.False(root.activeSelf);
		Assert.True(weapon.activeSelf);

		EngineLoop.Reset();
		// After a reset, Boot reads the save, so these values were stored at landing.
		SaveData.PlayerData data = Boot().PlayerData;
		Assert.Equal((20, 40, 40), (data.Money, data.EXP, data.WeeklyExp));
		Assert.Equal(fish.Weight, data.MaxWeight[0]);
		Assert.Equal(fish.CentimeterSize, data.MaxLength[0]);
		Assert.Equal(fish.Weight, data.WeeklyWeight[0]);
		Assert.Equal(BlackBass, data.FishSizeRankingList[0].Fish);
		Assert.Equal(fish.CentimeterSize, data.StageFishRanks[0].FishSizeRankingList[0].FishLength);
		Assert.True(data.FishFlag[0]);
		// QuestFish holds one bit per size, here the Big bit.
		Assert.Equal(1 << (int)Size.Big, data.QuestFish[0]);
	}

	[Fact]
	public void UsUnitsAndOnlyAHeavierFishMakesANewRecord()
	{
		Build(FreeFishing, false);
		game.PlayerData.LV = 30;		// the top level: no level-up hides the share button
		landing.OpenStart();
		Assert.Equal(("lb", "in"), (weightUnit.text, lengthUnit.text));
		Fish monster = Catch(BlackBass, Size.Monster);
		// Weight is multiplied by OneLbs and length divided by OneInch, both shown with two
		// decimals.
		Assert.Equal((monster.Weight * Bass3Define.OneLbs).ToString("f2"), weight.text);
		Assert.Equal((monster.CentimeterSize / Bass3Define.OneInch).ToString("f2"), length.text);
		Assert.Equal(("40", "g_fishsize_monster", "Black Bass"), (coin.text, size.SpriteName, fishName.text));
		Assert.True(record.activeSelf && share.activeSelf);

		Catch(Bluegill, Size.Small);
		Catch(BlackBass, Size.Small);
		Assert.Equal(("5", "g_fishsize_small"), (coin.text, size.SpriteName));
		// Neither later fish beats the monster bass, so the record icon and the share button stay
		// hidden.
		Assert.False(record.activeSelf || share.activeSelf);
		Assert.Equal(monster.Weight, game.getMaxWeight((int)BlackBass));
		Assert.Equal(new[] { BlackBass, BlackBass, Bluegill }, game.PlayerData.FishSizeRankingList.GetRange(0, 3).ConvertAll(r => r.Fish));

		EngineLoop.Reset();
		Build(Tutorial);
		Catch(Catfish, Size.Big);
		// A tutorial catch gives a fixed 50 coins and 100 experience and records no max weight.
		Assert.Equal((50, 100, 0f), (game.PlayerMoney, game.PlayerData.EXP, game.getMaxWeight((int)Catfish)));
	}

	[Fact]
	public void ALevelUpOpensTheLevelUpThenTheCourseThenTheClearWindow()
	{
		Build(Mission);
		game.MissionIndex = 3;
		game.PlayerData.LV = 4;
		// 490 plus the Big bass's experience reaches level 5.
		game.PlayerData.EXP = 490;
		player.AddStamina(-60);
		Catch(BlackBass, Size.Big);
		// The level-up also fills stamina to 100 and opens the first course.
		Assert.Equal((5, 100f), (game.PlayerLV, player.NowStamina));
		Assert.True(game.CourseReleaseFlag[0]);

		EngineLoop.Run(0.9f);
		Assert.False(levelUp.activeSelf);
		// The level-up window opens between 0.9 s and 1.1 s after the landing.
		EngineLoop.Run(0.2f);
		Assert.True(levelUp.activeSelf);

		// Each CloseLevelUpGUIWindow message moves one step on: level-up, then the course window,
		// then the clear window.
		landing.SendMessage("CloseLevelUpGUIWindow");
		Assert.False(levelUp.activeSelf);
		Assert.True(course.gameObject.activeSelf);
		Assert.Equal("g_map00", course.transform.Find("Map").GetComponent<tk2dSprite>().SpriteName);
		Assert.False(clear.activeSelf);

		landing.SendMessage("CloseLevelUpGUIWindow");
		Assert.False(course.gameObject.activeSelf);
		Assert.True(clear.activeSelf);
	}

	[Fact]
	public void AClearedMissionShowsTheClearScreenWhenTheLandingHides()
	{
		Build(Mission);
		game.MissionIndex = 0;
		Catch(Bluegill, Size.Big);
		// A bluegill is not mission 0's target, so the NotTarget release frame shows.
		Assert.True(frames[(int)LandingGUI.ReleaseTextType.NotTarget].activeSelf);
		Catch(BlackBass, Size.Middle);
		Catch(BlackBass, Size.Middle);
		Assert.False(gui.IsClear);
		Catch(BlackBass, Size.Middle);
		// The third Middle black bass clears the mission.
		Assert.True(gui.IsClear);

		EngineLoop.Run(4.9f);
		Assert.False(clear.activeSelf);
		EngineLoop.Run(0.2f);
		// The clear screen waits until the landing screen hides, about 5 s after the last catch.
		Assert.True(clear.activeSelf);
		Assert.False(root.activeSelf);
	}

	/// <summary>
	/// Mission 0 and VS mission 0 of the level-1 course cleared from a new save, then the menu
	/// after a restart: the mission screen from the course's go button and the stage panel.
	/// </summary>
	[Fact]
	public void AClearIsKeptWithItsStarsAndOpensWhatItReleases()
	{
		Build(Mission);
		game.setCourseType(GameManager.CourseType.Course02);
		game.LoadGameScene();
		Catch(Catfish, Size.Big);
		Catch(BlackBass, Size.Small);
		// A long wait between catches; the mission is still not cleared afterwards.
		EngineLoop.Run(130f);
		Assert.False(gui.IsClear);
		Catch(BlackBass, Size.Big);
		EngineLoop.Run(5.1f);
		Assert.True(clear.activeSelf);

		EngineLoop.Reset();
		Build(VS);
		game.setCourseType(GameManager.CourseType.Course02);
		Catch(BlackBass, Size.Big);
		Assert.True(gui.IsClear);

		EngineLoop.Reset();
		// Restarted from the save, the stage select must show what the two clears left.
		game = Boot();
		game.GameStatus = Mission;
		game.setCourseType(GameManager.CourseType.Course02);
		StageSelect s = BuildStageSelect();
		MissionInfoSetting[] tiles = new MissionInfoSetting[10];
		for (int i = 0; i < tiles.Length; i++)
		{
			tiles[i] = Tile(s.MissionScreen.transform, false, i);
		}
		Set(s.MissionScreen, "m_MissionInfo", tiles);
		s.Root.SetActive(true);
		EngineLoop.Step();
		Assert.Equal(new[] { "10", "1", "2" }, Thema(s, 1));
		s.Go.GetComponent<tk2dButton>().Press();
		EngineLoop.Step();
		Assert.True(game.PlayerData.GetMission(GameManager.CourseType.Course02, 0, false).Played);
		// The first tile shows the cleared icon and two of its three stars.
		Assert.Equal("icon_crear", Sprite(Part(tiles[0], "State")));
		Assert.Equal(new[] { true, true, false }, Stars(tiles[0]));
		// The mission clear opens the second tile, but not the third.
		Assert.Equal(new[] { false, true }, new[] { On(Part(tiles[1], "Lock")), On(Part(tiles[2], "Lock")) });

		game.GameStatus = VS;
		// In VS status the second tile shows VS mission 1, which the VS clear opened.
		tiles[1].ChangeMission(1);
		Assert.False(On(Part(tiles[1], "Lock")));
		game.GameStatus = Mission;
		for (GameManager.CourseType c = GameManager.CourseType.Course01; c <= GameManager.CourseType.Course04; c++)
		{
			game.setCourseType(c);
			s.MissionScreen.MissionInfoUpdate();
			// In every course the tenth tile shows the boss sprite.
			Assert.Equal("missions_boss", Sprite(Part(tiles[9], "Level")));
		}
	}

	/// <summary>
	/// Each condition of the mission tables, judged after each landing (null: not asserted). The
	/// US English cases compare in lb and in with the thresholds of the localize table.
	/// </summary>
	[Fact]
	public void EachConditionIsJudgedFromTheCaughtFish()
	{
		const Size M = Size.Monster, B = Size.Big, Mi = Size.Middle, S = Size.Small;
		var cases = new (GameManager.GameStatusNum mode, int index, bool us, (FishType, Size, bool?)[] fish)[]
		{
			(Mission, 1, false, new[] { (BlackBass, Mi, (bool?)false), (Catfish, B, true) }),
			(Mission, 1, true, new[] { (BlackBass, S, (bool?)false), (Snakehead, M, true) }),
			(Mission, 2, false, new[] { (BlackBass, Mi, (bool?)false), (BlackBass, Mi, false), (Crappie, B, true) }),
			(Mission, 3, false, new[] { (Catfish, B, (bool?)false), (BlackBass, S, false), (BlackBass, B, true) }),
			(Mission, 4, false, new[] { (BlackBass, Mi, (bool?)false), (BlackBass, M, false), (BlackBass, B, true) }),
			(Mission, 5, false, new[] { (BlackBass, Mi, (bool?)false), (BlackBass, M, true) }),
			(Mission, 6, false, new[] { (Catfish, M, (bool?)false), (BlackBass, B, false), (BlackBass, M, true) }),
			(VS, 0, false, new[] { (Bluegill, B, (bool?)false), (BlackBass, Mi, false), (BlackBass, Mi, false), (BlackBass, Mi, true) }),
			(VS, 1, false, new[] { (Catfish, B, (bool?)false), (BlackBass, M, null), (BlackBass, M, true) }),
			(VS, 2, false, new[] { (Catfish, B, (bool?)false), (BlackBass, S, false), (BlackBass, B, true) }),
			(VS, 3, true, new[] { (SmallmouthBass, M, (bool?)false), (SmallmouthBass, M, true) }),
		};
		foreach (var (mode, index, us, fish) in cases)
		{
			EngineLoop.Reset();
			Build(mode, !us);
			game.MissionIndex = index;
			foreach (var (kind, sizeType, cleared) in fish)
			{
				Catch(kind, sizeType);
				// A null entry asserts nothing; the message names the case and fish that failed.
				Assert.True(cleared == null || cleared == gui.IsClear, $"{mode} {index} us:{us} {kind} {sizeType}");
			}
		}
	}

	[Fact]
	public void ATournamentLandingFillsTheReplayAndTheGoalLevel()
	{
		Build(Tournament);
		game.TournamentIndex = 2;
		// 3.5 s before the catch: its time is stored as 3 whole seconds.
		EngineLoop.Run(3.5f);
		Fish first = Catch(BluefinTuna, Size.Middle);
		TournamentReplayData replay = game.TournamentReplayDataPlayer;
		Assert.Equal((3, (int)BluefinTuna), (replay.PlayDataTime[0], replay.PlayDataFishKind[0]));
		// Weight and length are stored in hundredths, as whole numbers.
		Assert.Equal(((int)(first.Weight * 100f), (int)(first.CentimeterSize * 100f)), (replay.PlayDataWeight[0], replay.PlayDataLength[0]));
		Assert.Equal(31, replay.PlayDataLvID);
		// Event day 20 is week 2: the save records taking part in tournament 2 that week.
		Assert.Contains("\"TournamentParticipation\":[0,0,2,0,0,0,0]", PlayerPrefs.GetString("PlayerData"));
		// The expected score is 2 × FishNumIndexSort plus the weight in hundredths.
		Assert.Equal(2 * Bass3Define.FishNumIndexSort + (int)(first.Weight * 100f), game.getTournamentRankingScore(20));

		Catch(YellowfinTuna, Size.Big);
		Assert.Equal(33, replay.PlayDataLvID);
		Catch(Skipjack, Size.Monster);
		// A Skipjack leaves the goal level at 33, while its kind is still stored as the third
		// entry.
		Assert.Equal((33, (int)Skipjack), (replay.PlayDataLvID, replay.PlayDataFishKind[2]));
		Catch(BluefinTuna, Size.Monster);
		Assert.Equal(35, replay.PlayDataLvID);

		// In the total weight tournament a Small target reaches no size goal, a Monster does.
		EngineLoop.Reset();
		Build(Tournament);
		game.TournamentIndex = 0;
		Catch(BlackBass, Size.Small);
		Assert.Equal(21, game.TournamentReplayDataPlayer.PlayDataLvID);
		Catch(BlackBass, Size.Monster);
		Assert.Equal(23, game.TournamentReplayDataPlayer.PlayDataLvID);
	}

	StageCameraManager Cameras()
	{
		StageCameraManager cameras = Make<StageCameraManager>("StageCameraManager", false);
		// An empty fog array, set while the manager is inactive.
		Set(cameras, "mCameraFog", new FogOnCamera[0]);
		cameras.gameObject.SetActive(true);
		for (StageCameraManager.CameraType type = 0; type < StageCameraManager.CameraType.Num; type++)
		{
			// Each CameraType value names a class in CameraBase's assembly, and the object also
			// gets a Camera; a missing class would stop the test.
			Obj(type.ToString()).AddComponent(typeof(CameraBase).Assembly.GetType(type.ToString())).gameObject.AddComponent<Camera>();
		}
		EngineLoop.Step();
		return cameras;
	}

	[Fact]
	public void CastingReturnAfterTheAdRestoresTheCastingView()
	{
		Build(FreeFishing);
		StageCameraManager cameras = Cameras();
		GameObject[] buttons = { Obj("PadButtons", null, false), Obj("FightButtons", null, false), Obj("ShotButtons") };
		gui.m_CommonGUI = Ui<CommonGUI>("CommonGUI", null);
		Set(gui.m_CommonGUI, "m_ButtonSet", buttons);
		GameObject pause = Obj("PauseButton", null, false);
		Set(gui, "m_PauseButton", pause);
		// With the fish searcher on, a Big stage fish shows its searcher icon.
		Singleton<ItemManager>.Instance.SetFlag(ItemManager.ItemType.FishSearcher, true);
		GameObject searcher = Obj("SearcherIcon");
		Fish big = Make<Fish>("StageFish", false);
		Set(big, "m_SearcherIcon", searcher);
		big.SetSizeType(Size.Big);
		big.gameObject.SetActive(true);
		FishManager.Instance.EntryFish(big, true);
		Fish fish = Catch(BlackBass, Size.Middle);
		EngineLoop.Step();
		// After the catch the icon shows and the landing light is on.
		Assert.True(searcher.activeSelf && lit.gameObject.activeSelf);

		landing.SendMessage("CastingReturn");
		// One rectangle ad shown and one interstitial requested, with closeRectangle as its
		// action.
		Assert.Equal((1, 1, "closeRectangle"), (TormeToRectangle.Instance.DisplayCount, AdMobInterstitialManager.Instance.RequestCount, AdMobInterstitialManager.Instance.ActionMethod));
		Assert.True(SoundManager.Instance.IsPlayingSE("seCancel"));
		Assert.True(StageFlow.Instance.IsTimeTimer && gui.FightEndTouchFlag);
		Assert.False(root.activeSelf);
		// Only the first button set is shown again, together with the pause button.
		Assert.Equal(new[] { true, false, false }, System.Array.ConvertAll(buttons, b => b.activeSelf));
		Assert.True(pause.activeSelf);
		Assert.Equal(StageCameraManager.CameraType.CastingCamera, cameras.getCameraType_Type());
		Assert.True(cameras.IsCameraActive(StageCameraManager.CameraType.CastingCamera));
		Assert.False(cameras.IsCameraActive(StageCameraManager.CameraType.PlayerCamera));
		Assert.True(under.gameObject.activeSelf && !lit.gameObject.activeSelf);
		EngineLoop.Step();
		// One step later the landed fish is destroyed, which a Unity object's bool test reports as
		// false, and FightFish is cleared.
		Assert.False(fish);
		Assert.Null(FishManager.Instance.FightFish);
		Assert.True(searcher.activeSelf);
		EngineLoop.Run(0.1f);
		// The searcher icon hides within 0.1 s.
		Assert.False(searcher.activeSelf);
	}

	[Fact]
	public void WithAdsRemovedTheReturnSkipsTheAd()
	{
		Build(FreeFishing);
		StageCameraManager cameras = Cameras();
		// BuyUpgrade set: no ad is shown or requested, and the normal button sound plays.
		game.PlayerData.BuyUpgrade = true;
		Catch(BlackBass, Size.Middle);

		landing.SendMessage("CastingReturn");
		Assert.Equal((0, 0), (TormeToRectangle.Instance.DisplayCount, AdMobInterstitialManager.Instance.RequestCount));
		Assert.True(SoundManager.Instance.IsPlayingSE("seButton"));
		Assert.Equal(StageCameraManager.CameraType.CastingCamera, cameras.getCameraType_Type());
		Assert.False(root.activeSelf);
	}

	[Fact]
	public void ShareShowsTheLogoForTwoSeconds()
	{
		Build(FreeFishing);
		Catch(BlackBass, Size.Big);
		Assert.True(share.activeSelf);
		tk2dButton button = share.AddComponent<tk2dButton>();
		button.targetObject = landing.gameObject;
		button.messageName = "TouchShareButton";

		button.Press();
		Assert.True(logo.activeSelf);
		// While the logo shows, the share button and clock hide.
		Assert.False(share.activeSelf || clock.activeSelf);
		EngineLoop.Run(1.9f);
		Assert.True(logo.activeSelf);
		EngineLoop.Run(0.2f);
		// After 2 s the logo hides, the share button stays hidden and the clock returns.
		Assert.False(logo.activeSelf || share.activeSelf);
		Assert.True(clock.activeSelf);
	}

	/// <summary>
	/// The mission's treasure manager with five boxes, each a trigger with a model that fades.
	/// </summary>
	static TreasureManager Boxes(int count = 5)
	{
		TreasureManager manager = Make<TreasureManager>("TreasureManager", false);
		for (int i = 0; i < count; i++)
		{
			GameObject box = Obj("Box" + i, manager.transform);
			// Boxes 10 apart on x, each a trigger with a Rigidbody, and a model with an
			// UnderWaterFish component.
			box.transform.position = new Vector3(i * 10f, 0f, 0f);
			box.AddComponent<Rigidbody>();
			box.AddComponent<BoxCollider>().isTrigger = true;
			Set(box.AddComponent<TreasureBox>(), "m_ObjectModel", new[] { Ui<MeshRenderer>("Model", box.transform).gameObject.AddComponent<UnderWaterFish>() });
		}
		manager.gameObject.SetActive(true);
		EngineLoop.Step();
		return manager;
	}

	static GameObject Diver(string tag)
	{
		GameObject diver = Obj("Diver", null, false);
		// The tag is set while inactive, and the diver is placed 100 up, far from any box, before
		// it becomes active.
		diver.tag = tag;
		diver.AddComponent<Rigidbody>();
		diver.AddComponent<BoxCollider>();
		diver.transform.position = new Vector3(0f, 100f, 0f);
		diver.SetActive(true);
		return diver;
	}

	[Fact]
	public void PickingUpTheTreasureBoxesClearsTheMission()
	{
		Build(Mission);
		game.MissionIndex = 7;
		TreasureGUI overlay = Make<TreasureGUI>("TreasureGUI", false);
		Set(overlay, "m_GUIEffects", overlay.gameObject.AddComponent<ParticleSystem>());
		Set(gui, "m_TreasureGUI", overlay);
		TreasureManager manager = Boxes();
		TreasureBox[] shown = Object.FindObjectsOfType<TreasureBox>();
		// Mission 7 shows three of the five boxes, moved to the scene root; two stay under the
		// manager.
		Assert.Equal(3, shown.Length);
		Assert.Equal(2, manager.transform.childCount);
		Assert.All(shown, b => Assert.Null(b.transform.parent));

		GameObject diver = Diver("Player");
		foreach (TreasureBox box in shown)
		{
			// Moving the diver onto a box and stepping picks it up and opens the overlay.
			diver.transform.position = box.transform.position;
			EngineLoop.Step();
			Assert.True(overlay.gameObject.activeSelf);
		}
		Assert.Equal(3, TreasureManager.Instance.TreasureGetCount);
		Assert.True(gui.IsClear);
		Renderer model = shown[2].GetComponentInChildren<Renderer>();
		EngineLoop.Run(0.5f);
		// Half a second in, the model is fading.
		Assert.InRange(model.material.color.a, 0.3f, 0.7f);
		Assert.False(clear.activeSelf);
		EngineLoop.Run(1.1f);
		Assert.False(overlay.gameObject.activeSelf);
		// The overlay hides and the clear screen opens; every box is destroyed.
		Assert.True(clear.activeSelf);
		Assert.All(shown, b => Assert.False(b));
	}

	[Fact]
	public void OnlyThePlayerPicksUpBoxesAndFreeFishingHasNone()
	{
		Build(Mission);
		game.MissionIndex = 7;
		Boxes();
		TreasureBox box = Object.FindObjectsOfType<TreasureBox>()[0];
		// An untagged object on a box picks up nothing, and the box stays.
		Diver("Untagged").transform.position = box.transform.position;
		EngineLoop.Step();
		Assert.Equal(0, TreasureManager.Instance.TreasureGetCount);
		Assert.True(box);

		EngineLoop.Reset();
		Build(FreeFishing);
		Boxes();
		EngineLoop.Step();
		// Free fishing shows no box.
		Assert.Empty(Object.FindObjectsOfType<TreasureBox>());

		// Mission 0 asks for 3 fish, more than the stage's 2 boxes, and shows none of them.
		EngineLoop.Reset();
		Build(Mission);
		Boxes(2);
		Assert.Empty(EngineLoop.Exceptions);
		Assert.Empty(Object.FindObjectsOfType<TreasureBox>());
	}

	[Fact]
	public void FreeFishingCatchesScoreTheirPointsAndTheStageKeepsItsBestWhichOpensTheNextStage()
	{
		Build(FreeFishing);
		game.setCourseType(GameManager.CourseType.Course02);
		game.GetFreeFishingInfo().startTimeHour = 5;
		game.GetFreeFishingInfo().endTimeHour = 8;
		Assert.Equal(("0", "0"), (now.text, best.text));
		landing.OpenStart();
		Catch(BlackBass, Size.Small);
		Catch(SmallmouthBass, Size.Big);
		// A Small black bass and a Big smallmouth bass give 500 points in all, which is also the
		// best.
		Assert.Equal(("500", "500"), (now.text, best.text));

		EngineLoop.Reset();
		game = Boot();
		// The best is saved under stage index 4.
		Assert.Equal(500, game.PlayerData.StagePoint[4]);
		game.GameStatus = FreeFishing;
		game.setCourseType(GameManager.CourseType.Course02);
		StageSelect s = BuildStageSelect();
		s.Root.SetActive(true);
		EngineLoop.Step();
		Assert.Equal(new[] { "500", "500" }, Thema(s, 0)[1..]);
		s.Free.gameObject.SendMessage("PressTimeZoneRight");
		EngineLoop.Step();
		// After a time-zone change the go button shows and the upgrade button does not.
		Assert.True(On(s.Go) && !On(s.Upgrade));
		s.Go.GetComponent<tk2dButton>().Press();
		Assert.True(s.Condition.activeSelf);

		EngineLoop.Reset();
		Build(FreeFishing);
		game.setCourseType(GameManager.CourseType.Course02);
		game.GetFreeFishingInfo().startTimeHour = 5;
		game.GetFreeFishingInfo().endTimeHour = 8;
		Catch(BlackBass, Size.Small);
		// A new session starts at 0: the Small bass gives 100, and the best stays 500.
		Assert.Equal(("100", "500"), (now.text, best.text));
		Assert.Equal(500, game.getStagePoint());
	}

	[Fact]
	public void TheStartBannerBouncesInAndHides()
	{
		ProductionManager production = Make<ProductionManager>("ProductionManager", false);
		ScaleBouncingAnimation banner = Make<ScaleBouncingAnimation>("GameStart", false);
		Set(banner, "m_EndTarget", production.gameObject);
		Set(banner, "m_EndMessage", "EndGameStartAnimation");
		Set(production, "gameStart", banner);
		Set(production, "isGameStartExist", true);
		production.gameObject.SetActive(true);

		production.GameStartAnimation();
		Assert.True(banner.gameObject.activeSelf);
		Assert.Equal(Vector3.zero, banner.transform.localScale);
		EngineLoop.Run(1.4f);
		// The banner grows from scale 0 to 1 within 1.4 s.
		Assert.Equal(Vector3.one, banner.transform.localScale);
		Assert.True(banner.gameObject.activeSelf && production.GameStartExist);
		EngineLoop.Run(0.2f);
		// By 1.6 s the banner hides and the end message clears GameStartExist.
		Assert.False(banner.gameObject.activeSelf || production.GameStartExist);
	}

	[Fact]
	public void TheCongratulationsPopupHidesAfterItsBounce()
	{
		CongratulationsGUI popup = Make<CongratulationsGUI>("CongratulationsGUI", false);
		ScaleBouncingAnimation window = Make<ScaleBouncingAnimation>("Window", false);
		window.transform.parent = popup.transform;
		Set(window, "m_EndTarget", popup.gameObject);
		Set(popup, "m_GUIObject", window.gameObject);
		popup.gameObject.SetActive(true);

		popup.CongratulationsGUIActive();
		Assert.True(window.gameObject.activeSelf);
		EngineLoop.Run(1.9f);
		Assert.True(window.gameObject.activeSelf);
		EngineLoop.Run(0.2f);
		// The window hides between 1.9 s and 2.1 s after the popup opens.
		Assert.False(window.gameObject.activeSelf);
	}

	[Fact]
	public void ThePauseButtonsOpenAndCloseTheDialogs()
	{
		PauseMenu menu = Make<PauseMenu>("PauseMenu", false);
		GameObject retry = Obj("RetryWindow", menu.transform, false), retire = Obj("RetireWindow", menu.transform, false);
		Set(menu, "retryWindow", retry);
		Set(menu, "retireWindow", retire);
		menu.gameObject.SetActive(true);
		void Press(string message)
		{
			// Each press makes a new button sending the named message to the menu.
			tk2dButton button = Ui<tk2dButton>(message, menu.transform);
			button.targetObject = menu.gameObject;
			button.messageName = message;
			button.Press();
		}

		Press("OpenRetryWindow");
		Assert.True(retry.activeSelf && !retire.activeSelf);
		Press("CloseRetryWindow");
		Press("OpenRetireWindow");
		Assert.True(retire.activeSelf && !retry.activeSelf);
		Press("CloseRetireWindow");
		Assert.False(retire.activeSelf);
	}
}
