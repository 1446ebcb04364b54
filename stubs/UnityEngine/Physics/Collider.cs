// Stand-in for the Unity engine (UnityEngine.Collider, BoxCollider): every collider is a world-space axis-aligned box.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// <summary>The Rigidbody on this object or the nearest parent that has one.</summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}

		public Vector3 ClosestPointOnBounds(Vector3 position)
		{
			return WorldBox().Clamp(position);
		}

		/// <summary>The shape in local space as a box (centre and size before scale).</summary>
		internal virtual void LocalShape(out Vector3 center, out Vector3 size)
		{
			center = Vector3.zero;
			size = Vector3.one;
		}

		/// <summary>World box: the local box scaled, rotated and then enclosed axis-aligned.</summary>
		internal virtual Box WorldBox()
		{
			Vector3 c, s;
			LocalShape(out c, out s);
			Transform t = transform;
			Vector3 sc = t.lossyScale;
			Quaternion r = t.rotation;
			Vector3 wc = t.position + r * new Vector3(c.x * sc.x, c.y * sc.y, c.z * sc.z);
			Vector3 ext = Abs(r * new Vector3(s.x * sc.x * 0.5f, 0f, 0f)) + Abs(r * new Vector3(0f, s.y * sc.y * 0.5f, 0f))
				+ Abs(r * new Vector3(0f, 0f, s.z * sc.z * 0.5f));
			return new Box(wc - ext, wc + ext);
		}

		internal bool Live
		{
			get { return this != null && enabled && gameObject.activeInHierarchy; }
		}

		internal static Vector3 Abs(Vector3 v)
		{
			return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		internal override void LocalShape(out Vector3 c, out Vector3 s)
		{
			c = center;
			s = size;
		}
	}

	/// <summary>Axis-aligned box used by the physics stand-in.</summary>
	internal struct Box
	{
		public Vector3 min, max;

		public Box(Vector3 min, Vector3 max)
		{
			this.min = min;
			this.max = max;
		}

		public Vector3 Center
		{
			get { return (min + max) * 0.5f; }
		}

		public float Min(int axis)
		{
			return Physics.Get(min, axis);
		}

		public float Max(int axis)
		{
			return Physics.Get(max, axis);
		}

		public Box Shift(int axis, float d)
		{
			Vector3 v = Physics.Axis(axis, d);
			return new Box(min + v, max + v);
		}

		public Box Grow(float r)
		{
			Vector3 v = new Vector3(r, r, r);
			return new Box(min - v, max + v);
		}

		public Vector3 Clamp(Vector3 p)
		{
			return new Vector3(Math.Min(Math.Max(p.x, min.x), max.x), Math.Min(Math.Max(p.y, min.y), max.y),
				Math.Min(Math.Max(p.z, min.z), max.z));
		}
	}
}
