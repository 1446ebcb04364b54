/*
 * Turns the object every frame to match the main camera's orientation; this is skipped when there
 * is no main camera.
 */
using UnityEngine;

public class OBRAZOSpriteToBillboard : MonoBehaviour {

	void Update () {
		if(object.ReferenceEquals(Camera.main, null) == false)
		{
			transform.LookAt(transform.position + Camera.main.transform.rotation * Vector3.forward, Camera.main.transform.rotation * Vector3.up);
		}
	}
}
