using System;
using UnityEngine;

/// <summary>
/// The start. It does the engine's part only: the boot scene, then a fishing stage with one
/// fishing spot and its schools, frames through the engine stand-in's loop, and a print of what
/// the scripts did. An argument seeds the random numbers.
/// </summary>
static class Program
{
	static void Main(string[] args)
	{
		UnityEngine.Random.InitState(args.Length > 0 ? int.Parse(args[0]) : Environment.TickCount);

		GameManager game = Scene.Boot();
		game.GameStatus = GameManager.GameStatusNum.FreeFishing;
		game.GetFreeFishingInfo().startTimeHour = 6;
		game.GetFreeFishingInfo().endTimeHour = 10;
		EngineLoop.Step();
		Console.WriteLine("resolution scale " + Utility.GetResolutionScale() + " (min " + AppInfo.Instance.ResolutionScaleMin + ", max " + AppInfo.Instance.ResolutionScaleMax + ")");

		GenerationProbability point = Scene.Spot(FishManager.FishType.BlackBass, FishManager.FishType.SmallmouthBass, FishManager.FishType.Bluegill);
		point.mSpotFishNumProbabilityShallow = new[] { 20, 40, 30, 10 };
		point.mSpotTargetFishKindNum = 2;
		point.mSpotFishKindNumProbability = 50;
		point.mSpotTargetFishKind = new[] { FishManager.FishType.BlackBass, FishManager.FishType.SmallmouthBass };
		point.mSpotTargetProbability = new[] { 70, 30 };
		point.mSpotNonTargetFishNumProbabilityShallow = new[] { 50, 30 };
		point.mSpotNonTargetFishNumProbability = new[] { 60, 20 };
		point.mSpotNonTargetFishNumProbability2 = new[] { 40 };
		point.mSpotNonTargetFishKindNum = 1;
		point.mSpotNonTargetFishKind = new[] { FishManager.FishType.Bluegill };
		point.mSpotNonTargetProbability = new[] { 100 };
		point.mSpotFishSizeProbability = new[] { 5f, 20f, 45f, 30f };
		point.gameObject.SetActive(true);
		EngineLoop.Run(1f);

		Console.WriteLine("fishing points " + game.CountFishingPointNum + ", target fish " + game.DeepFishNum);
		foreach (SchoolController school in point.GetComponentsInChildren<SchoolController>())
		{
			Fish[] fishes = school.GetComponentsInChildren<Fish>();
			Console.WriteLine(school.name + ": " + fishes.Length + " fish");
			foreach (Fish fish in fishes)
			{
				Console.WriteLine("  " + fish.getFishType() + " " + fish.SizeType + " " + fish.CentimeterSize.ToString("F1") + " cm " + fish.Weight.ToString("F2") + " kg");
			}
		}
		foreach (Exception e in EngineLoop.Exceptions)
		{
			Console.WriteLine("script error: " + e.Message);
		}
	}
}
