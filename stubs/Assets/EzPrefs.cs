// Stand-in for the EzData asset's prefs helper (Dalralia.DataManager.Prefs.EzPrefs): each value kept in PlayerPrefs under its own key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace Dalralia.DataManager.Prefs
{
	/// <summary>
	/// Ints are kept with SetInt, floats with SetFloat, bools as 0/1 ints, strings as they are and
	/// int lists as one comma-separated string ("1,0,3"). Load returns the default when the key
	/// is missing.
	/// </summary>
	public static class EzPrefs
	{
		public static void Save<T>(T value, string key)
		{
			object boxed = value;
			if (boxed is int)
			{
				PlayerPrefs.SetInt(key, (int)boxed);
			}
			else if (boxed is float)
			{
				PlayerPrefs.SetFloat(key, (float)boxed);
			}
			else if (boxed is bool)
			{
				PlayerPrefs.SetInt(key, (bool)boxed ? 1 : 0);
			}
			else if (boxed is string)
			{
				PlayerPrefs.SetString(key, (string)boxed);
			}
			else if (boxed is List<int>)
			{
				PlayerPrefs.SetString(key, string.Join(",", ((List<int>)boxed).Select(i => i.ToString(CultureInfo.InvariantCulture))));
			}
			else if (boxed == null && typeof(T) == typeof(string))
			{
				PlayerPrefs.SetString(key, "");
			}
			else
			{
				Debug.LogWarning("EzPrefs: cannot save a " + typeof(T).Name + " under " + key);
			}
		}

		/// <summary>
		/// Reads the value saved under key, or defaultValue when there is none. The extra flag and
		/// number the game passes (false, 0) change nothing here.
		/// </summary>
		public static T Load<T>(T defaultValue, string key, bool option = false, int index = 0)
		{
			if (!PlayerPrefs.HasKey(key))
			{
				return defaultValue;
			}
			Type type = typeof(T);
			if (type == typeof(int))
			{
				return (T)(object)PlayerPrefs.GetInt(key);
			}
			if (type == typeof(float))
			{
				return (T)(object)PlayerPrefs.GetFloat(key);
			}
			if (type == typeof(bool))
			{
				return (T)(object)(PlayerPrefs.GetInt(key) != 0);
			}
			if (type == typeof(string))
			{
				return (T)(object)PlayerPrefs.GetString(key);
			}
			if (type == typeof(List<int>))
			{
				var list = new List<int>();
				foreach (string part in PlayerPrefs.GetString(key).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
				{
					int number;
					if (!int.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
					{
						Debug.LogWarning("EzPrefs: " + key + " is not a list of ints");
						return defaultValue;
					}
					list.Add(number);
				}
				return (T)(object)list;
			}
			Debug.LogWarning("EzPrefs: cannot load a " + type.Name + " from " + key);
			return defaultValue;
		}
	}
}
