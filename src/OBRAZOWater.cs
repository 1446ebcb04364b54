/*
 * Handles entering and leaving a water area. DispatchIn, unless already done, can start a one-time
 * underwater camera effect on the object named Head. Then, like DispatchOut, it raises its event,
 * sets the matching map sprite and, when FuckOcclusion is set, switches the main camera's
 * AmplifyOcclusionEffect on or off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Dalralia.DataManager.Prefs;
using PixelCrushers.DialogueSystem;

public class OBRAZOWater : MonoBehaviour {

    #region COMPONENTS

    private CameraFilterPack_Distortion_Dream2 filter;

    #endregion

    #region VARIABLES

    private Coroutine cor_water;
    public float NewMaxFall;
    public float TimeUntilMove;

    public Sprite MapIn;
    public Sprite MapOut;
    public Image Map;
    public bool FuckOcclusion;
    public bool OnlyOnce;
    public bool fuckwcam;
    [HideInInspector]
    public bool done;
    public bool AquanetWater;

    #endregion

    #region HANDLERS

    public delegate void HandlerWaters(OBRAZOWater sender);
    public event HandlerWaters OnIn;
    public event HandlerWaters OnOut;

    #endregion

    /// <summary>
    /// In
    /// </summary>
    public void DispatchIn() {
        Debug.Log("waterout");
        // OnlyOnce marks the area done on first entry, but the events, map and occlusion below
        // still run on every call.
        if (!done) {
            if (OnlyOnce) {
                done = true;
            }

            var previous_value = false;
            // For AquanetWater the saved aquafell flag is read, so the camera effect is skipped
            // once it has played in that save. Other waters start from false.
            if (AquanetWater) {
                previous_value = EzPrefs.Load(previous_value, "aquafell", false);
            }

            var watercam = GameObject.Find("Head");
            // The effect needs a Dream2 filter on Head and fuckwcam set. aquafell is saved as true
            // before the filter and the OnWater animation are enabled.
            if (watercam.GetComponent<CameraFilterPack_Distortion_Dream2>() != null && fuckwcam && previous_value == false) {
                previous_value = true;
                EzPrefs.Save(previous_value, "aquafell");
                this.filter = watercam.GetComponent<CameraFilterPack_Distortion_Dream2>();
                this.filter.enabled = true;
                watercam.GetComponent<Animator>().enabled = true;
                watercam.GetComponent<Animator>().Play("OnWater");
                if (this.cor_water != null) {
                    StopCoroutine(this.cor_water);
                }
            }
        }

        if (OnIn != null) {
            OnIn(this);
        }
        if (Map != null) {
            Map.sprite = MapIn;
        }

        if (FuckOcclusion) {
            var occlusion = Camera.main.gameObject.GetComponent<AmplifyOcclusionEffect>();
            occlusion.enabled = true;
        }

    }
    public void DispatchOut() {
        Debug.Log("waterout");
        if(OnOut != null) {
            OnOut(this);
        }
        if(Map != null) {
            Map.sprite = MapOut;
        }
        if (FuckOcclusion) {
            var occlusion = Camera.main.gameObject.GetComponent<AmplifyOcclusionEffect>();
            occlusion.enabled = false;
        }
    }

    /// <summary>
    /// Coroutines
    /// </summary>
    private IEnumerator WaterEffectCor() {
        // Uses the filter stored by DispatchIn: keeps it on, replays OnWater after 10 seconds and
        // disables Head's animator 10 seconds later.
        this.filter.enabled = true;
        yield return new WaitForSeconds(10f);
        var watercam = GameObject.Find("Head");
        watercam.GetComponent<Animator>().Play("OnWater");
        yield return new WaitForSeconds(10f);
        watercam.GetComponent<Animator>().enabled = false;
    }

}
