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
}
