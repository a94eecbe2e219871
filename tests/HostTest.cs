using System;
using System.IO;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the engine stand-in afresh on a new data folder, as a first run.</summary>
public abstract class HostTest : IDisposable
{
	protected readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	protected HostTest()
	{
		Host.Reset(data);
		// The connection check reads a file here, so no test needs the portrait server.
		File.WriteAllText(Path.Combine(data, "online"), "");
		Scenes.Server = "file://" + Path.Combine(data, "online");
	}

	/// <summary>A player whose first run is done: the language scene goes on to Start, and Start to the hub.</summary>
	protected static void ReturningPlayer()
	{
		PlayerPrefs.SetString("FIRST_RUN", "no");
		PlayerPrefs.SetInt("FirstLoad", 1);
		PlayerPrefs.SetInt("IsKilled", 1);
		Scenes.Register();
		Host.Load("SeleccionIdioma");
	}

	/// <summary>Lets the game run for some seconds; a game that hangs fails the test.</summary>
	protected static void RunUnhung(float seconds)
	{
		Assert.True(Task.Run(() => Host.Run(seconds)).Wait(20000), "the game hangs");
	}

	public virtual void Dispose()
	{
		Host.Reset(data);
		Directory.Delete(data, true);
	}
}
