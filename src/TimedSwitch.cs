/*
 * Switch that raises OnHit when struck while Active and, once turned on, lights its meshes and
 * runs a ticking timer that turns it off after Timer seconds. TimedSwitchCtrl handles the hits and
 * calls TurnOn and Done; Done leaves it lit and inactive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TimedSwitch : MonoBehaviour
{
    public delegate void HandlerTimedSwitch(TimedSwitch sender);

    public event HandlerTimedSwitch OnHit;

    public bool Hit;

    public float Timer;

    public MeshRenderer Mesh;

    public Material On, Off;

    public Animator Anims;

    Coroutine _cor_timer;

    public List<MeshRenderer> meshes;

    public bool Active;

    // Use this for initialization
    void Awake()
    {
        Active = true;
        Mesh.material = Off;
    }

    public void IWasHit()
    {
        // Hits after Done or after the controller clears Active are dropped without raising OnHit.
        if (Active)
        {
            if (OnHit != null)
            {
                OnHit(this);
            }
        }
    }

    public void TurnOn()
    {
        if (Anims != null)
        {
            Anims.Play("LeverOn");
            AkSoundEngine.PostEvent("play_sx_aquanet_lever", this.gameObject);
        }
        for (int i = 0; i<meshes.Count; i++)
        {
            meshes[i].material = On;
        }
        Hit = true;
        Mesh.material = On;
        // Turning on again restarts the countdown from a full Timer instead of running two timers.
        if (_cor_timer != null)
        {
            StopCoroutine(_cor_timer);
        }

        _cor_timer = StartCoroutine(CorTimer(Timer));
    }

    public void TurnOff()
    {

        for (int i = 0; i<meshes.Count; i++)
        {
            meshes[i].material = Off;
        }
        if (Anims != null)
        {
            Anims.Play("LeverOff");
            AkSoundEngine.PostEvent("play_sx_aquanet_lever", this.gameObject);
        }
        Mesh.material = Off;
        Hit = false;
    }

    public void Done()
    {
        Active = false;
        // Stopping coroutines keeps a pending CorTimer from calling TurnOff, so the material stays
        // On.
        StopAllCoroutines();
        Mesh.material = On;
        AkSoundEngine.PostEvent("stop_sx_aquanet_tickingloop", this.gameObject);
    }

    IEnumerator CorTimer(float time)
    {
        AkSoundEngine.PostEvent("play_sx_aquanet_tickingloop", this.gameObject);
        yield return new WaitForSeconds(time);
        AkSoundEngine.PostEvent("stop_sx_aquanet_tickingloop", this.gameObject);
        TurnOff();
    }
}
