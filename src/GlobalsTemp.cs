/*
 * Keeps three counters on an object that survives scene loads, reads them from prefs on Awake, and
 * writes them back only when SaveLocals is called.
 */
using UnityEngine;


public class GlobalsTemp : MonoBehaviour {

    public int Likes;
    public int Illuminatis;
    public int Money;

	public bool cleardb; //Clean Data up


    public void SaveLocals()
    {

        Dalralia.DataManager.Prefs.EzPrefs.Save<int>(Likes, "count_likes");
        Dalralia.DataManager.Prefs.EzPrefs.Save<int>(Illuminatis, "illuminatis");
        Dalralia.DataManager.Prefs.EzPrefs.Save<int>(Money, "money");

    }

    public void LoadLocals()
    {

        // Each Load passes the field's current value together with the same key that SaveLocals
        // uses.
        Likes = Dalralia.DataManager.Prefs.EzPrefs.Load<int>(Likes, "count_likes");
        Illuminatis = Dalralia.DataManager.Prefs.EzPrefs.Load<int>(Illuminatis, "illuminatis");
        Money = Dalralia.DataManager.Prefs.EzPrefs.Load<int>(Money, "money");
    }

    void Awake() {

        DontDestroyOnLoad(gameObject);

        LoadLocals();

        // Runs after LoadLocals, and resets fields on the EzDataManager component of this object
        // rather than these three counters.
        if (cleardb) { 

            Dalralia.DataManager.EzDataManager data = GetComponent<Dalralia.DataManager.EzDataManager>();

            data.count_likes = 0;
            data.brokensave = "";
        }
    }

    public void IncreaseIlluminati()
    {
        Illuminatis++;
    }


   
}
