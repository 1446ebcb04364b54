// Stand-in for the Unity engine's host side, used by example/ and tests/ only: steps frames, presses keys, registers scenes, reads the log.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public static float FrameTime = 1f / 60f;
		public static readonly List<string> Log = new List<string>();
		public static event Action<string> OnLog;
		public static bool QuitRequested { get; internal set; }
		static readonly List<(KeyCode key, int frames)> holds = new List<(KeyCode, int)>();

		internal static void Write(string line)
		{
			Log.Add(line);
			OnLog?.Invoke(line);
		}

		// Ends the run (its prefs are written, as on quit) and clears the world and every stand-in's records; prefs then go to the given file (null: memory only).
		public static void Reset(string prefsFile = null)
		{
			PlayerPrefs.Save();
			foreach (GameObject go in World.Live)
				World.DestroyNow(go);
			World.Clear();
			SceneManager.scenes.Clear();
			SceneManager.pending = null;
			SceneManager.active = new Scene { name = "", buildIndex = -1 };
			Time.Reset();
			Input.Reset();
			holds.Clear();
			Resources.Reset();
			Log.Clear();
			OnLog = null;
			QuitRequested = false;
			Cursor.lockState = CursorLockMode.None;
			Cursor.visible = true;
			PlayerPrefs.FilePath = prefsFile;
			foreach (Type type in AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "Stubs").SelectMany(a => a.GetTypes()))
				type.GetMethod("ResetStatics", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(null, null);
		}

		public static void RegisterScene(string name, Action build) { SceneManager.scenes.Add((name, build)); }

		// Loads a scene now (as LoadScene does at the end of a frame).
		public static void LoadScene(string name)
		{
			SceneManager.LoadScene(name);
			SceneManager.LoadPending();
		}

		// Runs a piece of scene building: objects made inside wake (Awake, OnEnable) together once all are made and wired.
		public static void Build(Action build)
		{
			List<Component> outer = World.loading;
			List<Component> made = new List<Component>();
			World.loading = made;
			try
			{
				build();
			}
			finally
			{
				World.loading = outer;
			}
			if (outer != null)
				outer.AddRange(made);
			else
				World.WakeLoaded(made);
		}

		public static void Press(KeyCode key) { Input.Press(key); }

		// Holds the key for the given number of frames, then releases it.
		public static void Hold(KeyCode key, int frames = 1)
		{
			Input.Press(key);
			holds.Add((key, frames));
		}

		public static void SetAxis(string name, float value) { Input.hostAxes[name] = value; }

		public static void ClearAxis(string name) { Input.hostAxes.Remove(name); }

		public static void Pause(bool paused) { World.BroadcastAll("OnApplicationPause", paused); }

		public static void Focus(bool focused) { World.BroadcastAll("OnApplicationFocus", focused); }

		public static IReadOnlyList<string> GuiLabels { get { return GUI.Drawn; } }

		public static void Run(float seconds)
		{
			int frames = Mathf.CeilToInt(seconds / FrameTime - 0.001f);
			for (int i = 0; i < frames; i++)
				Step();
		}

		public static void Step(int frames)
		{
			for (int i = 0; i < frames; i++)
				Step();
		}

		public static void Step()
		{
			Input.BeginFrame();
			Time.frameCount++;
			Time.realtimeSinceStartup += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			World.StartPending();
			Time.fixedStepTime += Time.deltaTime;
			while (Time.fixedDeltaTime > 0f && Time.fixedStepTime >= Time.fixedDeltaTime - 1e-6f)
			{
				Time.fixedStepTime -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				World.Broadcast("FixedUpdate");
				Physics.Simulate(Time.fixedDeltaTime);
				World.RunCoroutines(on => on is WaitForFixedUpdate);
				Time.inFixedStep = false;
			}
			Time.time += Time.deltaTime;
			World.StartPending();
			World.Broadcast("Update");
			World.RunCoroutines(on => !(on is WaitForFixedUpdate) && !World.Waiting(on));
			World.Broadcast("LateUpdate");
			GUI.BeginFrame();
			World.Broadcast("OnGUI");
			World.FlushDestroys();
			for (int i = holds.Count - 1; i >= 0; i--)
			{
				holds[i] = (holds[i].key, holds[i].frames - 1);
				if (holds[i].frames <= 0)
				{
					Input.Release(holds[i].key);
					holds.RemoveAt(i);
				}
			}
			SceneManager.LoadPending();
		}
	}
}
