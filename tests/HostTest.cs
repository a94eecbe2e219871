using System;
using System.IO;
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
	}

	public virtual void Dispose()
	{
		Host.Reset(data);
		Directory.Delete(data, true);
	}
}
