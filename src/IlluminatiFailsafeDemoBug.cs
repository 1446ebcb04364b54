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
        // Read every frame, so illuminati is re-enabled whenever the saved illu0 flag reads false.
        var illu0 = EzPrefs.Load(false, "illu0");
        if (illu0 == false && illuminati != null)
        {
            illuminati.SetActive(true);
        }
    }
}
