using UnityEngine;
using Dalralia.DataManager.Prefs;


//ALERTS AND SPECIAL EVENTS FOR DEMO
public class IlluminatiFailsafeDemoBug : MonoBehaviour
{
    public GameObject illuminati;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        var ev = false;
        // Read every frame, so illuminati is re-enabled whenever the saved illu0 flag reads false.
        ev = EzPrefs.Load(ev, "illu0");
        if (ev == false && illuminati != null)
        {
            illuminati.SetActive(true);
        }
    }
}
