// Stand-in for the Unity engine (UnityEngine.Light, ParticleSystem, RenderSettings): hold the values the game sets; no lighting, particles or fog are drawn.
using System;

namespace UnityEngine
{
	public class Light : Behaviour
	{
	}

	public class ParticleSystem : Component
	{
		/// <summary>Unity's older switch for the emission module (emission.enabled).</summary>
		public bool enableEmission = true;
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static FogMode fogMode;
		public static float fogDensity;
		public static float fogStartDistance;
		public static float fogEndDistance;

		static RenderSettings()
		{
			ResetStatics();
		}

		/// <summary>Back to the values of a new Unity scene's lighting settings.</summary>
		internal static void ResetStatics()
		{
			fog = false;
			fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
			fogMode = FogMode.ExponentialSquared;
			fogDensity = 0.01f;
			fogStartDistance = 0f;
			fogEndDistance = 300f;
		}
	}
}
