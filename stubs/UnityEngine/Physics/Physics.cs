// Stand-in for the Unity engine (UnityEngine.Physics): ray/sphere casts against collider boxes and the fixed-step simulation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		public static bool queriesHitTriggers = true;

		const float Eps = 1e-4f;
		const float ContactEps = 1e-3f;
		static Dictionary<(int, int), (Collider, Collider)> triggerPairs = new Dictionary<(int, int), (Collider, Collider)>();
		static HashSet<(int, int)> contactPairs = new HashSet<(int, int)>();

		/// <summary>Called by Host.Reset between tests.</summary>
		internal static void ResetStatics()
		{
			gravity = new Vector3(0f, -9.81f, 0f);
			queriesHitTriggers = true;
			triggerPairs.Clear();
			contactPairs.Clear();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo,
			float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(origin, direction, 0f, out hitInfo, maxDistance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
			int layerMask = DefaultRaycastLayers)
		{
			return Cast(ray.origin, ray.direction, 0f, out hitInfo, maxDistance, layerMask);
		}

		public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo,
			float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return Cast(origin, direction, radius, out hitInfo, maxDistance, layerMask);
		}

		/// <summary>
		/// Nearest box along the ray (boxes grown by radius for a sphere). As in Unity, a collider that already
		/// contains the start point is not hit.
		/// </summary>
		static bool Cast(Vector3 origin, Vector3 direction, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float len = direction.magnitude;
			if (len < 1e-12f)
				return false;
			Vector3 dir = direction * (1f / len);
			float best = float.PositiveInfinity;
			foreach (Collider c in Active())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || (c.isTrigger && !queriesHitTriggers))
					continue;
				float t;
				Vector3 n;
				if (!TurnedSlab(c, radius, origin, dir, out t, out n) || t > maxDistance || t >= best)
					continue;
				best = t;
				hitInfo = new RaycastHit { collider = c, distance = t, normal = n, point = origin + dir * t - n * radius };
			}
			return best < float.PositiveInfinity;
		}

		/// <summary>
		/// A box turns with its transform, as Unity's BoxCollider does: the ray is tested in the box's own axes and the
		/// normal of the face it meets is turned back into the world.
		/// </summary>
		static bool TurnedSlab(Collider c, float radius, Vector3 o, Vector3 d, out float t, out Vector3 n)
		{
			if (!(c is BoxCollider))
				return Slab(c.WorldBox().Grow(radius), o, d, out t, out n);
			Quaternion turn = c.transform.rotation;
			Vector3 center, size;
			c.LocalShape(out center, out size);
			Vector3 scale = c.transform.lossyScale;
			Vector3 half = Collider.Abs(new Vector3(size.x * scale.x, size.y * scale.y, size.z * scale.z)) * 0.5f;
			Vector3 worldCenter = c.transform.position + turn * new Vector3(center.x * scale.x, center.y * scale.y, center.z * scale.z);
			Quaternion back = Quaternion.Inverse(turn);
			bool hit = Slab(new Box(half * -1f, half).Grow(radius), back * (o - worldCenter), back * d, out t, out n);
			n = turn * n;
			return hit;
		}

		static bool Slab(Box b, Vector3 o, Vector3 d, out float tEnter, out Vector3 normal)
		{
			tEnter = float.NegativeInfinity;
			normal = Vector3.zero;
			float tExit = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float oi = Get(o, i), di = Get(d, i), lo = b.Min(i), hi = b.Max(i);
				if (Math.Abs(di) < 1e-12f)
				{
					if (oi < lo || oi > hi)
						return false;
					continue;
				}
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2)
				{
					float s = t1;
					t1 = t2;
					t2 = s;
				}
				if (t1 > tEnter)
				{
					tEnter = t1;
					normal = Axis(i, di > 0f ? -1f : 1f);
				}
				tExit = Math.Min(tExit, t2);
				if (tEnter > tExit)
					return false;
			}
			return tEnter >= 0f;
		}

		/// <summary>
		/// One fixed step: moves every non-kinematic Rigidbody (gravity, velocity), stopping each axis at solid
		/// boxes; sends OnCollisionEnter when a body starts touching a solid box, then OnTriggerEnter/Stay/Exit for
		/// overlapping pairs of a trigger and another collider where at least one belongs to a Rigidbody or a
		/// CharacterController. A pair whose collider is destroyed, disabled or deactivated is dropped without Exit.
		/// </summary>
		public static void Simulate(float step)
		{
			List<Collider> all = Active();
			Dictionary<Collider, Component> body = new Dictionary<Collider, Component>();
			foreach (Collider c in all)
				body[c] = Body(c);
			HashSet<(int, int)> contacts = new HashSet<(int, int)>();
			List<(Collider, Collider, Vector3)> enters = new List<(Collider, Collider, Vector3)>();
			foreach (Rigidbody rb in World.Components<Rigidbody>().ToList())
			{
				if (rb != null && !rb.isKinematic && rb.gameObject.activeInHierarchy)
					MoveBody(rb, step, all, body, contacts, enters);
			}
			contactPairs = contacts;
			foreach ((Collider a, Collider b, Vector3 v) in enters)
			{
				if (a == null || b == null)
					continue;
				Box ba = a.WorldBox(), bb = b.WorldBox();
				Vector3 p = ContactCenter(ba, bb), n = Normal(ba, bb);
				Send(a, "OnCollisionEnter", new Collision(b, v, new ContactPoint { point = p, normal = n }));
				if (a != null && b != null)
					Send(b, "OnCollisionEnter", new Collision(a, v * -1f, new ContactPoint { point = p, normal = n * -1f }));
			}
			Triggers();
		}

		static void MoveBody(Rigidbody rb, float step, List<Collider> all, Dictionary<Collider, Component> body,
			HashSet<(int, int)> contacts, List<(Collider, Collider, Vector3)> enters)
		{
			Vector3 v = rb.velocity;
			if (rb.useGravity)
				v += gravity * step;
			List<Collider> own = new List<Collider>(), others = new List<Collider>();
			foreach (Collider c in all)
			{
				if (!c.isTrigger)
					(body[c] == (Component)rb ? own : others).Add(c);
			}
			Box[] mine = own.Select(c => c.WorldBox()).ToArray();
			Box[] theirs = others.Select(c => c.WorldBox()).ToArray();
			Dictionary<Collider, Vector3> impact = new Dictionary<Collider, Vector3>();
			List<int> blockers = new List<int>();
			float size = mine.Length == 0 ? 0f : mine.Min(b => Math.Min(b.max.x - b.min.x, Math.Min(b.max.y - b.min.y, b.max.z - b.min.z)));
			Vector3 moved = Depenetrate(mine, theirs, size * 0.5f);
			for (int axis = 0; axis < 3; axis++)
			{
				float done = Sweep(mine, theirs, axis, Get(v, axis) * step, blockers);
				for (int i = 0; i < mine.Length; i++)
					mine[i] = mine[i].Shift(axis, done);
				moved += Axis(axis, done);
				if (blockers.Count == 0)
					continue;
				foreach (int j in blockers)
					impact[others[j]] = v - Velocity(others[j]);
				v -= Axis(axis, Get(v, axis));
			}
			rb.velocity = v;
			rb.transform.position += moved;
			for (int i = 0; i < mine.Length; i++)
			{
				for (int j = 0; j < theirs.Length; j++)
				{
					if (!Touch(mine[i], theirs[j], ContactEps))
						continue;
					if (contacts.Add(Key(own[i], others[j])) && !contactPairs.Contains(Key(own[i], others[j])))
					{
						Vector3 rel;
						if (!impact.TryGetValue(others[j], out rel))
							rel = v - Velocity(others[j]);
						enters.Add((own[i], others[j], rel));
					}
				}
			}
		}

		static void Triggers()
		{
			List<Collider> all = Active();
			Component[] body = all.Select(c => Body(c)).ToArray();
			Box[] boxes = all.Select(c => c.WorldBox()).ToArray();
			Dictionary<(int, int), (Collider, Collider)> now = new Dictionary<(int, int), (Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if (!all[i].isTrigger && !all[j].isTrigger)
						continue;
					if ((body[i] == null && body[j] == null) || (body[i] != null && (object)body[i] == (object)body[j]))
						continue;
					if (Touch(boxes[i], boxes[j], 0f))
						now[Key(all[i], all[j])] = (all[i], all[j]);
				}
			}
			Dictionary<(int, int), (Collider, Collider)> before = triggerPairs;
			triggerPairs = now;
			foreach (KeyValuePair<(int, int), (Collider, Collider)> kv in now)
			{
				string message = before.ContainsKey(kv.Key) ? "OnTriggerStay" : "OnTriggerEnter";
				(Collider a, Collider b) = kv.Value;
				if (a.Live && b.Live)
					Send(a, message, b);
				if (a.Live && b.Live)
					Send(b, message, a);
			}
			foreach (KeyValuePair<(int, int), (Collider, Collider)> kv in before)
			{
				(Collider a, Collider b) = kv.Value;
				if (now.ContainsKey(kv.Key) || !a.Live || !b.Live)
					continue;
				Send(a, "OnTriggerExit", b);
				if (a.Live && b.Live)
					Send(b, "OnTriggerExit", a);
			}
		}

		/// <summary>Sends to the collider's object and, if different, to its Rigidbody's object.</summary>
		static void Send(Collider c, string message, object arg)
		{
			GameObject go = c.gameObject;
			go.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
			Rigidbody rb = c != null ? c.attachedRigidbody : null;
			if (rb != null && rb.gameObject != go)
				rb.gameObject.SendMessage(message, arg, SendMessageOptions.DontRequireReceiver);
		}

		// ---- helpers shared with Collider and CharacterController ----

		/// <summary>Enabled colliders on active objects.</summary>
		internal static List<Collider> Active()
		{
			return World.Components<Collider>().Where(c => c.Live).ToList();
		}

		/// <summary>What moves a collider: its Rigidbody, else a CharacterController on it or a parent, else null.</summary>
		static Component Body(Collider c)
		{
			Rigidbody rb = c.attachedRigidbody;
			if (rb != null)
				return rb;
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				CharacterController cc = t.GetComponent<CharacterController>();
				if (cc != null)
					return cc;
			}
			return null;
		}

		static Vector3 Velocity(Collider c)
		{
			Rigidbody rb = c.attachedRigidbody;
			return rb != null ? rb.velocity : Vector3.zero;
		}

		static (int, int) Key(Collider a, Collider b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			return x < y ? (x, y) : (y, x);
		}

		/// <summary>
		/// How far the boxes `own` can move by d along axis before touching one of `others` (boxes they already
		/// overlap are ignored). `blockers` gets the indices of the others stopped at.
		/// </summary>
		internal static float Sweep(Box[] own, Box[] others, int axis, float d, List<int> blockers)
		{
			blockers.Clear();
			if (d == 0f)
				return 0f;
			float dist = Math.Abs(d), best = float.PositiveInfinity;
			float[] gaps = new float[others.Length];
			for (int j = 0; j < others.Length; j++)
			{
				gaps[j] = float.PositiveInfinity;
				foreach (Box b in own)
				{
					if (!Across(b, others[j], axis))
						continue;
					float gap = d > 0f ? others[j].Min(axis) - b.Max(axis) : b.Min(axis) - others[j].Max(axis);
					if (gap >= -Eps && gap <= dist)
						gaps[j] = Math.Min(gaps[j], Math.Max(gap, 0f));
				}
				best = Math.Min(best, gaps[j]);
			}
			if (float.IsPositiveInfinity(best))
				return d;
			for (int j = 0; j < others.Length; j++)
			{
				if (gaps[j] <= best + Eps)
					blockers.Add(j);
			}
			return d > 0f ? best : -best;
		}

		/// <summary>
		/// Pushes the boxes `own` (in place) out of each of `others` they sink into by no more than `limit`, along the
		/// axis of least overlap; returns the total shift. Deeper overlaps are left alone (and do not block moves).
		/// </summary>
		internal static Vector3 Depenetrate(Box[] own, Box[] others, float limit)
		{
			Vector3 shift = Vector3.zero;
			foreach (Box o in others)
			{
				for (int k = 0; k < own.Length; k++)
				{
					int axis = -1;
					float least = float.PositiveInfinity;
					for (int i = 0; i < 3; i++)
					{
						float overlap = Math.Min(own[k].Max(i), o.Max(i)) - Math.Max(own[k].Min(i), o.Min(i));
						if (overlap <= Eps)
						{
							axis = -1;
							break;
						}
						if (overlap < least)
						{
							least = overlap;
							axis = i;
						}
					}
					if (axis < 0 || least > limit)
						continue;
					float d = Get(own[k].Center, axis) >= Get(o.Center, axis) ? least : -least;
					for (int i = 0; i < own.Length; i++)
						own[i] = own[i].Shift(axis, d);
					shift += Axis(axis, d);
				}
			}
			return shift;
		}

		/// <summary>True when the boxes overlap by more than Eps on both axes other than `axis`.</summary>
		static bool Across(Box a, Box b, int axis)
		{
			for (int i = 0; i < 3; i++)
			{
				if (i != axis && Math.Min(a.Max(i), b.Max(i)) - Math.Max(a.Min(i), b.Min(i)) <= Eps)
					return false;
			}
			return true;
		}

		/// <summary>True when the boxes overlap or touch (within eps).</summary>
		internal static bool Touch(Box a, Box b, float eps)
		{
			for (int i = 0; i < 3; i++)
			{
				if (a.Min(i) > b.Max(i) + eps || b.Min(i) > a.Max(i) + eps)
					return false;
			}
			return true;
		}

		/// <summary>Centre of the region where the boxes meet (a face patch when they just touch).</summary>
		internal static Vector3 ContactCenter(Box a, Box b)
		{
			Vector3 lo = new Vector3(Math.Max(a.min.x, b.min.x), Math.Max(a.min.y, b.min.y), Math.Max(a.min.z, b.min.z));
			Vector3 hi = new Vector3(Math.Min(a.max.x, b.max.x), Math.Min(a.max.y, b.max.y), Math.Min(a.max.z, b.max.z));
			return (lo + hi) * 0.5f;
		}

		/// <summary>Unit axis along which the boxes overlap least, pointing from b towards a.</summary>
		static Vector3 Normal(Box a, Box b)
		{
			int axis = 0;
			float least = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float overlap = Math.Min(a.Max(i), b.Max(i)) - Math.Max(a.Min(i), b.Min(i));
				if (overlap < least)
				{
					least = overlap;
					axis = i;
				}
			}
			return Axis(axis, Get(a.Center, axis) >= Get(b.Center, axis) ? 1f : -1f);
		}

		internal static float Get(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}

		internal static Vector3 Axis(int axis, float f)
		{
			return new Vector3(axis == 0 ? f : 0f, axis == 1 ? f : 0f, axis == 2 ? f : 0f);
		}
	}
}
