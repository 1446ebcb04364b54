#if UNITY_EDITOR
using UnityEditor;
#endif
using UnityEngine;

public class ActivateOnPass : MonoBehaviour
{
	public bool Activate;

	public GameObject Actor;

	/// <summary>
	/// Sets Actor's active state to the Activate flag, and does nothing when Actor is unset.
	/// </summary>
	public void DoYourFuckinThing()
	{
		if (this.Actor != null)
		{
			this.Actor.SetActive(this.Activate);
		}
	}
}
