/*
 * Makes an object named Player a child of this trigger while it is inside, and restores its
 * previous parent when it leaves.
 */
using UnityEngine;
using UnityEngine.Events;

public class OBRAZOSetParentOnTrigger : MonoBehaviour
{
	private Transform _real_parent;

	private void OnTriggerEnter(Collider other)
	{
		if (other.transform.name == "Player")
		{
			Debug.Log("Yeah");
			this._real_parent = other.transform.parent;
			other.transform.parent = transform;
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.transform.name == "Player")
		{
			other.transform.parent = this._real_parent;
		}
	}
}
