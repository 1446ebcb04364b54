using Dalralia.DataManager.Prefs;
using UnityEngine;

/// <summary>
/// The black library's progress. The save game stores Level under "blacklibrarylevel" and reads it
/// back on load; with nothing saved, Level keeps the value it has.
/// </summary>
public class BlackLibrary : MonoBehaviour
{
	public int Level;

	public void DMTSAVE()
	{
		EzPrefs.Save(this.Level, "blacklibrarylevel");
	}

	public void DMTLOAD()
	{
		this.Level = EzPrefs.Load(this.Level, "blacklibrarylevel", false, 0);
	}
}
