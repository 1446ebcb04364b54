/*
 * Lever that flips two groups of OBRAZODoor: from the first state it opens B and closes A,
 * otherwise it opens A and closes B, and it copies the new state to a Dependent switch. A positive
 * Timer starts a coroutine that later restores the first state and re-arms the lever; with Timer 0
 * the second-state flip happens at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SwitchAB : MonoBehaviour
{

    public bool _activated = false;
    public List<OBRAZODoor> A, B;

    public SwitchAB Dependent;
    public bool _first_state;
    public float Timer;
    Coroutine _cor_timer;
    public Animator _Animator;

    public GameObject Wire;

    public void Clicked()
    {
        // Clicks are ignored while _activated is set; within this class only CorTimer clears it,
        // so with Timer 0 the lever acts once.
        if (!_activated)
        {
            AkSoundEngine.PostEvent("play_sx_aquanet_lever", this.gameObject);
            
            _activated = true;

            ActivateLever(true);

            if (_first_state)
            {
                if (B.Count > 0)
                {
                    for (int i = 0; i < B.Count; i++)
                    {

                        B[i].Open();
                    }
                }
                if (A.Count > 0)
                {
                    for (int i = 0; i < A.Count; i++)
                    {
                        A[i].Close();
                    }
                }
                _first_state = false;
                if (Dependent != null)
                {
                    // Only the Dependent's state is written, so its next click flips the same way;
                    // its own doors are not touched.
                    Dependent._first_state = false;
                }
            }
            else
            {
                // With a positive Timer, a click in the second state leaves the doors as they are
                // and only restarts the timer below.
                if (Timer == 0)
                {
                    if (A.Count > 0)
                    {
                        for (int i = 0; i < A.Count; i++)
                        {

                            A[i].Open();
                        }
                    }
                    if (B.Count > 0)
                    {
                        for (int i = 0; i < B.Count; i++)
                        {
                            B[i].Close();
                        }
                    }
                    _first_state = true;
                    if (Dependent != null)
                    {
                        Dependent._first_state = true;
                    }
                }
            }


            //timer 
            if (Timer > 0)
            {
                // A running countdown is stopped so that only one restore is pending.
                if (_cor_timer != null)
                {
                    StopCoroutine(_cor_timer);
                }
                _cor_timer = StartCoroutine(CorTimer());
            }
           
        }
    }

    /// <summary>
    /// Waits Timer + Timer/2 + Timer seconds; e.g. Timer 2 gives 2 + 1 + 2 = 5 s before the doors
    /// return to the first state. Wire stays visible for the whole wait.
    /// </summary>
    IEnumerator CorTimer()
    {
        if (Wire != null)
        {
            Wire.SetActive(true);
        }

        yield return new WaitForSeconds(Timer);
        yield return new WaitForSeconds(Timer/2f);
        yield return new WaitForSeconds(Timer);

        if (A.Count > 0)
        {
            for (int i = 0; i < A.Count; i++)
            {
                A[i].Open();
            }
        }
        if (B.Count > 0)
        {
            for (int i = 0; i < B.Count; i++)
            {
                B[i].Close();
            }
        }
        _first_state = true;
        if (Dependent != null)
        {
            Dependent._first_state = true;
        }
        _activated = false;
        ActivateLever(false);

        if(Wire!= null)
        {
            Wire.SetActive(false);
        }
    }

    public void ActivateLever(bool b)
    {
        if (_Animator != null)
        {
            if (b)
            {
                _Animator.Play("LeverOn");
            }
            else
            {
                _Animator.Play("LeverOff");
            }
        }
    }
}
