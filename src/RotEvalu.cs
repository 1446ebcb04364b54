using System;
#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class RotEvalu : MonoBehaviour
{
	public float XX;

	public float XY;

	public GameObject Obj;

	public bool Activate;

	public string Alert;

	public string Variable;

	public void Check()
	{
		if (this.XX < 360f && this.XX > 330f)
		{
		}
	}

	public void Bypas()
	{
		DialogueLua.SetVariable(this.Variable, true);
		DialogueManager.ShowAlert(this.Alert);
		// Bypas skips Win, so Obj is never toggled and this object stays in the scene.
		AkSoundEngine.PostEvent("sx_cruise_gotswimfanfare", gameObject);
	}

	private void Win()
	{
		AkSoundEngine.PostEvent("sx_cruise_gotswimfanfare", gameObject);
		DialogueManager.ShowAlert(this.Alert);
		if (this.Activate)
		{
			if (this.Obj != null)
			{
				this.Obj.SetActive(true);
			}
		}
		else if (this.Obj != null)
		{
			this.Obj.SetActive(false);
		}
		DialogueLua.SetVariable(this.Variable, true);
		// Destroying this object means Win can run only once.
		UnityEngine.Object.Destroy(gameObject);
	}
}
