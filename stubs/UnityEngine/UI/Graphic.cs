// Stand-in for the Unity engine (UnityEngine.UI.Graphic, Text, Image): UI elements that hold their values; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		private string _text = "";

		/// <summary>Null is kept as the empty string, as Unity does.</summary>
		public string text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value ?? "";
			}
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}
}
