using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world per process: tests run one at a time, each on a fresh world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: a new world, prefs kept in memory, nothing registered.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
	}

	/// <summary>
	/// The job ran cleanly: no exception was logged (the engine logs them as "Error: ..." and goes on).
	/// </summary>
	protected static void NoErrors()
	{
		string error = Host.Log.FirstOrDefault(l => l.StartsWith("Error"));
		if (error != null)
			throw new Xunit.Sdk.XunitException(error);
	}
}
