// Stand-in for the Wwise sound engine (AkSoundEngine, AkBankManager): no sound, each call is logged ("Sound: ...") and recorded.
using System.Collections.Generic;
using UnityEngine;

public static class AkSoundEngine
{
	/// <summary>Names of the events posted, in order.</summary>
	public static readonly List<string> Posted = new List<string>();
	/// <summary>States set, as "group=state", in order.</summary>
	public static readonly List<string> States = new List<string>();
	/// <summary>How many times StopAll was called.</summary>
	public static int StopAllCount;

	private static uint lastPlayingId;

	/// <summary>Posts an event on a game object; returns a new playing id (never 0).</summary>
	public static uint PostEvent(string eventName, GameObject gameObject)
	{
		Posted.Add(eventName);
		Debug.Log("Sound: " + eventName);
		return ++lastPlayingId;
	}

	public static void StopAll()
	{
		StopAllCount++;
		Debug.Log("Sound: stop all");
	}

	public static void SetState(string stateGroup, string state)
	{
		States.Add(stateGroup + "=" + state);
		Debug.Log("Sound: state " + stateGroup + "=" + state);
	}

	internal static void ResetStatics()
	{
		Posted.Clear();
		States.Clear();
		StopAllCount = 0;
		lastPlayingId = 0;
	}
}

public static class AkBankManager
{
	/// <summary>Names of the banks unloaded, in order.</summary>
	public static readonly List<string> Unloaded = new List<string>();

	public static void UnloadBank(string name)
	{
		Unloaded.Add(name);
		Debug.Log("Sound: unload bank " + name);
	}

	internal static void ResetStatics()
	{
		Unloaded.Clear();
	}
}
