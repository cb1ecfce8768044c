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

	/// <summary>What the scripts print to the console while <paramref name="run"/> runs.</summary>
	protected static string Printed(Action run)
	{
		TextWriter stdout = Console.Out;
		StringWriter console = new StringWriter();
		Console.SetOut(console);
		try { run(); }
		finally { Console.SetOut(stdout); }
		return console.ToString();
	}

	public void Dispose()
	{
		Assert.Empty(EngineLoop.Exceptions);
	}
}
