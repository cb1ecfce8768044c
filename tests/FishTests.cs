using System.Linq;
using UnityEngine;
using Xunit;

public class FishTests : EngineTest
{
	static GenerationProbability Spot()
	{
		GenerationProbability spot = Scene.Spot(FishManager.FishType.BlackBass, FishManager.FishType.SmallmouthBass, FishManager.FishType.Bluegill);
		spot.mSpotFishNumProbabilityShallow = new[] { 0, 0, 100 };
		spot.mSpotTargetFishKindNum = 2;
		spot.mSpotTargetFishKind = new[] { FishManager.FishType.BlackBass, FishManager.FishType.SmallmouthBass };
		spot.mSpotTargetProbability = new[] { 100, 0 };
		spot.mSpotNonTargetFishNumProbabilityShallow = new[] { 0, 100 };
		spot.mSpotNonTargetFishNumProbability = new[] { 100 };
		spot.mSpotNonTargetFishNumProbability2 = new[] { 100 };
		spot.mSpotNonTargetFishKindNum = 1;
		spot.mSpotNonTargetFishKind = new[] { FishManager.FishType.Bluegill };
		spot.mSpotNonTargetProbability = new[] { 100 };
		spot.mSpotFishSizeProbability = new[] { 0f, 100f, 0f, 0f };
		return spot;
	}

	static Fish[] FishOf(GenerationProbability spot, FishManager.FishType kind)
	{
		return spot.transform.Find(Bass3Define.InitPosChildName + kind).GetComponentsInChildren<Fish>();
	}

	[Fact]
	public void B1_FillAFishingSpotMakesTheFishItsWeightsCallFor()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		game.PlayerData.LV = 10;
		GenerationProbability spot = Spot();
		spot.gameObject.SetActive(true);
		EngineLoop.Step();

		Fish[] bass = FishOf(spot, FishManager.FishType.BlackBass);
		Assert.Equal(3, bass.Length);
		Assert.All(bass, f => Assert.Equal(SchoolChild.SizeType.Big, f.SizeType));
		Assert.All(bass, f => Assert.True(f.Weight > 0 && f.CentimeterSize > 0));
		Assert.Empty(FishOf(spot, FishManager.FishType.SmallmouthBass));
		Assert.Single(FishOf(spot, FishManager.FishType.Bluegill));
		Assert.Equal(1, game.CountFishingPointNum);
		Assert.Equal(3, game.DeepFishNum);
		Assert.Equal(4, FishManager.Instance.FishAllCreate);
	}

	[Fact]
	public void B1_NoTargetFishDrawnPlacesTheNonTargetTable()
	{
		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		GenerationProbability spot = Spot();
		spot.mSpotFishNumProbabilityShallow = new[] { 0 };
		spot.gameObject.SetActive(true);

		Assert.Empty(FishOf(spot, FishManager.FishType.BlackBass));
		Assert.Equal(2, FishOf(spot, FishManager.FishType.Bluegill).Length);
		Assert.Equal(0, game.DeepFishNum);
	}

	[Fact]
	public void B1_AMissingSchoolIsLoggedAndSpawnsNothing()
	{
		Scene.Boot().GameStatus = GameManager.GameStatusNum.FreeFishing;
		GenerationProbability spot = Spot();
		spot.mSpotTargetFishKind = new[] { FishManager.FishType.Pike, FishManager.FishType.BlackBass };
		spot.mSpotNonTargetFishNumProbabilityShallow = new[] { 0 };
		spot.mSpotNonTargetFishNumProbability = new[] { 0 };
		spot.gameObject.SetActive(true);

		Assert.Empty(spot.GetComponentsInChildren<Fish>());
	}
}
