// Stand-in for the Unity engine (UnityEngine.CharacterController, ControllerColliderHit, CollisionFlags): an upright box moved axis by axis.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Flags]
	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public class CharacterController : Collider
	{
		public float height = 2f;
		public float radius = 0.5f;
		public Vector3 center = Vector3.zero;
		public float slopeLimit = 45f;

		public bool isGrounded { get; private set; }
		public Vector3 velocity { get; private set; }
		public CollisionFlags collisionFlags { get; private set; }

		/// <summary>
		/// Moves along x, z and then y, each axis stopping where a solid (non-trigger) box of another object
		/// (not this one or its children) would start to overlap. It first steps out of boxes it sinks into by up to
		/// radius; boxes it overlaps deeper do not block.
		/// Each box it stops at gets an OnControllerColliderHit on this object; a stopped downward move grounds it.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			if (!Live)
				return CollisionFlags.None;
			List<Collider> others = new List<Collider>();
			foreach (Collider c in Physics.Active())
			{
				if (!c.isTrigger && !IsOwn(c))
					others.Add(c);
			}
			Box[] boxes = new Box[others.Count];
			for (int i = 0; i < boxes.Length; i++)
				boxes[i] = others[i].WorldBox();
			Box[] self = { WorldBox() };
			CollisionFlags flags = CollisionFlags.None;
			List<ControllerColliderHit> hits = new List<ControllerColliderHit>();
			List<int> blockers = new List<int>();
			Vector3 moved = Physics.Depenetrate(self, boxes, radius);
			foreach (int axis in new int[] { 0, 2, 1 })
			{
				float d = Physics.Get(motion, axis);
				float done = Physics.Sweep(self, boxes, axis, d, blockers);
				self[0] = self[0].Shift(axis, done);
				moved += Physics.Axis(axis, done);
				if (blockers.Count == 0)
					continue;
				flags |= axis != 1 ? CollisionFlags.Sides : d < 0f ? CollisionFlags.Below : CollisionFlags.Above;
				foreach (int j in blockers)
				{
					hits.Add(new ControllerColliderHit(others[j].gameObject));
				}
			}
			transform.position += moved;
			collisionFlags = flags;
			isGrounded = (flags & CollisionFlags.Below) != 0;
			velocity = Time.deltaTime > 0f ? moved * (1f / Time.deltaTime) : Vector3.zero;
			foreach (ControllerColliderHit hit in hits)
			{
				if (this == null)
					break;
				gameObject.SendMessage("OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
			}
			return flags;
		}

		/// <summary>Upright box: radius scaled by the larger of x/z scale, height by y; rotation ignored.</summary>
		internal override Box WorldBox()
		{
			Vector3 sc = transform.lossyScale;
			float r = radius * Math.Max(Math.Abs(sc.x), Math.Abs(sc.z));
			float h = Math.Max(height * Math.Abs(sc.y), 2f * r);
			Vector3 c = transform.position + new Vector3(center.x * sc.x, center.y * sc.y, center.z * sc.z);
			Vector3 ext = new Vector3(r, h * 0.5f, r);
			return new Box(c - ext, c + ext);
		}

		bool IsOwn(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				if (t == transform)
					return true;
			}
			return false;
		}
	}

	/// <summary>Sent with OnControllerColliderHit to the controller's object.</summary>
	public class ControllerColliderHit
	{
		public GameObject gameObject { get; private set; }

		internal ControllerColliderHit(GameObject gameObject)
		{
			this.gameObject = gameObject;
		}
	}
}
