/*
 * Holds one aim result: the hit distance, the hit point and the object hit.
 */
using UnityEngine;

public class AimTarget : MonoBehaviour {

	public float Distance;
	public Vector3 Hitpoint;
	public GameObject Obj;

	public AimTarget(float distance, Vector3 hitpoint, GameObject obj) {
		Distance = distance;
		Hitpoint = hitpoint;
		Obj = obj;
	}
}
