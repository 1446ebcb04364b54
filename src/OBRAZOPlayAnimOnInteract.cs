/*
 * Handles interaction for a general-purpose trigger. Activate plays an animator state, posts a
 * Wwise event, sets a Dialogue System variable and runs a sequence. If isSave is set, it also
 * stores the level and a position value, shows a delayed save alert, and sends save messages. A
 * coroutine handle tracks a timed reset that returns the animator to its start state and speed
 * after _Time seconds. canInterrupt decides whether a new activation restarts that timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class OBRAZOPlayAnimOnInteract : MonoBehaviour
{
    public bool Aquanet;
    public bool isSave;

    public bool isTrigger;
    public bool canInterrupt;

    /// <summary>
    /// Handle of the running CorCycle; while it is non-null, a new cycle starts only if
    /// canInterrupt is set.
    /// </summary>
    Coroutine _cor_cycle;

    public bool Liker;
    public bool Katana;
    public bool Card;
    public bool Hyperlink;
    public bool Photo;

    public string WWiseEvent;

    public string Variable;

    public string Sequence;

    public string Alert;

    public string _StartState;
    public string _State;

    public float _StartSpeed;
    public float _Speed;

    public Animator _Animator;

    public float _Time;

    public string posstring;

    public int posvalue;

    public int scenenumbernexttothezero;

    public void OBRAZODialogueSystemSequencer()
    {
        DialogueLua.SetVariable(Variable, true);
        DialogueManager.Instance.PlaySequence(Sequence);
    }

    /// <summary>
    /// An empty WWiseEvent skips posting, so the sound is optional per instance.
    /// </summary>
    public void PlaySound()
    {
        if (WWiseEvent!= string.Empty)
        {
            AkSoundEngine.PostEvent(WWiseEvent, this.gameObject);
        }
    }

    /// <summary>
    /// The alert and sound come 4.2 seconds after the save request, not at once.
    /// </summary>
    IEnumerator OffsetSave()
    {
        yield return new WaitForSeconds(4.2f);
        DialogueManager.Instance.ShowAlert("PROGRESS SAVED");
        AkSoundEngine.PostEvent("play_sx_questadded", this.gameObject);
    }

    public void Activate()
    {
        Animate();
        PlaySound();
        OBRAZODialogueSystemSequencer();

        Debug.Log("Activating OBRAZO-Master_Tool_" + this.transform.name);

        if (_Speed <= 0)
            _Speed = 1;

        // Saves the level number under the key levenumber and posvalue under the key in posstring.
        if (isSave == true)
        { 
            Dalralia.DataManager.Prefs.EzPrefs.Save(scenenumbernexttothezero, "levenumber");
            Dalralia.DataManager.Prefs.EzPrefs.Save(posvalue, posstring);
            if (Aquanet == true)
            {
                DialogueLua.SetVariable("SocratesGameActive", false);
                DialogueLua.SetVariable("SocratesGameActive", false);
            }
            StartCoroutine(OffsetSave());
            AkSoundEngine.PostEvent("play_sx_UI_vendingsave", this.gameObject);
            // These Dialogue System SendMessage sequences call SaveLocals on DMTGLOBALS and
            // SaveBrokenReality on ScreenController.
            DialogueManager.Instance.PlaySequence("SendMessage(SaveLocals, ,DMTGLOBALS)");
            DialogueManager.Instance.PlaySequence("SendMessage(SaveBrokenReality, ,ScreenController)");
        }

        // Restarting the timer lets a new activation push back the pending reset.
        if (_cor_cycle != null && canInterrupt == true)
        {
            StopCoroutine(_cor_cycle);
            _cor_cycle = StartCoroutine(CorCycle());
        }

        if (_cor_cycle == null)
            _cor_cycle = StartCoroutine(CorCycle());
    }

    /// <summary>
    /// When _Time is 0 or less, this ends at once without a reset and leaves _cor_cycle non-null.
    /// </summary>
    IEnumerator CorCycle()
    {

        if (_Time>0)
        {
            yield return new WaitForSeconds(_Time);
            Reset();

            _cor_cycle = null;
        }
    }

    /// <summary>
    /// Returns the animator to its start state and start speed; it does nothing if no animator is
    /// assigned.
    /// </summary>
    public void Reset()
    {
        if (_Animator != null)
        {
            _Animator.Play(_StartState);
            _Animator.speed = _StartSpeed;
        }
    }

    /// <summary>
    /// Skips when _State is empty; otherwise _Animator must be assigned.
    /// </summary>
    public void Animate()
    {
        if (_State != string.Empty)
        {
            _Animator.Play(_State);
            _Animator.speed = _Speed;
        }
    }
}
