using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for one level: registers the scenes in build order, loads the Domo level,
/// steps frames and reads typed lines from standard input. What the game logs (alerts, sounds,
/// loaded scenes included) is printed as it happens.
/// </summary>
public static class Program
{
	static readonly string[] Scenes = { "00Splash", "01Menu", "02Domo", "03Atlantis", "04Axis", "05Cruise", "06Geocity", "07Innernet", "08Room", "08Room_gala", "09Credits", "000End" };

	const string Help = "Type a key name, optionally held for N frames (W 20, Mouse0, LeftShift+R), 'wait <seconds>' or 'screen'.\n"
		+ "W/A/S/D walk, Mouse0 use, Mouse1 alt use, X holster, Q/Z next/previous tool, Alpha1-6 tools, Tab pause,\n"
		+ "T timer, H 04Axis, Keypad1-5 levels, LeftShift+R wipe the save and restart.\n"
		+ "Ahead: the liker pickup, then a like-mashable; right (D): a save point; left (A): a Like, then the way to 03Atlantis.";

	public static void Main()
	{
		Host.Reset(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"));
		Host.OnLog += Console.WriteLine;
		foreach (string name in Scenes)
		{
			Host.RegisterScene(name, name == "02Domo" ? DomoLevel.Build : (Action)null);
		}
		Console.WriteLine(Help);
		Host.LoadScene("02Domo");
		Host.Step();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
			{
				continue;
			}
			float number = 1f;
			if (words.Length > 1 && !float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
			{
				Console.WriteLine("Not a number: " + words[1]);
				continue;
			}
			if (words[0] == "wait")
			{
				Host.Run(number);
			}
			else if (words[0] == "screen")
			{
				PrintScreen();
			}
			else
			{
				Press(words[0], Math.Max(1, (int)number));
			}
		}
		// The end of input closes the game, as closing its window would.
		Application.Quit();
	}

	// Holds the keys (joined with '+') for the given frames, running those frames.
	static void Press(string names, int frames)
	{
		List<KeyCode> keys = new List<KeyCode>();
		foreach (string name in names.Split('+'))
		{
			KeyCode key;
			if (!Enum.TryParse(name, true, out key) || int.TryParse(name, out _))
			{
				Console.WriteLine("Unknown key: " + name);
				return;
			}
			keys.Add(key);
		}
		foreach (KeyCode key in keys)
		{
			Host.Hold(key, frames);
		}
		for (int i = 0; i < frames && !Host.QuitRequested; i++)
		{
			Host.Step();
		}
	}

	static void PrintScreen()
	{
		foreach (string label in Host.GuiLabels)
		{
			Console.WriteLine("GUI: " + label);
		}
		GameObject ui = GameObject.Find("2DUI");
		if (ui == null)
		{
			return;
		}
		foreach (Text text in ui.GetComponentsInChildren<Text>())
		{
			Console.WriteLine("HUD " + text.name + ": " + text.text);
		}
		Dock dock = ui.GetComponentInChildren<Dock>();
		if (dock != null)
		{
			bool shown = dock.GetComponent<Animator>().GetInteger("Index") == 1;
			IEnumerable<string> icons = dock._EquipmentButtons.Where(b => b.gameObject.activeSelf)
				.Select(b => b.name + (b == dock._EquipmentButtons[dock.Chosen] ? " (chosen)" : ""));
			Console.WriteLine("HUD dock: " + (shown ? "shown" : "hidden") + ", icons: " + string.Join(", ", icons));
		}
	}
}
