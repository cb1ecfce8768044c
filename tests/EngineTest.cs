using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program anew: an empty scene, fresh saved data and seeded random numbers.
/// </summary>
public abstract class EngineTest : IDisposable
{
	protected EngineTest()
	{
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs-" + Environment.ProcessId + ".json");
		File.Delete(PlayerPrefs.FilePath);
		EngineLoop.Reset();
		UnityEngine.Random.InitState(1);
	}

	public void Dispose()
	{
		Assert.Empty(EngineLoop.Exceptions);
	}
}
