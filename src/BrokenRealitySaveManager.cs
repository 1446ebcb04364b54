using System.Collections.Generic;
using Dalralia.DataManager.Prefs;
using PixelCrushers.DialogueSystem;
#if UNITY_EDITOR
using UnityEditor;
using UnityEditor.SceneManagement;
#endif
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns saved dialogue variables back into scene state for a level, and fills UI texts with stored
/// counters.
/// </summary>
public class BrokenRealitySaveManager : MonoBehaviour
{
	public enum Level
	{
		Domo,
		Aquanet,
		Cruise,
		Geocity,
		Innernet,
		Axis
	}

	public BrokenRealitySaveManager.Level _checker;

	public List<string> GameVariables;

	public List<string> GameVariablesDomo;

	public List<string> GameVariablesAxis;

	public List<string> GameVariablesAquanet;

	public List<string> GameVariablesCruise;

	public List<string> GameVariablesGeocity;

	public List<string> GameVariablesInnernet;

	public List<GameObject> ObjsActive;

	public List<GameObject> ObjsDeActive;

	public List<Text> UITexts;

	/// <summary>
	/// Only the Domo level is handled, so every other value of _checker leaves the scene untouched.
	/// </summary>
	public void Load()
	{
		if (this._checker == BrokenRealitySaveManager.Level.Domo)
		{
			// ObjsActive and ObjsDeActive are indexed in parallel with GameVariablesDomo, so both
			// need at least as many entries, with null allowed for unused slots.
			for (int i = 0; i < this.GameVariablesDomo.Count; i++)
			{
				bool isSet = DialogueLua.GetVariable(this.GameVariablesDomo[i]).AsBool;
				if (isSet)
				{
					if (this.ObjsActive[i] != null)
					{
						this.ObjsActive[i].SetActive(true);
					}
					if (this.ObjsDeActive[i] != null)
					{
						this.ObjsDeActive[i].SetActive(false);
					}
				}
			}
			// UITexts is indexed in parallel with GameVariables, and a missing saved key falls
			// back to the default passed in, 0.
			for (int j = 0; j < this.GameVariables.Count; j++)
			{
				int count = EzPrefs.Load(0, this.GameVariables[j], false, 0);
				if (this.UITexts[j] != null)
				{
					this.UITexts[j].text = count.ToString();
				}
			}
		}
	}
}
