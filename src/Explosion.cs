/*
 * Pushes each Rigidbody entering the trigger away from this object, with force 10 and radius 1.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
	private void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Rigidbody>() != null)
		{
			other.GetComponent<Rigidbody>().AddExplosionForce(10f, transform.position, 1f);
		}
	}
}
