using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Switches Objs on for a while and off again. The liker does it for 13 s; with ActOnCol, the
/// player walking into its trigger does it for Seconds. A new activation restarts the count.
/// </summary>
public class OBRAZOActivator : MonoBehaviour
{
	public bool ActOnCol;
	public float Seconds = 13f;
	public List<GameObject> Objs = new List<GameObject>();

	private Coroutine _cor_active;

	public void ActivateObjs(float seconds)
	{
		if (this._cor_active != null)
		{
			StopCoroutine(this._cor_active);
		}
		this._cor_active = StartCoroutine(this.CorActive(seconds));
	}

	public void ActOnTrigger()
	{
		this.ActivateObjs(this.Seconds);
	}

	IEnumerator CorActive(float seconds)
	{
		this.SetObjs(true);
		yield return new WaitForSeconds(seconds);
		this.SetObjs(false);
		this._cor_active = null;
	}

	void SetObjs(bool on)
	{
		for (int i = 0; i < this.Objs.Count; i++)
		{
			if (this.Objs[i] != null)
			{
				this.Objs[i].SetActive(on);
			}
		}
	}
}
