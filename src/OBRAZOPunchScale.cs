/*
 * Gives a quick scale punch of 0.2 on each axis whenever Punch is called.
 */
using UnityEngine;
using System.Collections;

public class OBRAZOPunchScale : MonoBehaviour {

	public void Punch()
	{
		var Hash = new Hashtable();
		Hash.Add("amount", new Vector3(0.2f, 0.2f, 0.2f));
		
		iTween.PunchScale(gameObject,Hash);
	}
}
