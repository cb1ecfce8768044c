/*
 * Tests of fish generation: fishing spots that fill their schools from weighted draws, a stage
 * that adds sharks and refills lost fish on timers, mission stages that place a boss or treasure
 * sharks, the lookups of the fish data tables, and the aquarium tank. The helpers build
 * GameObjects inactive, fill private fields by name through Scene.Set, and only then activate
 * them, so each component's setup sees a complete object. Each test boots a GameManager and sets
 * its game status before any spot or stage goes active, because the fill reads that status when it
 * runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FishTests : EngineTest
{
	/// <summary>
	/// A spot whose tables each have one nonzero entry, so every draw is fixed and the counts can
	/// be asserted exactly. It is returned inactive: callers change tables first and then activate
	/// it, which fills it.
	/// </summary>
	static GenerationProbability Spot()
	{
		GenerationProbability spot = Scene.Spot(FishManager.FishType.BlackBass, FishManager.FishType.SmallmouthBass, FishManager.FishType.Bluegill);
		// Only the third entry has weight, and the first test sees it as three target fish.
		spot.mSpotFishNumProbabilityShallow = new[] { 0, 0, 100 };
		spot.mSpotTargetFishKindNum = 2;
		spot.mSpotTargetFishKind = new[] { FishManager.FishType.BlackBass, FishManager.FishType.SmallmouthBass };
		// All target weight is on black bass; smallmouth bass has a school but 0 weight, so it
		// stays empty.
		spot.mSpotTargetProbability = new[] { 100, 0 };
		spot.mSpotNonTargetFishNumProbabilityShallow = new[] { 0, 100 };
		spot.mSpotNonTargetFishNumProbability = new[] { 100 };
		spot.mSpotNonTargetFishNumProbability2 = new[] { 100 };
		spot.mSpotNonTargetFishKindNum = 1;
		spot.mSpotNonTargetFishKind = new[] { FishManager.FishType.Bluegill };
		spot.mSpotNonTargetProbability = new[] { 100 };
		// Only the second size entry has weight, which the first test reads back as SizeType.Big
		// on every fish.
		spot.mSpotFishSizeProbability = new[] { 0f, 100f, 0f, 0f };
		return spot;
	}

	static Fish[] FishOf(GenerationProbability spot, FishManager.FishType kind)
	{
		// Fish of a kind hang under the child named InitPosChildName plus the kind, the same name
		// School gives its object; that child must exist, and an empty result means its school
		// drew no fish.
		return spot.transform.Find(Bass3Define.InitPosChildName + kind).GetComponentsInChildren<Fish>();
	}

	// A fish prefab of a kind, kept under an inactive holder so that, like a prefab asset, it never runs.
	static Fish Prefab(Transform holder, FishManager.FishType kind)
	{
		GameObject prefab = new GameObject(kind + "Prefab");
		prefab.transform.parent = holder;
		Fish fish = prefab.AddComponent<Fish>();
		prefab.AddComponent<SchoolChild>();
		// The kind sits in the private field m_FishType, which getFishType reads back in the
		// aquarium tests.
		Scene.Set(fish, "m_FishType", kind);
		return fish;
	}

	// A school of one kind at a point of a stage (or spot) that is still inactive.
	static SchoolController School(GameObject stage, FishManager.FishType kind, Vector3 position)
	{
		GameObject holder = new GameObject("Prefabs");
		// The holder stays inactive, so the prefab's Fish and SchoolChild never run and only serve
		// as templates to copy.
		holder.SetActive(false);
		// The prefab array is indexed by kind value, so it is sized kind + 1 and only the kind's
		// own slot is filled; the other slots stay null.
		Fish[] prefabs = new Fish[(int)kind + 1];
		prefabs[(int)kind] = Prefab(holder.transform, kind);
		// The school is named like a spot's child, so FishOf and the stage's generation find it by
		// kind.
		GameObject school = new GameObject(Bass3Define.InitPosChildName + kind);
		school.transform.parent = stage.transform;
		school.transform.position = position;
		SchoolController controller = school.AddComponent<SchoolController>();
		Scene.Set(controller, "m_FishPrefab", new SchoolController.FishPrefabData { FishPrefab = prefabs });
		Scene.Set(controller, "m_AddFishType", new[] { kind });
		return controller;
	}

	static void Catch(Fish fish)
	{
		// Draining far more life than any fish has, then calling CheckFishOn, lands the fish;
		// after that IsFished is true and Swimming no longer counts it.
		fish.FishCurrentLife -= 100000f;
		fish.CheckFishOn();
	}

	static int Swimming(GameObject stage)
	{
		// Counts the fish under the stage not yet fished. GetComponentsInChildren skips inactive
		// objects, so a fish only counts while active.
		return stage.GetComponentsInChildren<Fish>().Count(f => !f.IsFished);
	}

	// A tank of radius 5 and height 2 with a forbidden core of radius 1, and prefabs of the kinds 0..4.
	static AquariumFishGenerator Tank(FishManager.FishType mask = 0)
	{
		GameObject scene = new GameObject("MainMenu");
		GameObject holder = new GameObject("Prefabs");
		holder.SetActive(false);
		holder.transform.parent = scene.transform;
		// Five prefabs for kinds 0 to 4, made in order, so a prefab's index in the array equals
		// its kind value.
		Fish[] prefabs = Enumerable.Range(0, 5).Select(k => Prefab(holder.transform, (FishManager.FishType)k)).ToArray();
		GameObject tank = new GameObject("Aquarium");
		// The tank stays inactive until every field is set; activating it at the end runs the
		// generator's setup once, on complete data.
		tank.SetActive(false);
		tank.transform.parent = scene.transform;
		// A mesh with only the eight corners from Box: 5 out from the centre on x and z and 2 up
		// and down, which the tests read as the wall the fish stay inside.
		tank.AddComponent<MeshCollider>().sharedMesh = new Mesh { vertices = Box(5f, 2f) };
		GameObject forbidden = new GameObject("ForbiddenEntry");
		forbidden.transform.parent = tank.transform;
		// The forbidden core is the same kind of box, 1 out on every axis; the tests expect first
		// placements at least 1 away from the vertical axis.
		forbidden.AddComponent<MeshCollider>().sharedMesh = new Mesh { vertices = Box(1f, 1f) };
		AquariumFishGenerator generator = tank.AddComponent<AquariumFishGenerator>();
		Scene.Set(generator, "m_FishPrefab", new SchoolController.FishPrefabData { FishPrefab = prefabs });
		GameObject summary = new GameObject("FishSummary");
		summary.transform.parent = scene.transform;
		Scene.Set(generator, "m_FishSummary", summary);
		Scene.Set(generator, "m_ForbiddenEntry", forbidden);
		Scene.Set(generator, "m_FishNum", 6);
		GameObject gui = new GameObject("MyWaterTankGUI");
		gui.transform.parent = scene.transform;
		Scene.Set(generator, "m_MyWaterTankGUI", gui);
		// The default mask 0 sets no bit; a mask is a bit set of kind values, as the mask test
		// shows.
		Scene.Set(generator, "m_TargetFishTypeMask", mask);
		tank.SetActive(true);
		// One step of the loop lets the components finish their first-frame work before the test
		// reads the fish.
		EngineLoop.Step();
		return generator;
	}

	static Vector3[] Box(float radius, float height)
	{
		// Every sign of x, y and z in turn, x outermost: eight corners from (-r, -h, -r) to (r, h,
		// r); Box(5, 2) spans x and z from -5 to 5 and y from -2 to 2.
		return new[] { -1f, 1f }.SelectMany(x => new[] { -1f, 1f }.SelectMany(y => new[] { -1f, 1f }.Select(z => new Vector3(x * radius, y * height, z * radius)))).ToArray();
	}

	static float Horizontal(Vector3 position)
	{
		// Distance from the vertical axis through the origin, ignoring height: (3, 7, 4) gives 5.
		return new Vector2(position.x, position.z).magnitude;
	}

	[Fact]
	public void FillAFishingSpotMakesTheFishItsWeightsCallFor()
	{
		GameManager game = Scene.Boot();
		// The status and level are set before the spot goes active, because the fill reads them.
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		game.PlayerData.LV = 10;
		GenerationProbability spot = Spot();
		spot.gameObject.SetActive(true);
		EngineLoop.Step();

		Fish[] bass = FishOf(spot, FishManager.FishType.BlackBass);
		Assert.Equal(3, bass.Length);
		Assert.All(bass, f => Assert.Equal(SchoolChild.SizeType.Big, f.SizeType));
		Assert.All(bass, f => Assert.True(f.Weight > 0 && f.CentimeterSize > 0));
		// Smallmouth bass has 0 target weight, so its school gets no fish.
		Assert.Empty(FishOf(spot, FishManager.FishType.SmallmouthBass));
		Assert.Single(FishOf(spot, FishManager.FishType.Bluegill));
		// One filled point counted, three deep fish (the three targets), and four fish made in
		// all: three bass and one bluegill.
		Assert.Equal(1, game.CountFishingPointNum);
		Assert.Equal(3, game.DeepFishNum);
		Assert.Equal(4, FishManager.Instance.FishAllCreate);

		// With every target weight 0 the draw still ends, on the first kind.
		spot = Spot();
		spot.mSpotTargetProbability = new[] { 0, 0 };
		// Activation alone fills the spot: the assertion that follows needs no step of the loop.
		spot.gameObject.SetActive(true);
		Assert.Equal(3, FishOf(spot, FishManager.FishType.BlackBass).Length);
	}

	[Fact]
	public void NoTargetFishDrawnPlacesTheNonTargetTable()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		GenerationProbability spot = Spot();
		// A one-entry count table of weight 0 draws no target fish.
		spot.mSpotFishNumProbabilityShallow = new[] { 0 };
		spot.gameObject.SetActive(true);

		Assert.Empty(FishOf(spot, FishManager.FishType.BlackBass));
		// The test expects the non-target table then to place two bluegill, and the deep fish
		// count to stay 0.
		Assert.Equal(2, FishOf(spot, FishManager.FishType.Bluegill).Length);
		Assert.Equal(0, game.DeepFishNum);
	}

	[Fact]
	public void AMissingSchoolIsLoggedAndSpawnsNothing()
	{
		Scene.Boot().GameStatus = GameManager.GameStatusNum.FreeFishing;
		GenerationProbability spot = Spot();
		// Pike comes first and takes weight 100, but the spot has no Pike school.
		spot.mSpotTargetFishKind = new[] { FishManager.FishType.Pike, FishManager.FishType.BlackBass };
		spot.mSpotNonTargetFishNumProbabilityShallow = new[] { 0 };
		spot.mSpotNonTargetFishNumProbability = new[] { 0 };
		// Printed captures what is logged while the spot activates.
		string printed = Printed(() => spot.gameObject.SetActive(true));

		// The missing child's name is logged, and neither pike nor any other fish is placed, since
		// the non-target tables are 0 too.
		Assert.Contains(Bass3Define.InitPosChildName + "Pike", printed);
		Assert.Empty(spot.GetComponentsInChildren<Fish>());
	}

	[Fact]
	public void TargetWeightsScaleWithTheEndTimeAndWeather()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		game.PlayerData.LV = 10;
		game.GetFreeFishingInfo().endTimeHour = 6;
		game.GetFreeFishingInfo().weather = GameManager.Weather.Cloudiness;
		GenerationProbability spot = Spot();
		spot.mSpotTargetFishKind = new[] { FishManager.FishType.BlackBass, FishManager.FishType.Bluegill };
		spot.mSpotTargetProbability = new[] { 50, 50 };
		spot.gameObject.SetActive(true);

		// FishGenerationInfo: black bass +30 % from 5 to 8 h and +20 % when cloudy, bluegill +10 % and 0 %.
		Assert.Equal(new[] { 78, 55 }, spot.mSpotTargetProbability);
	}

	// A spot of these target kinds and weights, filled.
	static GenerationProbability Filled(FishManager.FishType[] kinds, params int[] weights)
	{
		GenerationProbability spot = Spot();
		// The kind count is kept equal to the array length, so the draw reads exactly the kinds
		// passed in.
		spot.mSpotTargetFishKindNum = kinds.Length;
		spot.mSpotTargetFishKind = kinds;
		spot.mSpotTargetProbability = weights;
		// Activation fills the spot at once, so mSpotTargetProbability read after the return holds
		// the weights as the game changed them.
		spot.gameObject.SetActive(true);
		return spot;
	}

	[Fact]
	public void AMissionSharesTheAssistWeightAndATournamentSwapsItsTargetToTheTop()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.Mission;
		game.MissionIndex = 0;
		game.PlayerData.LV = 10;
		FishManager.FishType bass = FishManager.FishType.BlackBass, smallmouth = FishManager.FishType.SmallmouthBass, bluegill = FishManager.FishType.Bluegill;

		// The black bass mission's target takes AssistCreateProbability (60) and the other kinds share it.
		Assert.Equal(new[] { 60, 30, 30 }, Filled(new[] { bass, smallmouth, bluegill }, 10, 50, 40).mSpotTargetProbability);
		// A spot without the target gives the whole share to its own kind.
		GenerationProbability without = Filled(new[] { smallmouth }, 50);
		// Smallmouth bass alone takes 60, so every drawn target is smallmouth bass: three of them.
		Assert.Equal(new[] { 60 }, without.mSpotTargetProbability);
		Assert.Equal(3, FishOf(without, smallmouth).Length);

		// Sunny scales the basses by -10 % and bluegill by +10 % to [27, 55, 18]; the black bass
		// tournament's target then swaps weights with the top kind, and a spot without it keeps them.
		game.GameStatus = GameManager.GameStatusNum.Tournament;
		game.TournamentIndex = 0;
		// 30 × 0.9 = 27 and 20 × 0.9 = 18 for the basses, 50 × 1.1 = 55 for bluegill; black bass
		// at index 2 holds 18 and trades with the top 55.
		Assert.Equal(new[] { 27, 18, 55 }, Filled(new[] { smallmouth, bluegill, bass }, 30, 50, 20).mSpotTargetProbability);
		// Without black bass among the kinds the scaled weights [27, 55] stay as they are.
		Assert.Equal(new[] { 27, 55 }, Filled(new[] { smallmouth, bluegill }, 30, 50).mSpotTargetProbability);
	}

	// A free-fishing stage with its clock and the spot of Spot(); inactive until its shark schools are added.
	static StageFishGeneration FreeFishingStage(out GenerationProbability spot)
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		game.PlayerData.LV = 10;
		// The free-fishing clock runs from 6 to 10; the stage timers in the tests below run while
		// StageFlow's timer does.
		game.GetFreeFishingInfo().startTimeHour = 6;
		game.GetFreeFishingInfo().endTimeHour = 10;
		Scene.Make<StageFlow>("StageFlow");
		GameObject stage = new GameObject("Stage");
		stage.SetActive(false);
		spot = Spot();
		// The spot is parented first, so activating it only sets its own flag: it fills when the
		// stage becomes active, after the tests have added the shark schools.
		spot.transform.parent = stage.transform;
		spot.gameObject.SetActive(true);
		return stage.AddComponent<StageFishGeneration>();
	}

	[Fact]
	public void FreeFishingPlacesTheFirstSharkThenAddsSharksAndRefillsWhileTheClockRuns()
	{
		StageFishGeneration generation = FreeFishingStage(out GenerationProbability spot);
		GameObject stage = generation.gameObject;
		// Two shark points, 30 to each side of the origin, each a school of one shark kind.
		School(stage, FishManager.FishType.HammerheadShark, new Vector3(30f, 0f, 0f));
		School(stage, FishManager.FishType.WhiteShark, new Vector3(-30f, 0f, 0f));
		stage.SetActive(true);

		// One first shark, listed in ExtraShark and of a kind the settings mark as attacking.
		Fish shark = Assert.Single(generation.ExtraShark);
		Assert.True(DefineTable.Instance.FishParame.GetAttackFish(shark.getFishType()));
		// Five made: the spot's three bass and one bluegill, plus the shark.
		Assert.Equal(5, FishManager.Instance.FishAllCreate);

		Catch(shark);
		Catch(FishOf(spot, FishManager.FishType.BlackBass)[0]);
		Assert.Empty(generation.ExtraShark);
		// Five swimming before, minus the shark and one bass, leaves three.
		Assert.Equal(3, Swimming(stage));

		// The fish count is checked every 30 s: 3 of 5 left is under 80 %, so the 2 lost fish come back.
		EngineLoop.Run(31f);
		Assert.Equal(5, Swimming(stage));
		// FishAll reads 1 once the stage is back to full.
		Assert.Equal(1f, FishManager.Instance.FishAll);

		// Every 60 s up to 3 sharks come.
		EngineLoop.Run(30f);
		// The wave draws how many sharks come, so the test accepts 1 to 3.
		int sharks = generation.ExtraShark.Count;
		Assert.InRange(sharks, 1, 3);
		Assert.Equal(5 + sharks, Swimming(stage));

		// With the timer stopped, another 61 s adds no shark.
		StageFlow.Instance.IsTimeTimer = false;
		EngineLoop.Run(61f);
		Assert.Equal(sharks, generation.ExtraShark.Count);

		// Settings asking for two first sharks place one at each shark point.
		EngineLoop.Reset();
		generation = FreeFishingStage(out spot);
		// The settings object is in a private field, so reflection fetches it and Scene.Set
		// changes its first-shark count to 2 before the stage goes active.
		Scene.Set(typeof(FishSettingParameter).GetField("m_FishMissionGeneratedCommon", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(DefineTable.Instance.FishParame), "m_InitSharkDecisionNum", 2);
		School(generation.gameObject, FishManager.FishType.HammerheadShark, new Vector3(30f, 0f, 0f));
		School(generation.gameObject, FishManager.FishType.WhiteShark, new Vector3(-30f, 0f, 0f));
		generation.gameObject.SetActive(true);
		Assert.Equal(2, generation.ExtraShark.Count);
	}

	[Fact]
	public void AStageWithOneSharkPointOrNoneKeepsItsWavesAndRefills()
	{
		foreach (int points in new[] { 1, 0 })
		{
			// Each round starts from a reset loop, so fish and sharks of the last round do not
			// remain.
			EngineLoop.Reset();
			StageFishGeneration generation = FreeFishingStage(out GenerationProbability spot);
			if (points == 1) { School(generation.gameObject, FishManager.FishType.WhiteShark, new Vector3(30f, 0f, 0f)); }
			generation.gameObject.SetActive(true);
			Catch(FishOf(spot, FishManager.FishType.BlackBass)[0]);
			Catch(FishOf(spot, FishManager.FishType.BlackBass)[1]);
			// 200 s covers several refill checks and shark waves.
			EngineLoop.Run(200f);

			Assert.Empty(EngineLoop.Exceptions);
			// Counted under the spot only, so sharks are not included: the two caught bass are
			// back and all four fish swim.
			Assert.Equal(4, Swimming(spot.gameObject));
			// One shark point ends at three sharks; with none no shark comes and no exception is
			// thrown.
			Assert.Equal(points == 1 ? 3 : 0, generation.ExtraShark.Count);
		}
	}

	[Fact]
	public void TheRefillPassesOverAPointWithoutKinds()
	{
		StageFishGeneration generation = FreeFishingStage(out GenerationProbability spot);
		// A school without prefab or kinds, placed among the stage's points.
		new GameObject("Rocks").AddComponent<SchoolController>().transform.parent = generation.transform;
		generation.gameObject.SetActive(true);
		foreach (Fish fish in spot.GetComponentsInChildren<Fish>()) { Catch(fish); }
		EngineLoop.Run(31f);
		// With all four spot fish caught, the test expects three back after the check at 30 s,
		// with no failure on the empty school.
		Assert.Equal(3, Swimming(spot.gameObject));
	}

	[Fact]
	public void MissionStagesMarkTheBossNearThePlayerOrMakeTheTreasureSharks()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.Mission;
		game.MissionIndex = 6;
		Scene.Make<Player>("Player");
		GameObject stage = new GameObject("Stage");
		stage.SetActive(false);
		// No free-fishing status here; mission 6 makes the stage look for the boss's point.
		stage.AddComponent<StageFishGeneration>();
		// Half the first rod's cast length (40) from the player.
		SchoolController near = School(stage, FishManager.FishType.BlackBass, new Vector3(15f, 0f, 0f));
		// 25 out, past the 20 that is half the cast length, so this point gets no boss.
		SchoolController far = School(stage, FishManager.FishType.BlackBass, new Vector3(0f, 0f, 25f));
		// Within reach but of another kind than the mission's target, so it gets nothing.
		SchoolController other = School(stage, FishManager.FishType.Bluegill, new Vector3(5f, 0f, 0f));
		stage.SetActive(true);
		EngineLoop.Step();

		Fish boss = Assert.Single(near.GetComponentsInChildren<Fish>());
		Assert.True(boss.IsBoss);
		Assert.Equal(SchoolChild.SizeType.Monster, boss.SizeType);
		// Over 72 cm, the black bass SizeRange total that the data test reads.
		Assert.True(boss.CentimeterSize > 72f);
		Assert.Empty(far.GetComponentsInChildren<Fish>());
		Assert.Empty(other.GetComponentsInChildren<Fish>());
		// A stage whose target points are all out of reach places no boss.
		GameObject remote = new GameObject("RemoteStage");
		remote.SetActive(false);
		remote.AddComponent<StageFishGeneration>();
		// Its only target point is out of reach, so the boss search finds no point.
		far = School(remote, FishManager.FishType.BlackBass, new Vector3(0f, 0f, 25f));
		remote.SetActive(true);
		EngineLoop.Step();
		Assert.Empty(EngineLoop.Exceptions);
		Assert.Empty(far.GetComponentsInChildren<Fish>());

		EngineLoop.Reset();
		game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.Mission;
		game.MissionIndex = 7;
		stage = new GameObject("Stage");
		stage.SetActive(false);
		StageFishGeneration generation = stage.AddComponent<StageFishGeneration>();
		SchoolController sharks = School(stage, FishManager.FishType.WhiteShark, Vector3.zero);
		// The shark school's own chance table; at most two sharks come, as the assertion below
		// allows.
		sharks.mSpotFishNumProbability = new[] { 100, 100, 0 };
		SchoolController bass = School(stage, FishManager.FishType.BlackBass, Vector3.zero);
		// A point with no kinds or prefab is passed over.
		new GameObject("Rocks").AddComponent<SchoolController>().transform.parent = stage.transform;
		stage.SetActive(true);
		EngineLoop.Run(120f);

		// The first shark comes with SharkDecisionMaskRate (50 %), the others with their own chance.
		Assert.InRange(sharks.GetComponentsInChildren<Fish>().Length, 1, 2);
		Assert.Empty(bass.GetComponentsInChildren<Fish>());
		Assert.Empty(generation.ExtraShark);
		// Treasure sharks are not extra sharks and the mission makes no other fish, so
		// FishAllCreate stays 0.
		Assert.Equal(0, FishManager.Instance.FishAllCreate);
	}

	[Fact]
	public void FishDataLookupsGiveTheValuesOfFishInfoAndTheFishSettings()
	{
		Scene.Boot();
		FishExcelData data = FishManager.Instance.FishExcelData;
		FishSizeProbability rare = data.FindFishSizeProbabilityName("Rare");
		Assert.Equal(new[] { 10, 30, 40, 20 }, rare.Probability.Select(p => p.Probability));
		Assert.Equal("Monster", rare.Probability[0].SizeName);
		// A size table name that does not exist gives null.
		Assert.Null(data.FindFishSizeProbabilityName("None"));
		Assert.Equal(new[] { 20, 30, 40 }, data.SelectionSizeProbability[1].Probability);
		Assert.Equal("Small", data.SelectionSizeProbability_Foreign[3].SizeName);
		Assert.Equal(15, data.FishDifferentSizeProbability.First(p => p.FishName == "Marlin").Probability[1].Probability);
		Assert.Equal(new[] { 2f, 1.5f, 0.8f }, data.FishLineOut[1].LineOut);

		// Notice: the fish's chance at 3..6 m (0.45) plus the size's correction for the lure's shape.
		Assert.Equal(50, data.GetFishNoticeProbability(4f, SchoolChild.SizeType.Small, FishManager.FishType.BlackBass, LureAction.LureShapeStatus.Normal));
		// At 4 m a normal lure gives 50 and a big lure 35; a small lure or a distance of 20 m
		// gives 0.
		Assert.Equal(35, data.GetFishNoticeProbability(4f, SchoolChild.SizeType.Small, FishManager.FishType.BlackBass, LureAction.LureShapeStatus.Big));
		Assert.Equal(0, data.GetFishNoticeProbability(4f, SchoolChild.SizeType.Small, FishManager.FishType.BlackBass, LureAction.LureShapeStatus.Small));
		Assert.Equal(0, data.GetFishNoticeProbability(20f, SchoolChild.SizeType.Small, FishManager.FishType.BlackBass, LureAction.LureShapeStatus.Normal));
		Assert.Equal(0.88f, data.GetHookStrengthCorrection(SchoolChild.SizeType.Big, BassLure.LureType.Popper));
		// SizeType.Num, past the real sizes, gives the neutral 1.
		Assert.Equal(1f, data.GetHookStrengthCorrection(SchoolChild.SizeType.Num, BassLure.LureType.Popper));
		Assert.Equal(1f, data.GetPlayerRankSizeCorrection(SchoolChild.SizeType.Big, GameManager.PlayerRankNum.Beginner));
		// Returns a count and puts the size range in the out arguments: Big as min and Middle as
		// max.
		Assert.Equal(1, data.GetMaxMinCreateSizeAndCount(FishManager.FishType.Gar, BaitWindingAreaGenerate.CreateSize.Nomal, out SchoolChild.SizeType min, out SchoolChild.SizeType max));
		Assert.Equal((SchoolChild.SizeType.Big, SchoolChild.SizeType.Middle), (min, max));
		// The third argument is the number of decimal places the float comparison uses.
		Assert.Equal(30f, data.GetOverAppealProbability(2f), 3);
		Assert.Equal(20f, data.GetOverAppealProbability(10f), 3);
		Assert.Equal(1.2f, data.GetTensionSpeedCorrection(5f));
		Assert.Equal(1.5f, data.GetComboDamageRate(9));

		// Action table: [next, previous], built once and kept.
		FishActionProbability.ActionProbability_Parameter action = data.FishActionProbability_.ActionProbabilityParameter[0];
		float[,] table = action.GetParameter();
		Assert.Equal(action.Jump[1], table[3, 1]);
		Assert.Equal(action.Violent[3], table[0, 3]);
		// Jump[1] was 20; the table was built before this change, so it keeps 20 and GetParameter
		// gives back the same instance.
		action.SetJump(new System.Collections.Generic.List<float> { 99f, 99f, 99f, 99f });
		Assert.Same(table, action.GetParameter());
		Assert.Equal(20f, table[3, 1]);

		BassFishData bass = data.BassFishData[(int)FishManager.FishType.BlackBass];
		Assert.Equal(72f, bass.SizeRange[0].Total);
		Assert.Equal(40, bass.CoinNum[0].Reward);

		FishSettingParameter fish = DefineTable.Instance.FishParame;
		// The assist is on up to 5 and off at 6.
		Assert.True(fish.IsAssistActive(5));
		Assert.False(fish.IsAssistActive(6));
		Assert.Equal(new[] { 10f, 40f, 30f, 20f }, fish.GetAssistSize(GameManager.ConditionType.BossMission, 0));
		Assert.Equal(new[] { 5f, 25f, 40f, 30f }, fish.GetAssistSize(GameManager.ConditionType.Solo_FishNum, 0));
		// Tension speed 1.5 at 200 and 1 at 500; the first-tension rule gives 2 at 1 and 1 at 3.
		Assert.Equal(1.5f, fish.ChangeTensionSpeed(200f));
		Assert.Equal(1f, fish.ChangeTensionSpeed(500f));
		Assert.Equal(2f, fish.ChangeTensionSpeedFirst(1f));
		Assert.Equal(1f, fish.ChangeTensionSpeedFirst(3f));
		Assert.True(fish.GetAttackFish(FishManager.FishType.WhiteShark));
		Assert.False(fish.GetAttackFish(FishManager.FishType.Moray));
		// The shark rates change between 9 and 10, and each set sums to 100.
		Assert.Equal(new[] { 60, 30, 10 }, fish.GetSharkCreate_Rate(9));
		Assert.Equal(new[] { 30, 40, 30 }, fish.GetSharkCreate_Rate(10));

		// Escape: only after the wait for the caught count (10 s), when a draw from 20..80 beats the roll.
		int roll = 10;
		float time = 5f;
		// 5 s is under the 10 s wait: false, and the time stays 5.
		Assert.False(fish.IsEscapeShark(ref roll, ref time));
		Assert.Equal(5f, time);
		time = 11f;
		// Roll 10: any draw from 20 to 80 beats it, so true, and the time resets to 0.
		Assert.True(fish.IsEscapeShark(ref roll, ref time));
		Assert.Equal(0f, time);
		roll = 90;
		time = 11f;
		// Roll 90: no draw from 20 to 80 can beat it, so false; the roll comes back as a new value
		// from 0 to 99.
		Assert.False(fish.IsEscapeShark(ref roll, ref time));
		Assert.InRange(roll, 0, 99);
	}

	[Fact]
	public void TheAquariumFillsTheTankAndTheButtonSwitchesToMyTank()
	{
		GameManager game = Scene.Boot();
		// Ranking entries for two kinds, used when the tank shows the player's own fish.
		game.PlayerData.SetFishRankingData(FishManager.FishType.BlackBass, 40f, 1f);
		game.PlayerData.SetFishRankingData(FishManager.FishType.Bluegill, 30f, 0.5f);
		AquariumFishGenerator tank = Tank();

		Fish[] fish = GameObject.Find("FishSummary").GetComponentsInChildren<Fish>();
		Assert.Equal(6, fish.Length);
		// All six lie between the core's radius 1 and the wall's 5, with 0.01 tolerance.
		Assert.All(fish, f => Assert.InRange(Horizontal(f.transform.position), 0.99f, 5.01f));
		Assert.All(fish, f => Assert.Equal(SchoolChild.SizeType.Middle, f.SizeType));
		// The own-tank GUI stays hidden outside the own-tank mode.
		Assert.False(tank.MyWaterTankGUI.activeSelf);

		GameObject button = new GameObject("ChangeButton");
		tk2dButton press = button.AddComponent<tk2dButton>();
		press.targetObject = tank.gameObject;
		press.messageName = "PushChange";
		// The button sends PushChange to the tank, which switches mode, marks the aquarium flags,
		// loads MainMenu and saves the player data.
		press.Press();
		Assert.True(game.IsChangeAquarium && game.IsAboutAquarium);
		Assert.Equal("MainMenu", game.LoadedScene);
		Assert.Contains("\"IsMyWaterTank\":true", PlayerPrefs.GetString("PlayerData"));

		// The main menu scene loads again; GameManager stays and the tank reads the new mode.
		Object.Destroy(tank.transform.parent.gameObject);
		EngineLoop.Step();
		tank = Tank();

		// The caught fish, sized by the kind's SizeRange (bass 40 cm: Middle, up to 45; bluegill 30 cm: Monster, 28 + 3.1).
		fish = GameObject.Find("FishSummary").GetComponentsInChildren<Fish>();
		// In the own-tank mode only the caught kinds appear, one fish each, in this order.
		Assert.Equal(new[] { FishManager.FishType.BlackBass, FishManager.FishType.Bluegill }, fish.Select(f => f.getFishType()));
		Assert.Equal(new[] { SchoolChild.SizeType.Middle, SchoolChild.SizeType.Monster }, fish.Select(f => f.SizeType));
		Assert.True(tank.MyWaterTankGUI.activeSelf);
	}

	[Fact]
	public void TheMaskLimitsTheKindsAndChangeBassPointMovesEveryFish()
	{
		Scene.Boot();
		// 1<<0 | 1<<2 is 5, allowing kind values 0 and 2, which the assertion names as black bass
		// and spotted bass.
		AquariumFishGenerator tank = Tank((FishManager.FishType)(1 << 0 | 1 << 2));
		Fish[] fish = GameObject.Find("FishSummary").GetComponentsInChildren<Fish>();
		Assert.All(fish, f => Assert.Contains(f.getFishType(), new[] { FishManager.FishType.BlackBass, FishManager.FishType.SpottedBass }));

		Vector3[] before = fish.Select(f => f.transform.position).ToArray();
		tank.ChangeBassPoint();
		// ChangeBassPoint moves every fish, and mBaseWaypoints holds the new positions in the
		// order of the fish.
		Assert.All(fish.Select((f, i) => f.transform.position - before[i]), moved => Assert.True(moved.magnitude > 0f));
		Assert.Equal(fish.Select(f => f.transform.position), tank.mBaseWaypoints);
		Assert.All(fish, f => Assert.InRange(Horizontal(f.transform.position), 0.99f, 5.01f));
		EngineLoop.Run(5f);
		// While swimming for 5 s the fish stay inside the wall, but may pass over the core, so the
		// lower bound is 0.
		Assert.All(fish, f => Assert.InRange(Horizontal(f.transform.position), 0f, 5.01f));
	}

	[Fact]
	public void EachOfTwelveFishTakesItsOwnPresetPoint()
	{
		Scene.Boot();
		AquariumFishGenerator tank = Tank();
		// Deactivated first, so the copy made from it is inactive too and can take new fields
		// before its own setup runs.
		tank.gameObject.SetActive(false);
		AquariumFishGenerator large = Object.Instantiate(tank);
		FishCreatePosManager points = Scene.Make<FishCreatePosManager>("FishCreatePos");
		for (int i = 0; i < 12; i++)
		{
			new GameObject("Point" + i).transform.parent = points.transform;
			// Each new child is appended last, so GetChild(i) is the point just made, at x = i.
			points.transform.GetChild(i).position = new Vector3(i, 0, 10);
		}
		Scene.Set(large, "m_FishNum", 12);
		Scene.Set(large, "m_FishCreatePosManager", points);
		large.gameObject.SetActive(true);
		EngineLoop.Step();
		// The sorted x of the twelve waypoints are 0 to 11, so each point was used once and none
		// twice.
		Assert.Equal(Enumerable.Range(0, 12).Select(i => (float)i), large.mBaseWaypoints.Select(p => p.x).OrderBy(x => x));
	}
}
