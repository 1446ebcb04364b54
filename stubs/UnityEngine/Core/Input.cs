// Stand-in for the Unity engine (UnityEngine.Input): keys pressed by the host, buttons and axes mapped to keys by the game's input settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> hostAxes = new Dictionary<string, float>();
		static Dictionary<string, KeyCode[]> buttons;
		static Dictionary<string, (KeyCode[] positive, KeyCode[] negative)> axes;

		internal static void Press(KeyCode key)
		{
			if (held.Add(key))
				pressed.Add(key);
		}

		internal static void Release(KeyCode key)
		{
			if (held.Remove(key))
				released.Add(key);
		}

		// Called at the start of each frame: what was pressed or released since the last one shows this frame.
		internal static void BeginFrame()
		{
			down.Clear();
			up.Clear();
			down.UnionWith(pressed);
			up.UnionWith(released);
			pressed.Clear();
			released.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			pressed.Clear();
			released.Clear();
			down.Clear();
			up.Clear();
			hostAxes.Clear();
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		public static bool GetButton(string buttonName) { return Keys(buttonName).Any(GetKey); }

		public static bool GetButtonDown(string buttonName) { return Keys(buttonName).Any(GetKeyDown); }

		public static bool GetButtonUp(string buttonName) { return Keys(buttonName).Any(GetKeyUp); }

		public static float GetAxis(string axisName)
		{
			if (hostAxes.TryGetValue(axisName, out float value))
				return value;
			Load();
			if (!axes.TryGetValue(axisName, out var keys))
				throw new ArgumentException("Input Axis " + axisName + " is not setup.");
			// Key axes jump straight to -1, 0 or 1 here, as Unity's GetAxisRaw does; Unity's
			// GetAxis eases a keyboard axis toward that value by the axis's sensitivity and
			// gravity.
			return (keys.positive.Any(GetKey) ? 1f : 0f) - (keys.negative.Any(GetKey) ? 1f : 0f);
		}

		static KeyCode[] Keys(string buttonName)
		{
			Load();
			if (buttons.TryGetValue(buttonName, out KeyCode[] keys))
				return keys;
			if (axes.TryGetValue(buttonName, out var axisKeys))
				return axisKeys.positive.Concat(axisKeys.negative).ToArray();
			throw new ArgumentException("Input Button " + buttonName + " is not setup.");
		}

		// The input settings ship with the game: ProjectSettings/InputManager.json beside the program.
		static void Load()
		{
			if (buttons != null)
				return;
			buttons = new Dictionary<string, KeyCode[]>();
			axes = new Dictionary<string, (KeyCode[], KeyCode[])>();
			string path = Path.Combine(AppContext.BaseDirectory, "ProjectSettings", "InputManager.json");
			if (!File.Exists(path))
				return;
			using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
			if (doc.RootElement.TryGetProperty("buttons", out JsonElement b))
				foreach (JsonProperty p in b.EnumerateObject())
					buttons[p.Name] = KeyList(p.Value);
			if (doc.RootElement.TryGetProperty("axes", out JsonElement a))
				foreach (JsonProperty p in a.EnumerateObject())
				{
					JsonElement pos, neg;
					axes[p.Name] = (p.Value.TryGetProperty("positive", out pos) ? KeyList(pos) : new KeyCode[0], p.Value.TryGetProperty("negative", out neg) ? KeyList(neg) : new KeyCode[0]);
				}
		}

		static KeyCode[] KeyList(JsonElement list) { return list.EnumerateArray().Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k.GetString())).ToArray(); }
	}
}
