/*
 * Reacts to trigger entries by checking whether the entering object's BoxCollider is Objective.
 */
using UnityEngine;

public class OnColWithThrow : MonoBehaviour
{

	public BoxCollider Objective;
	public GameObject Trigger;
	
		void OnTriggerEnter(Collider other)
	{
		if(other.GetComponent<BoxCollider>() == Objective)
		{
			
		}
	
	}
}
