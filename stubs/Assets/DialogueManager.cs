// Stand-in for the Dialogue System asset (PixelCrushers.DialogueSystem.DialogueManager): alerts (logged and recorded) and a small sequencer.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
	public static class DialogueManager
	{
		/// <summary>Every alert shown, in order.</summary>
		public static readonly List<string> Alerts = new List<string>();
		/// <summary>Every sequence played, in order, as given.</summary>
		public static readonly List<string> Sequences = new List<string>();
		/// <summary>Every sequencer message received (OnSequencerMessage), in order.</summary>
		public static readonly List<string> SequencerMessages = new List<string>();

		private static DialogueSystemController instance;

		/// <summary>
		/// The dialogue controller in the scene; when there is none, one is made on its own
		/// GameObject "Dialogue Manager" that survives scene loads.
		/// </summary>
		public static DialogueSystemController Instance
		{
			get
			{
				if (instance == null)
				{
					instance = UnityEngine.Object.FindObjectOfType<DialogueSystemController>();
				}
				if (instance == null)
				{
					var go = new GameObject("Dialogue Manager");
					instance = go.AddComponent<DialogueSystemController>();
					UnityEngine.Object.DontDestroyOnLoad(go);
				}
				return instance;
			}
		}

		/// <summary>Shows an alert: logs "Alert: message" and records it in Alerts.</summary>
		public static void ShowAlert(string message)
		{
			Alerts.Add(message);
			Debug.Log("Alert: " + message);
		}

		internal static void ResetStatics()
		{
			Alerts.Clear();
			Sequences.Clear();
			SequencerMessages.Clear();
			instance = null;
		}
	}

	/// <summary>The Dialogue Manager's component, reached through DialogueManager.Instance.</summary>
	public class DialogueSystemController : MonoBehaviour
	{
		public void ShowAlert(string message)
		{
			DialogueManager.ShowAlert(message);
		}

		public void StopConversation()
		{
			Debug.Log("Dialogue: conversation stopped");
		}

		private void OnSequencerMessage(string message)
		{
			DialogueManager.SequencerMessages.Add(message);
		}

		/// <summary>
		/// Runs the sequencer commands at once, in order. Known commands:
		/// SendMessage(method, arg, object) sends method to the object named (an empty arg sends
		/// no argument) and SetActive(object[, true|false]) shows or hides the object named, inactive
		/// ones included. Commands are separated by ';'; unknown ones are logged and skipped.
		/// </summary>
		public void PlaySequence(string sequence)
		{
			DialogueManager.Sequences.Add(sequence);
			foreach (string command in (sequence ?? "").Split(';'))
			{
				Run(command.Trim());
			}
		}

		private static void Run(string command)
		{
			if (command.Length == 0)
			{
				return;
			}
			int open = command.IndexOf('(');
			if (open < 0 || !command.EndsWith(")"))
			{
				Debug.LogWarning("Sequencer: unknown command '" + command + "'");
				return;
			}
			string name = command.Substring(0, open).Trim();
			string[] args = command.Substring(open + 1, command.Length - open - 2).Split(',').Select(a => a.Trim()).ToArray();
			switch (name)
			{
				case "SendMessage":
					if (args.Length < 3)
					{
						Debug.LogWarning("Sequencer: SendMessage needs (method, arg, object): '" + command + "'");
						return;
					}
					GameObject receiver = FindByName(args[2]);
					if (receiver == null)
					{
						Debug.LogWarning("Sequencer: no object named '" + args[2] + "' for '" + command + "'");
					}
					else if (args[1].Length == 0)
					{
						receiver.SendMessage(args[0], SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						receiver.SendMessage(args[0], args[1], SendMessageOptions.DontRequireReceiver);
					}
					break;
				case "SetActive":
					GameObject target = FindByName(args[0]);
					if (target == null)
					{
						Debug.LogWarning("Sequencer: no object named '" + args[0] + "' for '" + command + "'");
					}
					else
					{
						target.SetActive(args.Length < 2 || !string.Equals(args[1], "false", StringComparison.OrdinalIgnoreCase));
					}
					break;
				default:
					Debug.LogWarning("Sequencer: unknown command '" + command + "'");
					break;
			}
		}

		/// <summary>Finds a live GameObject by name, active ones first, then inactive ones.</summary>
		private static GameObject FindByName(string name)
		{
			var all = World.Live.Where(go => go.name == name).ToList();
			return all.FirstOrDefault(go => go.activeInHierarchy) ?? all.FirstOrDefault();
		}
	}
}
