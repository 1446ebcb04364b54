// Stand-in for the Unity engine (UnityEngine.Renderer, MeshRenderer, SpriteRenderer, LineRenderer): hold their values; draw nothing.
using System;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;

		/// <summary>
		/// As in Unity, reading gives this renderer its own copy of the shared material (made once,
		/// named "... (Instance)"); assigning sets the material, which the next read copies in turn.
		/// </summary>
		public Material material
		{
			get
			{
				if (sharedMaterial == null)
				{
					return null;
				}
				if (!ReferenceEquals(sharedMaterial.instanceOf, this))
				{
					Material copy = new Material(sharedMaterial);
					copy.name = sharedMaterial.name + " (Instance)";
					copy.instanceOf = this;
					sharedMaterial = copy;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class LineRenderer : Renderer
	{
		// A new LineRenderer has two points, from the origin one unit forward.
		private Vector3[] _positions = new Vector3[] { Vector3.zero, Vector3.forward };

		/// <summary>Resizing keeps the points that remain; new points start at zero.</summary>
		public int positionCount
		{
			get
			{
				return _positions.Length;
			}
			set
			{
				Array.Resize(ref _positions, Math.Max(0, value));
			}
		}

		public void SetPosition(int index, Vector3 position)
		{
			if (index < 0 || index >= _positions.Length)
			{
				Debug.LogError("LineRenderer.SetPosition index out of bounds!");
				return;
			}
			_positions[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return index >= 0 && index < _positions.Length ? _positions[index] : Vector3.zero;
		}
	}
}
