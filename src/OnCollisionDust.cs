/*
 * Spawns the assigned object at each contact point of a fast enough collision, destroying each
 * copy after onCollisionTimeExistion seconds.
 */
using UnityEngine;

public class OnCollisionDust : MonoBehaviour
{

	public GameObject onCollisionCreateObject;
	public float onCollisionTimeExistion = 1.0f;

	private float forceThreshold = 1.0f; //controls how fast you ned to go to cretae an obect

	void OnCollisionEnter (Collision collision)
	{
		if (onCollisionCreateObject != null) {
			// Squared speed is compared here, so a threshold of 4 would need a relative speed
			// above 2.
			if (collision.relativeVelocity.sqrMagnitude > forceThreshold) {
				for (int i = 0; i < collision.contacts.Length; i++) {
					GameObject dust = Instantiate (onCollisionCreateObject, collision.contacts [i].point, collision.transform.rotation); 
					Destroy (dust, onCollisionTimeExistion);
				}
			}
		}
	}
}
