/*
 * Plays a timed series of cutscene shots. The player's movement, look and interaction are switched
 * off, and the hand camera, reticle and UI camera are hidden. The cameras in CutsceneCams are then
 * shown one after another for Seconds each, before everything is switched back. PlayCamSeries
 * starts the coroutine, and Cut does the switching.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CutToCamSeries : MonoBehaviour
{
    public GameObject Player;
    public List<Camera> CutsceneCams;

    public float Seconds;

    public delegate void HandlerCutCams(CutToCamSeries sender);

    public event HandlerCutCams OnStart;
    public event HandlerCutCams OnEnd;

    private Coroutine _cor_cut;

    public GameObject UICamera;

    GameObject reticle;

    // Kept across reruns, so a run that replaces one stopped mid-series still gives the UI camera back.
    private bool uicam;

    private void Start()
    {
        reticle = GameObject.Find("Reticle").gameObject;
    }

    /// <summary>
    /// There is no play-once guard; each call stops the running series, switches its cameras off
    /// and starts over.
    /// </summary>
    public void PlayCamSeries()
    {
        // _cor_cut is never cleared, so after the first call this branch also runs when the last
        // series has already ended.
        if (_cor_cut != null)
        {
            StopCoroutine(_cor_cut);
            foreach (Camera cam in CutsceneCams)
            {
                cam.enabled = false;
            }
        }
        _cor_cut = StartCoroutine(Cut());
    }
    
    IEnumerator Cut()
    {
        reticle.SetActive(false);
        // HandCam here and Reticle in Start are found by name, so objects with those names must
        // exist in the scene.
        GameObject.Find("HandCam").GetComponent<Camera>().enabled = false;
        Player.GetComponent<EdgeLord>().ActiveMovement = false;
        Player.GetComponent<EdgeLord>().CanInteract = false;
        Player.GetComponent<EdgeLord>().ActiveLook = false;
        Player.GetComponent<EdgeLord>().isCutscene = true;
        // Cameras 0 and 1 are used unconditionally, so CutsceneCams needs at least two entries.
        CutsceneCams[0].enabled = true;

        if (OnStart != null)
        {
            OnStart(this);
        }

        if (UICamera != null)
        {
            if (UICamera.activeSelf == true)
            {
                uicam = true;
                UICamera.SetActive(false);
            }
        }

        yield return new WaitForSeconds(Seconds);
        CutsceneCams[0].enabled = false;
        CutsceneCams[1].enabled = true;

        yield return new WaitForSeconds(Seconds);
        CutsceneCams[1].enabled = false;

        // Third and fourth cameras are optional; entries past the fourth are never shown. Example:
        // three cameras and Seconds = 2 give three shots of 2 s each, 6 s in all.
        if (CutsceneCams.Count >= 3)
        {
            CutsceneCams[2].enabled = true;
            yield return new WaitForSeconds(Seconds);
            CutsceneCams[2].enabled = false;
            if (CutsceneCams.Count >= 4)
            {
                CutsceneCams[3].enabled = true;
                yield return new WaitForSeconds(Seconds);
                CutsceneCams[3].enabled = false;
            }
        }
        
        // The UI camera comes back only if this run, or the one it replaced, hid it.
        if (UICamera != null)
        {
            if (uicam)
            {
                uicam = false;
                UICamera.SetActive(true);
            }
        }

        // Unlike CutToCamAndBack, no dock is shown when the UI camera returns.
        Player.GetComponent<EdgeLord>().ActiveMovement = true;
        Player.GetComponent<EdgeLord>().CanInteract = true;
        Player.GetComponent<EdgeLord>().ActiveLook = true;
        Player.GetComponent<EdgeLord>().isCutscene = false;
        GameObject.Find("HandCam").GetComponent<Camera>().enabled = true;
        reticle.SetActive(true);
    }
}
