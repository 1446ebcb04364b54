/*
 * A lever that flips between on and off animations when Leversear is called, with can blocking
 * further pulls. An activator lever also locks itself, waits a second, and then, if PuzzleClear is
 * set, plays a camera cut, opens the door and sets fanscleared while staying locked. Otherwise it
 * plays a camera series and unlocks after seven more seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class Levercita : MonoBehaviour {
    public Animator Animator;
    private bool _on;
    public bool Once;
    public bool isActivator;
    public bool PuzzleClear;
    public CutToCamAndBack _Camera;
    public CutToCamSeries _Cameras;
    public OBRAZODoor Door;
    public Animator Wall1;
    public Animator Wall2;
    private bool can = true;

    public void Leversear() {
        if (this._on && can) {
            this._on = false;
            Animator.Play("LeverOff");
            if (isActivator) {
                StartCoroutine(CorOffset());
            }
        } else if (!this._on && can) {
            this._on = true;
            Animator.Play("LeverOn");
            if (isActivator) {
                StartCoroutine(CorOffset());
            }
        }
        // With Once set, can is cleared after the first pull, so the lever moves only once.
        if (Once) {
            can = false;
        }
    }

    private IEnumerator CorOffset() {
        // Locking here stops a second pull from starting an overlapping sequence while this one
        // waits.
        can = false;
        yield return new WaitForSeconds(1f);
        if (PuzzleClear) {
            if (isActivator) {
                _Camera.PlayCamSequence();
                if (Door != null) {
                    Door.Open();
                }
                DialogueLua.SetVariable("fanscleared", true);
            }
        } else {
            if (isActivator) {
                if (!this.PuzzleClear) {
                    _Cameras.PlayCamSeries();

                }
                yield return new WaitForSeconds(7f);
                can = true;
            }
        }
    }
}
