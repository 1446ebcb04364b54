/*
 * Toggles a lever between two animator states on each accepted call, and blocks further switches
 * for one second after each one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AquanetLever : MonoBehaviour
{
    public Animator Anim;
    public string State1;
    public string State2;
    bool _activated =false;
    public bool cooldown = false;
    public void LeverActivate()
    
    {
        // A call while cooldown is true matches neither branch and is dropped, so rapid presses
        // cannot skip a state.
        if(_activated==false && cooldown ==false)
        {
            cooldown = true;
            _activated=true;
            Anim.Play(State1);
            StartCoroutine(CorLev());
        }
        else if(_activated==true && cooldown==false)
        {
            cooldown =true;
            _activated=false; 
            Anim.Play(State2);  
            StartCoroutine(CorLev());
        }
    }

    IEnumerator CorLev()
    {
        yield return new WaitForSeconds(1f);
        // Runs one second after the switch and reopens the lever for input.
        cooldown =false;
    }


}
