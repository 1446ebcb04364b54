/*
 * When a collider carrying an EdgeLord enters this trigger, the object sets Target's active state
 * to Active, after first moving 1000 units along its local x axis if sendtoshit is on.
 */
using UnityEngine;

public class OBRAZOCrossAndActive : MonoBehaviour
{
	
	public GameObject Target;

	public bool Active;

	private void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<EdgeLord>() != null)
		{
			if (sendtoshit)
			{
				this.transform.Translate(1000,0,0);
				
			}
			if (Target != null)
			{
				Target.SetActive(Active);
			}
		}
	}

	public bool sendtoshit;
}
