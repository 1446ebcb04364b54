// Stand-in for the Dialogue System asset (PixelCrushers.DialogueSystem.DialogueLua): keeps the dialogue variables and quest fields in memory.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace PixelCrushers.DialogueSystem
{
	/// <summary>
	/// A value read from DialogueLua. Numbers are kept as double, as Lua does; a missing value
	/// reads as 0, false and "".
	/// </summary>
	public struct LuaResult
	{
		private readonly object value;

		public LuaResult(object value)
		{
			this.value = value;
		}

		public bool AsBool
		{
			get
			{
				if (value is bool)
				{
					return (bool)value;
				}
				if (value is double)
				{
					return (double)value != 0;
				}
				if (value is string)
				{
					return string.Equals((string)value, "true", StringComparison.OrdinalIgnoreCase);
				}
				return false;
			}
		}

		public float AsFloat { get { return (float)AsDouble; } }

		public int AsInt { get { return (int)AsDouble; } }

		public string AsString
		{
			get
			{
				if (value is bool)
				{
					return (bool)value ? "true" : "false";
				}
				if (value is double)
				{
					return ((double)value).ToString(CultureInfo.InvariantCulture);
				}
				return value as string ?? "";
			}
		}

		private double AsDouble
		{
			get
			{
				if (value is double)
				{
					return (double)value;
				}
				if (value is bool)
				{
					return (bool)value ? 1 : 0;
				}
				double parsed;
				if (value is string && double.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
				{
					return parsed;
				}
				return 0;
			}
		}

		public override string ToString()
		{
			return AsString;
		}
	}

	public static class DialogueLua
	{
		/// <summary>
		/// Plain dictionaries stand in for the Lua environment, and no Lua code runs.
		/// </summary>
		internal static readonly Dictionary<string, object> Variables = new Dictionary<string, object>();
		// Quest name -> field name -> value.
		internal static readonly Dictionary<string, Dictionary<string, object>> Quests = new Dictionary<string, Dictionary<string, object>>();

		public static LuaResult GetVariable(string variable)
		{
			object value;
			Variables.TryGetValue(variable ?? "", out value);
			return new LuaResult(value);
		}

		public static void SetVariable(string variable, object value)
		{
			Variables[variable ?? ""] = ToLua(value);
		}

		public static LuaResult GetQuestField(string quest, string field)
		{
			Dictionary<string, object> fields;
			object value = null;
			if (Quests.TryGetValue(quest ?? "", out fields))
			{
				fields.TryGetValue(field ?? "", out value);
			}
			return new LuaResult(value);
		}

		public static void SetQuestField(string quest, string field, object value)
		{
			Dictionary<string, object> fields;
			if (!Quests.TryGetValue(quest ?? "", out fields))
			{
				fields = new Dictionary<string, object>();
				Quests[quest ?? ""] = fields;
			}
			fields[field ?? ""] = ToLua(value);
		}

		/// <summary>Turns a C# value into what Lua would hold: bool, double, string or nil.</summary>
		internal static object ToLua(object value)
		{
			if (value == null || value is bool || value is string)
			{
				return value;
			}
			if (value is IConvertible)
			{
				try
				{
					return Convert.ToDouble(value, CultureInfo.InvariantCulture);
				}
				catch (FormatException)
				{
				}
				catch (InvalidCastException)
				{
				}
			}
			return value.ToString();
		}

		internal static void ResetStatics()
		{
			Variables.Clear();
			Quests.Clear();
		}
	}
}
