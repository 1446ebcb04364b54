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
			GameObject scr = GameObject.Find("ScreenController");
			Glory glory = scr.GetComponent<Glory>();
			if (glory == null && scr.GetComponent<ScreenDomoParadisso>() != null)
			{
				glory = scr.GetComponent<ScreenDomoParadisso>().Geocity;
			}
			if (glory != null)
			{
				this._robbed = true;
				glory.AddPickpocket();
			}
		}
	}
}
