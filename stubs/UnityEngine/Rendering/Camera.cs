// Stand-in for the Unity engine (UnityEngine.Camera): holds its values and finds the main camera; renders nothing.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>The first enabled Camera on an active object tagged "MainCamera", or null.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in World.Components<Camera>())
				{
					if (c != null && c.isActiveAndEnabled && c.gameObject.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}
	}
}
