/*
 * Checks that the game's data tables, filled with rows in a test scene, give the scripts the
 * values they expect. Table creates a component, sets its row field and only then activates it.
 * With sets one field and hands the object back so it can be built inline. Npcs and NpcData build
 * NPC tables and a mission NPC asset from them. Most tests call Scene.Boot, sometimes handing it a
 * table as a named field, and then query GameManager, the singletons or the tables themselves. The
 * language tests change the shared Application.systemLanguage, so the German test puts English
 * back in a finally block.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Course = GameManager.CourseType;

public class TableTests : EngineTest
{
	/// <summary>
	/// A scene table: its rows set as serialized data before it wakes.
	/// </summary>
	static T Table<T>(string field, object rows) where T : Component
	{
		T table = Scene.Make<T>(typeof(T).Name, false);
		Scene.Set(table, field, rows);
		// Activation comes after Scene.Set, so the rows are already in place when the component
		// runs its start-up code.
		table.gameObject.SetActive(true);
		return table;
	}


	/// <summary>
	/// Returns the same object it was given, which lets Npcs and NpcData set private fields inside
	/// one expression.
	/// </summary>
	static T With<T>(T target, string field, object value)
	{
		Scene.Set(target, field, value);
		return target;
	}

	/// <summary>
	/// Rows carry only a name, and they keep the argument order, so Npcs("Ken", "Mio") puts Ken at
	/// index 0 and Mio at index 1.
	/// </summary>
	static NPCInfoTbl Npcs(params string[] names)
	{
		return With(new NPCInfoTbl(), "m_NPCInfo", names.Select(n => new NPCInfoTbl.NPCInfo { Name = n }).ToArray());
	}

	static MissionNPCExcelData NpcData()
	{
		// The stage rows give Ken 30 and Mio 60; FindParameter(0, "Mio") reads the 60.
		NPCInfoTbl.NpcFishingData[] rows = { new NPCInfoTbl.NpcFishingData { Name = "Ken", fishCatchEstablishment = 30 }, new NPCInfoTbl.NpcFishingData { Name = "Mio", fishCatchEstablishment = 60 } };
		// Ken gets level 1 and Mio level 2, and time slot t holds level * 10 + t. Ken's row runs
		// 10, 11, 12 and so on, and Mio's runs 20, 21, 22; slot 2 of level index 1 is therefore
		// 22.
		SpeedFishNpcData.LevelNpcTable[] levels = new[] { "Ken", "Mio" }.Select((n, l) => new SpeedFishNpcData.LevelNpcTable
		{
			Name = n,
			NpcLevel = l + 1,
			TimeNpcTable = Enumerable.Range(0, SpeedFishNpcData.AfterTimeNum).Select(t => new SpeedFishNpcData.TimeNpcTable { fishCatchEstablishment = (l + 1) * 10 + t }).ToArray(),
		}).ToArray();
		MissionNPCExcelData data = ScriptableObject.CreateInstance<MissionNPCExcelData>();
		Scene.Set(data, "m_StageNpcInfoTable", new[] { With(new StageNpcInfoTable(), "m_NpcFishingData", rows) });
		Scene.Set(data, "m_SpeedFishNpcData", new[] { With(new SpeedFishNpcData(), "m_LevelNpcTable", levels) });
		return data;
	}

	[Fact]
	public void DefineTableHandsTheNineSettingsToTheScripts()
	{
		Scene.Boot();
		DefineTable define = Singleton<DefineTable>.Instance;

		Assert.Equal("placeholder-client-key-release", define.NetworkParame.NCMB_ClientKey[2]);
		// 55 is the highest value that passes at 3, and 56 already fails, so the pair pins the
		// boundary.
		Assert.True(define.FishParame.GetCompliance(55, 3));
		Assert.False(define.FishParame.GetCompliance(56, 3));
		Assert.Equal("Get at Lv {0}", define.GameParame.GetTackleLevelText());
		Assert.Equal("Map_", define.MapParameter.MapSceneHeaderName);
		Assert.Equal(15f, define.CameraParame.InitCameraAngle);
		Assert.Equal(2f, define.LureParame.EnhancementLimitPower_Max(2f));
		Assert.Equal(0.5f, define.PlayerParame.GetEXPCorrection(10));
		// Attack: base 10, +2 for each of the first ten levels, +3 after.
		Assert.Equal(10 + 10 * 2 + 2 * 3, define.PlayerParame.GetAttackParameter(12));
		// Picks the fog colour with only the camera type set, the underwater fight camera, and all
		// other arguments 0.
		Assert.Equal(new Color(0.1f, 0.35f, 0.3f, 1f), define.MapColorParame.CameraFogColor(0, 0, 0, (int)StageCameraManager.CameraType.UnderwaterFightCamera));
		Assert.Equal("icon_status_vs_jp", define.MenuParameter.GetStatusIconName(2));
		Assert.Equal("", define.MenuParameter.GetStatusIconName(4));
	}

	[Fact]
	public void InitialFishingPointsFillTheShallowTable()
	{
		Scene.Boot();
		AppInitFishPoint points = Scene.Make<AppInitFishPoint>("AppInitFishPoint");

		// The shallow probability table is two-dimensional and is filled when the component is
		// made.
		Assert.Equal(35, points.mSpotFishNumProbabilityShallow[1, 1]);
		Assert.Equal(5, points.mSpotFishNumProbabilityShallow[3, 3]);

		// A second copy is made, and the check waits one engine step. Unity's bool conversion is
		// false for a destroyed object, so the test expects the duplicate gone while Instance
		// keeps the first.
		GameObject again = Scene.Make<AppInitFishPoint>("AppInitFishPoint").gameObject;
		EngineLoop.Step();
		Assert.False(again);
		Assert.Same(points, AppInitFishPoint.Instance);
	}

	[Fact]
	public void MissionTournamentAndNpcTablesAnswerFromTheScene()
	{
		TournamentDataTbl tournaments = Table<TournamentDataTbl>("m_TournamentData", new[] { new TournamentDataTbl.TournamentData { course = Course.Course03, KeeperSize_cm = 30f } });
		// The tournament table reaches GameManager as the m_TournamentDataTbl field given to Boot.
		GameManager game = Scene.Boot(("m_TournamentDataTbl", tournaments));
		game.GameStatus = GameManager.GameStatusNum.Mission;
		game.setCourseType(Course.Course03);
		Assert.Equal(60, game.GetMissionInformation.necessaryFishLength);
		// In Mission mode the keeper size for Course03 is 20. In Tournament mode the same course
		// gives 30, taken from the table row, so KeeperSize depends on GameStatus.
		Assert.Equal(20f, game.KeeperSize);
		game.GameStatus = GameManager.GameStatusNum.VS;
		game.MissionIndex = 1;
		Assert.Equal(GameManager.ConditionType.VS_SpeedFishingNum, game.GetMissionInformation.conditionType);
		for (Course c = Course.Course01; c <= Course.Course04; c++)
		{
			game.setCourseType(c);
			// Any is added to the list so that targets naming no particular fish also pass the
			// check.
			FishManager.FishType[] kinds = game.GetFreeMapInfoPoint().FishType.Append(FishManager.FishType.Any).ToArray();
			// Every target of the first ten missions and the first five VS entries must be a fish
			// the course's free map offers.
			var missions = Enumerable.Range(0, 10).Select(game.GetMissionInfo).Concat(Enumerable.Range(0, 5).Select(game.GetVSInfo));
			Assert.All(missions.SelectMany(m => m.targetFishName), k => Assert.Contains(k, kinds));
		}
		game.GameStatus = GameManager.GameStatusNum.Tournament;
		Assert.Equal(30f, game.KeeperSize);
		Assert.Equal(Course.Course03, game.GetTournamentData.course);

		var conditions = Table<TournamentConditionInfoTbl>("m_TournamentConditionInfo", new[] { new TournamentConditionInfoTbl.TournamentConditionInfo { startTimeHour = 5, weather = GameManager.Weather.Rainy } });
		Assert.Equal(GameManager.Weather.Rainy, conditions.getFishInfo(0).weather);
		var rivals = Table<TournamentNpcDataTbl>("m_TournamentNpcData", new[] { new TournamentNpcDataTbl.TournamentNpcData { mPlayerName = "Ken", mTournamentNpcFishData = new[] { new TournamentNpcDataTbl.TournamentNpcFishData { playDataTime = 90, playDataWeight = 1800 } } } });
		Assert.Equal(1800, rivals.getTournamentNpcData(0).mTournamentNpcFishData[0].playDataWeight);
		MissionInfoReleaseTbl.MissionInfoRelease release = new MissionInfoReleaseTbl.MissionInfoRelease();
		release.MissionData[2] = 4;
		// Only slot 2 is set, and the test expects getMissionDataNum to count that one slot.
		Assert.Equal(1, Table<MissionInfoReleaseTbl>("m_MissionInfo", new[] { release }).getMissionInfoRelease(0).getMissionDataNum());
		// Fixing a row at five slots leaves the new slots empty.
		var shortRows = Table<MissionInfoReleaseTbl>("m_MissionInfo", Enumerable.Range(0, 10).Select(i => new MissionInfoReleaseTbl.MissionInfoRelease { MissionData = new[] { 3 } }).ToArray());
		// SendMessage calls OnValidate by name, which is the step that pads each short row to five
		// slots. Row 9, the last of ten, is checked.
		shortRows.SendMessage("OnValidate");
		Assert.Equal(new[] { 3, -1, -1, -1, -1 }, shortRows.getMissionInfoRelease(9).MissionData);

		Table<NPCInfoTblManager>("m_npcInfoTbl", new[] { Npcs("Ken", "Mio"), Npcs("Rod") });
		// The manager's list is indexed by the course cast to int. Course02 reaches the second
		// table (Rod), and Course01 reaches the first (Ken, Mio).
		Assert.Equal("Rod", Singleton<NPCInfoTblManager>.Instance.GetNPCInfoTbl((int)Course.Course02).getFishInfo(0).Name);
		Assert.Equal("Mio", Singleton<NPCInfoTblManager>.Instance.GetNPCInfoTbl((int)Course.Course01).getFishInfo(1).Name);
		var challenge = Table<NPCChallengeFishTbl>("m_NpcFishInfo", new[] { new NPCChallengeFishTbl.NpcFishInfo { fishName = FishManager.FishType.Pike, fishOnEstablishment = 40 } });
		Assert.Equal(FishManager.FishType.Pike, challenge.getFishInfo(0).fishName);
		var faces = Table<NPCFaceModelTbl>("m_FaceModelTbl", new[] { new NPCFaceModelTbl.FaceModelTbl { faceUseModel = "face_00" }, new NPCFaceModelTbl.FaceModelTbl { faceUseModel = "face_01" } });
		Assert.Equal("face_01", faces.getFaceModelTbl(1).faceUseModel);
		var stops = Table<NPCMovePosTbl>("m_NPCMovePos", new[] { new NPCMovePosTbl.NPCMovePos { mPos = new Vector3(4, 0, 9), mRotation = new Vector3(0, 90, 0) } });
		Assert.Equal(new Vector3(4, 0, 9), stops.getNPCMovePos(0).mPos);

		MissionNPCExcelData npcData = NpcData();
		Assert.Equal(60, npcData.FindParameter(0, "Mio").fishCatchEstablishment);
		Assert.Equal(22, npcData.FindSpeedFishParameter(0, 1, 2).fishCatchEstablishment);
		Assert.Equal(13, npcData.FindSpeedFishParameter(0, "Ken", 3).fishCatchEstablishment);
		BaseNPCExcelData baseNpc = With(ScriptableObject.CreateInstance<BaseNPCExcelData>(), "m_NpcInfoTable", Npcs("Ken"));
		Assert.Equal("Ken", baseNpc.NpcInfoTable.getFishInfo(0).Name);
	}

	[Fact]
	public void NpcLookupsPastTheTablesClampOrFallBack()
	{
		NPCInfoTbl course = Npcs("Ken", "Mio");
		// Indexes past either end clamp: 7 gives the last row (Mio), and -1 gives the first (Ken).
		Assert.Equal("Mio", course.getFishInfo(7).Name);
		Assert.Equal("Ken", course.getFishInfo(-1).Name);

		MissionNPCExcelData npcData = NpcData();
		// An unknown name falls back to the first row, Ken's 30.
		Assert.Equal(30, npcData.FindParameter(0, "Nobody").fishCatchEstablishment);
		// Slot 9 is past the end of Mio's time table, and the test expects 26, the value of slot
		// 6.
		Assert.Equal(26, npcData.FindSpeedFishParameter(0, 1, 9).fishCatchEstablishment);
		// An unknown name uses Ken's level row, and slot 6 there is 10 + 6 = 16.
		Assert.Equal(16, npcData.FindSpeedFishParameter(0, "Nobody", 6).fishCatchEstablishment);
	}

	[Fact]
	public void PlayerShopAndStageTablesAnswerFromTheScene()
	{
		// Experience thresholds are 0, 50 and 120 for levels 1 to 3.
		PlayerExpTbl exp = Table<PlayerExpTbl>("m_PlayerExpInfo", new[] { 0, 50, 120 }.Select(e => new PlayerExpTbl.PlayerExp { m_exp = e }).ToArray());
		GameManager game = Scene.Boot(("m_PlayerExpTbl", exp));
		// 60 experience passes 50 but not 120, so the player rises to level 2 with no tackle
		// release. Adding 1000 more reaches 1060, which gives level 3 and a tackle release.
		Assert.True(game.AddPlayerExp(60, out bool tackle, out bool course));
		Assert.Equal(2, game.PlayerLV);
		Assert.False(tackle);
		Assert.True(game.AddPlayerExp(1000, out tackle, out course));
		Assert.Equal(3, game.PlayerLV);
		Assert.True(tackle);

		PlayerInfoData player = Singleton<PlayerManager>.Instance.PlayerInfoData;
		Assert.Equal(10f, player.Stamina.FightDecreaseStamina[1]);
		Assert.Equal(TackleManager.TackleStyle.Amateur, player.TackleStatus[2].ReleaseRank);
		Assert.Equal(52f, player.TackleStatus[2].CastLength);
		Assert.Equal(20, player.Spear.SpearIndividual[1].SpearNum);

		Assert.Equal(3, game.MapExcelData.GetSurvivalInfoNum(Course.Course02, 3));
		// Course04 with 4 gives -1, while Course02 with 3 gives a count.
		Assert.Equal(-1, game.MapExcelData.GetSurvivalInfoNum(Course.Course04, 4));
		game.setCourseType(Course.Course03);
		Assert.Equal(10, game.GetFreeMapInfoPoint().ReleaseLv);
		Assert.Equal(FishManager.FishType.Seabass, game.GetFreeMapInfoPoint().FishType[0]);

		// This table takes a single row rather than an array, and getShopInfo takes no index.
		var shop = Table<ShopInfoTbl>("m_ShopInfo", new ShopInfoTbl.ShopInfo { boatPrice = new[] { 0, 500, 1200 }, strengtheningInfo = new[] { new ShopInfoTbl.LureStrengtheningInfo { appealPower = new[] { 1, 2 } } } });
		Assert.Equal(1200, shop.getShopInfo().boatPrice[2]);
		var tutorial = Table<TutorialInitTbl>("m_TutorialInit", new TutorialInitTbl.TutorialInit { RoutePoint = new[] { Vector3.zero, new Vector3(0, 0, 20) }, NextStateLength = 3f });
		Assert.Equal(new Vector3(0, 0, 20), tutorial.getTutorialInit().RoutePoint[1]);
		var menu = Table<SettingMenuTransTbl>("m_SettingMenuTransTbl", new[] { new SettingMenuTransTbl.SettingMenuTrans(), new SettingMenuTransTbl.SettingMenuTrans { BoatPos = new Vector3(1, 2, 3) } });
		Assert.Equal(new Vector3(1, 2, 3), menu.getSettingMenuTransTbl(1).BoatPos);
		var boats = Table<SettingBoatParamPositionTbl>("m_SettingBoatParamPosition", new[] { new SettingBoatParamPositionTbl.SettingBoatParamPosition { NpcData = new[] { new SettingBoatParamPositionTbl.SettingNpcBoatParamPosition(), new SettingBoatParamPositionTbl.SettingNpcBoatParamPosition { BoatPos = new Vector3(5, 0, 5) } } } });
		Assert.Equal(new Vector3(5, 0, 5), boats.getSettingNpcBoatParamPositioTbl(0, 1).BoatPos);
		var maps = Table<MapInfoTbl>("m_MapInfo", new[] { new MapInfoTbl.MapInfo(), new MapInfoTbl.MapInfo { isBoat = true, point = new[] { new MapInfoTbl.PointInfo { mapName = "Map_01", mapSegment = 1 } } } });
		// Rows are indexed by course, so Course02 reads the second row, the one with a boat and a
		// point.
		Assert.Equal("Map_01", maps.GetMapInfo(Course.Course02).point[0].mapName);
		Assert.Equal(0.2f, maps.getWaterSpeed(5));
	}

	[Fact]
	public void UsEnglishGetsTheUsUnitsOfTheTable()
	{
		// The language is set before Boot, and the test leaves it English after it finishes.
		Application.systemLanguage = SystemLanguage.English;
		GameManager game = Scene.Boot();
		// In English, 2 becomes 4.4 and 40 becomes 15.7. An input of 7 gives -1.
		Assert.Equal(4.4f, game.LocalizeInfo.GetLbsToGlamb(2));
		Assert.Equal(15.7f, game.LocalizeInfo.GetFtToLength(40));
		Assert.Equal(-1f, game.LocalizeInfo.GetLbsToGlamb(7));
	}

	[Fact]
	public void OtherLanguagesKeepTheMetricValues()
	{
		try
		{
			Application.systemLanguage = SystemLanguage.German;
			GameManager game = Scene.Boot();
			Assert.Equal(2f, game.LocalizeInfo.GetLbsToGlamb(2));
			// With a German system language, both conversions return their input unchanged.
			Assert.Equal(40f, game.LocalizeInfo.GetFtToLength(40, true));
		}
		finally
		{
			// The language is reset even when an assertion fails, so later tests start with
			// English.
			Application.systemLanguage = SystemLanguage.English;
		}
	}
}
