/*
 * Turns this object about its Y axis one degree per step in a coroutine, showing NewObj instead of
 * OldObj while it turns. Both spin methods post the sound event, then start a turn only if none is
 * running.
 */
using UnityEngine;
using System.Collections;



public class Rotator : MonoBehaviour
{
    public Vector3 ClockwiseRot, CounterRot;

    public float Speed;

    public bool Spinning;

    public GameObject OldObj, NewObj;

    private Coroutine _cor_rotating;
    public string wwiseevent;
    // Use this for initialization
    void Awake()
    {

    }

    public void SpinClockWise()
    {
        AkSoundEngine.PostEvent(wwiseevent, this.gameObject);
        if (_cor_rotating == null)
        {
            _cor_rotating = StartCoroutine(CorRotating(Speed, ClockwiseRot.y, true));
        }
    }

    public void SpinCounterWise()
    {
        AkSoundEngine.PostEvent(wwiseevent, this.gameObject);
        if (_cor_rotating == null)
        {
            _cor_rotating = StartCoroutine(CorRotating(Speed, CounterRot.y, false));
        }
    }

    /// <summary>
    /// Runs one step per whole degree with time/10 seconds between steps; e.g. degrees 90 and Speed
    /// 1 give 90 steps 0.1 s apart, about 9 s. Only the y of each rotation vector is used.
    /// </summary>
    IEnumerator CorRotating(float time, float degrees, bool wise)
    {


		OldObj.SetActive (false);
		NewObj.SetActive (true);
        Spinning = true;
        float elapsed_deg = 0f;
        while (elapsed_deg < degrees)
        {
            if (wise)
            {
                transform.Rotate(0f, 1f, 0f);
            }
            else
            {
                transform.Rotate(0f, -1f, 0f);
            }
            elapsed_deg = elapsed_deg + 1f;

            yield return new WaitForSeconds(time / 10f);
        }
        // Clearing the handle lets the next spin request start.
        _cor_rotating = null;
        Spinning = false;
		OldObj.SetActive (true);
		NewObj.SetActive (false);
    }
}
