/*
 * Runs a puzzle of timed switches: each hit turns a switch on, and once all are on together the
 * controller activates ActivateObj and locks every switch in its done state.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimedSwitchCtrl : MonoBehaviour
{
    public List<TimedSwitch> Switches;
    public GameObject ActivateObj;

    // Use this for initialization
    void Awake()
    {
        // Only direct children are scanned; their switches are appended to any already listed, and
        // only those found here are subscribed.
        foreach (Transform child in transform)
        {
            if (child.GetComponent<TimedSwitch>() != null)
            {
                Switches.Add(child.GetComponent<TimedSwitch>());
                child.GetComponent<TimedSwitch>().OnHit += HandleOnHit;
            }
        }
    }

    void HandleOnHit(TimedSwitch sender)
    {
        // A switch that is already on is left alone, so hitting it again does not restart its
        // timer.
        if (!sender.Hit)
        {
            sender.TurnOn();
        }
        CheckAll();
    }

    void CheckAll()
    {
        bool _all = true;
        for (int i = 0; i < Switches.Count; i++)
        {
            if (!Switches[i].Hit)
            {
                _all = false;
            }
        }
        if (_all)
        {
            Win();
            for (int i = 0; i < Switches.Count; i++)
            {
                Switches[i].Done();
            }
            
        }
    }

    void Win()
    {
        AkSoundEngine.PostEvent("stop_sx_aquanet_tickingloop", this.gameObject);
        if (ActivateObj != null)
        {
            ActivateObj.SetActive(true);
        }
        for (int i = 0; i < Switches.Count; i++)
        {
            Switches[i].StopAllCoroutines();
            Switches[i].Active = false;
        }
    }
}
