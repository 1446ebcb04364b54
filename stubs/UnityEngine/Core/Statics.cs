// Stand-in for the Unity engine (Time, Cursor, Screen, Application, Debug): the engine's static services, driven by the Host.
using System;

namespace UnityEngine
{
	public static class Time
	{
		internal static float fixedStepTime;
		internal static bool inFixedStep;
		static float frameDelta;

		public static float time { get; internal set; }

		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : frameDelta; } internal set { frameDelta = value; } }

		public static float fixedDeltaTime { get; set; } = 0.02f;

		public static float timeScale { get; set; } = 1f;

		public static float timeSinceLevelLoad { get { return time - levelLoadedAt; } }

		internal static float levelLoadedAt;

		public static float realtimeSinceStartup { get; internal set; }

		public static int frameCount { get; internal set; }

		internal static void Reset()
		{
			time = frameDelta = realtimeSinceStartup = levelLoadedAt = fixedStepTime = 0f;
			fixedDeltaTime = 0.02f;
			timeScale = 1f;
			frameCount = 0;
		}
	}

	public enum CursorLockMode
	{
		None,
		Locked,
		Confined
	}

	public static class Cursor
	{
		public static CursorLockMode lockState { get; set; }

		public static bool visible { get; set; } = true;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1920 by 1080 in this stub, whatever the window; in Unity, Screen.width and
		/// Screen.height give the current screen or window size in pixels.
		/// </summary>
		public static int width { get { return 1920; } }

		public static int height { get { return 1080; } }
	}

	public static class Application
	{
		public static void Quit()
		{
			if (Host.QuitRequested)
				return;
			Host.QuitRequested = true;
			World.BroadcastAll("OnApplicationQuit", null);
			PlayerPrefs.Save();
			Debug.Log("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Write(message?.ToString() ?? "Null"); }

		public static void LogWarning(object message) { Host.Write("Warning: " + message); }

		public static void LogError(object message) { Host.Write("Error: " + message); }
	}
}
