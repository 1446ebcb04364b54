// Stand-in for the Unity engine (UnityEngine.Shader, Material, Texture, Texture2D, ImageConversion, Sprite): art assets that hold their values.
using System;

namespace UnityEngine
{
	public class Shader : Object
	{
		/// <summary>Any name is taken: there are no real shaders to look up.</summary>
		public static Shader Find(string name)
		{
			Shader s = new Shader();
			s.name = name;
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		/// <summary>The renderer whose own copy this is (made by reading Renderer.material).</summary>
		internal Renderer instanceOf;

		public Material(Shader shader)
		{
			this.shader = shader;
			name = "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			color = source.color;
			name = source.name;
		}
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			name = "";
		}

		internal void SetSize(int w, int h)
		{
			width = w;
			height = h;
		}
	}

	public static class ImageConversion
	{
		/// <summary>
		/// Takes a PNG or JPEG's size from its header (the pixels are not kept); false, and the
		/// texture unchanged, for anything else.
		/// </summary>
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				tex.SetSize(BigEndian(data, 16, 4), BigEndian(data, 20, 4));
				return true;
			}
			if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8)
			{
				int i = 2;
				while (i + 9 < data.Length && data[i] == 0xFF)
				{
					byte marker = data[i + 1];
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
					{
						tex.SetSize(BigEndian(data, i + 7, 2), BigEndian(data, i + 5, 2));
						return true;
					}
					i += 2 + BigEndian(data, i + 2, 2);
				}
			}
			return false;
		}

		private static int BigEndian(byte[] data, int at, int count)
		{
			int v = 0;
			for (int i = 0; i < count; i++)
			{
				v = (v << 8) | data[at + i];
			}
			return v;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }
		public Vector2 pivot { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			Sprite s = new Sprite();
			s.texture = texture;
			s.rect = rect;
			s.pivot = pivot;
			s.name = "";
			return s;
		}
	}
}
