// Stand-in for the Unity engine (UnityEngine.Random): random numbers from one System.Random.
using System;

namespace UnityEngine
{
	public static class Random
	{
		private static System.Random rng = new System.Random();

		/// <summary>A float in 0..1, both ends included.</summary>
		public static float value
		{
			get { return rng.Next(0, 16777217) / 16777216f; }
		}

		/// <summary>An int from min up to but not including max (min when max is not above min).</summary>
		public static int Range(int min, int max)
		{
			return max > min ? rng.Next(min, max) : min;
		}

		/// <summary>A float from min to max, both ends included.</summary>
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}
	}
}
