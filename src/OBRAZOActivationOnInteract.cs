/*
 * Runs on interaction to switch objects on or off. It can first wipe saved prefs and reset the
 * screen controller's likes and money, or quit the application.
 */
using UnityEngine;

public class OBRAZOActivationOnInteract : MonoBehaviour
{
    public bool _isToggle;   
    public bool _Activation;
    public bool DeActiveSelf;
    public GameObject ActiveObj;
    public GameObject DeActiveObj;
    public GameObject Obj;

    bool _tooglestate;

    public bool isdeletion;

    public bool isquit;


    public void Activate()
    {
        // Clears every PlayerPrefs key and zeroes likes and money; this needs an object named
        // ScreenController that has a ScreenDomoParadisso component.
        if (isdeletion==true)
        {
            PlayerPrefs.DeleteAll();
            GameObject.Find("ScreenController").GetComponent<ScreenDomoParadisso>()._likes = 0;
            GameObject.Find("ScreenController").GetComponent<ScreenDomoParadisso>().AccountMoney = 0;
            GameObject.Find("ScreenController").GetComponent<ScreenDomoParadisso>().CheckScoreAgain();
        }

        // Application.Quit has no effect in the editor, so the toggles below still run there.
        if (isquit == true)
        {
            Application.Quit();
        }

        if (DeActiveObj != null)
            DeActiveObj.SetActive(false);

        if (ActiveObj != null)
            ActiveObj.SetActive(true);

        // Self-deactivation comes last, so the other objects are switched before this one turns
        // off.
        if (DeActiveSelf)
            gameObject.SetActive(false);
    }
}
