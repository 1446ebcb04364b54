using UnityEngine;

/// <summary>
/// Kept across scene loads so that save-point flags survive a scene change.
/// </summary>
public class SavePointManagerAHuevoCarnal : MonoBehaviour {

	public bool fromaxis;

	public int enteredaxisfrom;

	public bool gameisloaded;

	public bool isCruiseSpecial;

	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad (this.gameObject);
	}

	//for acceding to cruise special dungeon and return to main save point easily
	public void SetCruiseSpecial()
	{
		// This is the only place the flag is set, and nothing here clears it.
		isCruiseSpecial = true;
	}
}
