/*
 * Deactivates its GameObject time seconds after Start, or at once in Start when time is zero or
 * negative.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UnactiveSpawn : MonoBehaviour {

	public float time;
	void Start()
	{
		if(time>0)
		StartCoroutine(Offset());
		else
		{
			gameObject.SetActive(false);
		}
	}

	IEnumerator Offset()
	{
		yield return new WaitForSeconds(time);
 		gameObject.SetActive(false);
	}
}
