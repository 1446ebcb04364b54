// Stand-in for the Unity engine (UnityEngine.UI.Slider): holds a value kept inside its range.
using System;

namespace UnityEngine.UI
{
	public class Slider : Behaviour
	{
		private float _min = 0f;
		private float _max = 1f;
		private float _value = 0f;

		/// <summary>Changing either end clamps the value into the new range again, as Unity does.</summary>
		public float minValue
		{
			get
			{
				return _min;
			}
			set
			{
				_min = value;
				this.value = _value;
			}
		}

		public float maxValue
		{
			get
			{
				return _max;
			}
			set
			{
				_max = value;
				this.value = _value;
			}
		}

		public float value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = Mathf.Clamp(value, _min, _max);
			}
		}
	}
}
