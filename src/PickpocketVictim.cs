using UnityEngine;

/// <summary>
/// Someone to pickpocket. The first like counts one pickpocket on the Glory of the ScreenController
/// object; later likes on the same victim count nothing.
/// </summary>
public class PickpocketVictim : MonoBehaviour
{
	private bool _robbed = false;

	public void Liked()
	{
		if (!this._robbed)
		{
			this._robbed = true;
			GameObject.Find("ScreenController").GetComponent<Glory>().AddPickpocket();
		}
	}
}
