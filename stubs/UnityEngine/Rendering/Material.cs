// Stand-in for the Unity engine (UnityEngine.Shader, Material, Texture, Texture2D, ImageConversion, Sprite): art assets that hold their values.

namespace UnityEngine
{
	public class Shader : Object
	{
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
	}

	public static class ImageConversion
	{
		/// <summary>There is no image decoding here: the texture stays as it is and false is returned.</summary>
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			return false;
		}
	}

	public class Sprite : Object
	{
	}
}
