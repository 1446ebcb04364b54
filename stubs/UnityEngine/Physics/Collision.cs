// Stand-in for the Unity engine (UnityEngine.Collision, ContactPoint, RaycastHit): what physics hands to callers.
namespace UnityEngine
{
	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	/// <summary>Sent with OnCollisionEnter; describes the other side.</summary>
	public class Collision
	{
		public Collider collider { get; private set; }
		public Rigidbody rigidbody { get; private set; }
		public GameObject gameObject { get; private set; }
		public Transform transform { get; private set; }
		public Vector3 relativeVelocity { get; private set; }
		public ContactPoint[] contacts { get; private set; }

		internal Collision(Collider other, Vector3 relativeVelocity, ContactPoint contact)
		{
			collider = other;
			rigidbody = other.attachedRigidbody;
			gameObject = rigidbody != null ? rigidbody.gameObject : other.gameObject;
			transform = gameObject.transform;
			this.relativeVelocity = relativeVelocity;
			// Exactly one contact here, while Unity can list several.
			contacts = new ContactPoint[] { contact };
		}
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }
		public Vector3 normal { get; set; }
		public float distance { get; set; }
		public Collider collider { get; internal set; }

		/// <summary>
		/// This stub always returns the collider's transform, while Unity returns the attached
		/// Rigidbody's transform when there is one.
		/// </summary>
		public Transform transform
		{
			get { return collider != null ? collider.transform : null; }
		}
	}
}
