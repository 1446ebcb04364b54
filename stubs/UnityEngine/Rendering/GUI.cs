// Stand-in for the Unity engine (UnityEngine.GUI, GUIStyle, GUIStyleState, GUIContent): immediate-mode GUI calls are recorded, not drawn.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color color = Color.white;
		public static Color backgroundColor = Color.white;
		public static int depth;

		private static readonly List<string> _drawn = new List<string>();

		/// <summary>What the last OnGUI pass drew, in order: each label's text and each texture.</summary>
		public static IReadOnlyList<string> Drawn
		{
			get
			{
				return _drawn;
			}
		}

		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			_drawn.Add(content != null ? content.text : "");
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			string name = image != null ? image.name : "none";
			_drawn.Add(string.Format(CultureInfo.InvariantCulture, "[texture {0}, alpha {1:0.00}]", name, color.a));
		}

		/// <summary>Called by the frame loop before each OnGUI pass.</summary>
		internal static void BeginFrame()
		{
			_drawn.Clear();
		}

		internal static void ResetStatics()
		{
			_drawn.Clear();
			color = Color.white;
			backgroundColor = Color.white;
			depth = 0;
		}
	}

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		/// <summary>0 means the font's own size.</summary>
		public int fontSize;

		/// <summary>
		/// A rough size in pixels for one line of the content's text: there is no font to measure,
		/// so each character counts 0.6 of the font size and a line 1.2 (font size 0 counts as 13).
		/// </summary>
		public Vector2 CalcSize(GUIContent content)
		{
			float size = fontSize > 0 ? fontSize : 13f;
			int length = content != null && content.text != null ? content.text.Length : 0;
			return new Vector2(length * size * 0.6f, size * 1.2f);
		}

		/// <summary>One GUI point is one screen pixel here.</summary>
		public Vector2 CalcScreenSize(Vector2 contentSize)
		{
			return contentSize;
		}
	}

	public class GUIContent
	{
		public string text;

		public GUIContent()
		{
			text = "";
		}

		public GUIContent(string text)
		{
			this.text = text;
		}
	}
}
