/*
 * Plays one timed cutscene shot. While it runs, the player's movement, look and interaction are
 * off, and the hand camera, reticle and UI camera are hidden while CutsceneCam shows instead.
 * After Seconds everything is switched back. PlayCamSequence starts the coroutine, and with Once
 * set only its first call has any effect.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutToCamAndBack : MonoBehaviour
{
    public GameObject Player;
    public Camera CutsceneCam;

    public float Seconds;

    public delegate void HandlerCutCams(CutToCamAndBack sender);

    public event HandlerCutCams OnStart;
    public event HandlerCutCams OnEnd;

    private Coroutine _cor_cut;

    public GameObject UICamera;

    public bool Once;
    private bool yaalaverga;

    GameObject reticle;

    // Kept across reruns, so a run that replaces one stopped mid-cut still gives the UI camera back.
    private bool uicam;

    private void Start()
    {
        reticle = GameObject.Find("Reticle").gameObject;
    }

    public void PlayCamSequence()
    {
        // A new call stops a running cut and starts over, so the freeze lasts Seconds from the
        // latest call.
        if(!yaalaverga)
        {
            if (_cor_cut != null)
            {
                StopCoroutine(_cor_cut);
            }
            _cor_cut = StartCoroutine(Cut());
        }

        if(Once)
        {
            // Set after the check, so the first call with Once still plays and every later call is
            // ignored.
            yaalaverga = true;
        }
    }

    IEnumerator Cut()
    {
        reticle.SetActive(false);
        // HandCam is looked up by name each time, so an object with that name and a Camera must
        // exist.
        GameObject.Find("HandCam").GetComponent<Camera>().enabled = false;
        Player.GetComponent<EdgeLord>().ActiveMovement = false;
        Player.GetComponent<EdgeLord>().CanInteract = false;
        Player.GetComponent<EdgeLord>().ActiveLook = false;
        Player.GetComponent<EdgeLord>().isCutscene = true;
        CutsceneCam.enabled = true;

        if (OnStart != null)
        {
            OnStart(this);
        }

        // The UI camera is restored only if this run, or the one it replaced, hid it.
        if(UICamera != null)
        {
            if(UICamera.activeSelf == true)
            {
                uicam = true;
                UICamera.SetActive(false);
            }
        }

        // Example: Seconds = 2 keeps the player frozen and CutsceneCam on for about two seconds.
        yield return new WaitForSeconds(Seconds);

        if (UICamera != null)
        {
            if (uicam)
            {
                uicam = false;
                UICamera.SetActive(true);
                GameObject.Find("2DUI").GetComponent<JallaviaUI>().ShowDock();
            }
        }

        CutsceneCam.enabled = false;
        Player.GetComponent<EdgeLord>().ActiveMovement = true;
        Player.GetComponent<EdgeLord>().CanInteract = true;
        Player.GetComponent<EdgeLord>().ActiveLook = true;
        Player.GetComponent<EdgeLord>().isCutscene = false;
        GameObject.Find("HandCam").GetComponent<Camera>().enabled = true;
        reticle.SetActive(true);
    }
}
