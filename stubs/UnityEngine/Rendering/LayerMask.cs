// Stand-in for the Unity engine (UnityEngine.LayerMask): layer names to numbers from a fixed table.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		// Unity's built-in layers, then the project's own layers the game names.
		private static readonly Dictionary<string, int> Layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 },
			{ "Hand", 8 },
		};

		/// <summary>The layer's number, or -1 for a name no layer has.</summary>
		public static int NameToLayer(string layerName)
		{
			int layer;
			return layerName != null && Layers.TryGetValue(layerName, out layer) ? layer : -1;
		}
	}
}
