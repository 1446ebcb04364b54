// Stand-in for the Unity engine (UnityEngine.CanvasGroup): holds the group's alpha.
using System;

namespace UnityEngine
{
	public class CanvasGroup : Behaviour
	{
		private float _alpha = 1f;

		/// <summary>Kept between 0 and 1.</summary>
		public float alpha
		{
			get
			{
				return _alpha;
			}
			set
			{
				_alpha = Mathf.Clamp01(value);
			}
		}
	}
}
