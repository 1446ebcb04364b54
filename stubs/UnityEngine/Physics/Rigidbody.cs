// Stand-in for the Unity engine (UnityEngine.Rigidbody): velocity and forces; Physics.Simulate moves it.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
				return;
			float m = mass > 0f ? mass : 1f;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / m); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force * (1f / m); break;
				default: velocity += force; break;
			}
		}

		/// <summary>
		/// Pushes away from the explosion centre (lowered by upwardsModifier for the direction), measured to the
		/// closest point of this body's collider box; the force falls off linearly to 0 at radius (radius 0 = full).
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius,
			float upwardsModifier = 0f, ForceMode mode = ForceMode.Force)
		{
			Collider c = GetComponent<Collider>();
			Vector3 target = c != null ? c.ClosestPointOnBounds(explosionPosition) : transform.position;
			float dist = (target - explosionPosition).magnitude;
			if (explosionRadius > 0f && dist > explosionRadius)
				return;
			Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 dir = target - from;
			if (dir.sqrMagnitude < 1e-10f)
				dir = transform.position - from;
			dir = dir.sqrMagnitude < 1e-10f ? Vector3.up : dir.normalized;
			float scale = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			AddForce(dir * (explosionForce * scale), mode);
		}
	}
}
