// Stand-in for the Dialogue System asset (PixelCrushers.DialogueSystem.PersistentDataManager): writes every dialogue variable and quest field to one string and reads it back.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace PixelCrushers.DialogueSystem
{
	public enum DatabaseResetOptions
	{
		RevertToDefault
	}

	/// <summary>
	/// Save data is one line of entries separated by ';'. A variable is "v,name,type,value" and a
	/// quest field "q,quest,field,type,value", each part escaped; type is b (bool), n (number) or s
	/// (string). For example Rams = 5 is "v,Rams,n,5".
	/// </summary>
	public static class PersistentDataManager
	{
		public static string GetSaveData()
		{
			var entries = new List<string>();
			foreach (var pair in DialogueLua.Variables)
			{
				if (pair.Value != null)
				{
					entries.Add("v," + Escape(pair.Key) + "," + Encode(pair.Value));
				}
			}
			foreach (var quest in DialogueLua.Quests)
			{
				foreach (var field in quest.Value)
				{
					if (field.Value != null)
					{
						entries.Add("q," + Escape(quest.Key) + "," + Escape(field.Key) + "," + Encode(field.Value));
					}
				}
			}
			return string.Join(";", entries);
		}

		/// <summary>
		/// RevertToDefault clears every variable and quest field first (there is no database, so
		/// the defaults are all empty), then the saved values are applied.
		/// </summary>
		public static void ApplySaveData(string saveData, DatabaseResetOptions databaseResetOptions = DatabaseResetOptions.RevertToDefault)
		{
			if (databaseResetOptions == DatabaseResetOptions.RevertToDefault)
			{
				DialogueLua.ResetStatics();
			}
			if (string.IsNullOrEmpty(saveData))
			{
				return;
			}
			foreach (string entry in saveData.Split(';'))
			{
				string[] parts = entry.Split(',');
				if (parts.Length == 4 && parts[0] == "v")
				{
					DialogueLua.Variables[Unescape(parts[1])] = Decode(parts[2], parts[3]);
				}
				else if (parts.Length == 5 && parts[0] == "q")
				{
					DialogueLua.SetQuestField(Unescape(parts[1]), Unescape(parts[2]), Decode(parts[3], parts[4]));
				}
				else if (entry.Length > 0)
				{
					Debug.LogWarning("PersistentDataManager: skipped bad save entry '" + entry + "'");
				}
			}
		}

		private static string Encode(object value)
		{
			if (value is bool)
			{
				return "b," + ((bool)value ? "true" : "false");
			}
			if (value is double)
			{
				return "n," + ((double)value).ToString("R", CultureInfo.InvariantCulture);
			}
			return "s," + Escape(value.ToString());
		}

		private static object Decode(string type, string text)
		{
			switch (type)
			{
				case "b":
					return text == "true";
				case "n":
					double number;
					double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number);
					return number;
				default:
					return Unescape(text);
			}
		}

		private static string Escape(string text)
		{
			return Uri.EscapeDataString(text);
		}

		private static string Unescape(string text)
		{
			return Uri.UnescapeDataString(text);
		}
	}
}
