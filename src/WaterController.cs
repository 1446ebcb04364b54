/*
 * Switches scene fog between an in-water and an out-of-water preset as the player enters and
 * leaves any listed OBRAZOWater volume. Each preset picks a mode and, by that mode, writes either
 * start and end distances or density into RenderSettings.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaterController : MonoBehaviour {


	public enum OBRAZOFogMode{
		Linear,
		Exponential,
		ExponentialSq
	}

	public List<OBRAZOWater> Waters;

	public Color OutFog;
	public Color InFog;

	public OBRAZOFogMode OutFogmode;
	public OBRAZOFogMode InFogmode;

	public float OutStart;
	public float InStart;
	public float OutEnd;
	public float InEnd;
	public float OutDensity;
	public float InDensity;

	/// <summary>
	/// Handlers added here are removed in OnDestroy, so the Waters list must stay the same in
	/// between.
	/// </summary>
	void Awake () {
		for (int i = 0; i < Waters.Count; i++) {
			Waters [i].OnIn += HandleInWater;
			Waters [i].OnOut += HandleOutWater;
		}	
	}

	void OnDestroy ()
	{
		for (int i = 0; i < Waters.Count; i++) {
			Waters [i].OnIn -= HandleInWater;
			Waters [i].OnOut -= HandleOutWater;
		}
	}

	void HandleInWater (OBRAZOWater sender)
	{
		Debug.Log ("out");
		// Entering water applies the In preset; leaving applies the Out preset.
		SetFog (false);
	}

	void HandleOutWater (OBRAZOWater sender)
	{
		Debug.Log ("in");
		SetFog (true);
	}

	void SetFog(bool outof){
		if (outof) {
			RenderSettings.fogColor = OutFog;

			switch (OutFogmode)
			{
			// Linear writes only start and end, the exponential modes only density, so values set
			// by another mode stay in RenderSettings.
			case OBRAZOFogMode.Linear:
				RenderSettings.fogMode = FogMode.Linear;
				RenderSettings.fogStartDistance = OutStart;
				RenderSettings.fogEndDistance = OutEnd;
				break;
			case OBRAZOFogMode.Exponential:
				RenderSettings.fogMode = FogMode.Exponential;
				RenderSettings.fogDensity = OutDensity;
				break;
			case OBRAZOFogMode.ExponentialSq:
				RenderSettings.fogMode = FogMode.ExponentialSquared;
				RenderSettings.fogDensity = OutDensity;
				break;
			}


		} else {
			RenderSettings.fogColor = InFog;

			switch (InFogmode)
			{
			case OBRAZOFogMode.Linear:
				RenderSettings.fogMode = FogMode.Linear;
				RenderSettings.fogStartDistance = InStart;
				RenderSettings.fogEndDistance = InEnd;
				break;
			case OBRAZOFogMode.Exponential:
				RenderSettings.fogMode = FogMode.Exponential;
				RenderSettings.fogDensity = InDensity;
				break;
			case OBRAZOFogMode.ExponentialSq:
				RenderSettings.fogMode = FogMode.ExponentialSquared;
				RenderSettings.fogDensity = InDensity;
				break;
			}

		}
	}
}
