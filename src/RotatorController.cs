/*
 * Lever that alternates a Rotator between clockwise and counter-clockwise turns, swapping the
 * indicator material and playing the lever animation and sound each time.
 */
using UnityEngine;
using System.Collections;

public class RotatorController : MonoBehaviour
{
	public string wwiseevent;
    public Rotator Rotator;
    bool _spinned = false;

    public GameObject Indicator;
    public Material On, Off;

    public Animator _Animator;
    public float OffTime;

    public GameObject CutSceneCube;
    public bool CubeOnce;
    bool _cube_shown = false;

    public void ActivateRotator()
    {
		// With CubeOnce the cutscene cube is shown on the first call only; without it every call
		// shows it, even while the rotator is still spinning.
		if (CutSceneCube != null && _cube_shown == false) {
			if (CubeOnce) {
				_cube_shown = true;
			}
			CutSceneCube.SetActive (true);
		}
        // Requests made while the rotator spins are ignored, so _spinned follows the last turn
        // actually started.
        if (_spinned && !Rotator.Spinning)
        {
            _spinned = false;        
            Rotator.SpinCounterWise();
            Indicator.GetComponent<MeshRenderer>().material = On;
			StartCoroutine(CorLever());
			Debug.Log ("1");
			
        }
        else if (!_spinned && !Rotator.Spinning)
        {
            _spinned = true;      
            Rotator.SpinClockWise();
            Indicator.GetComponent<MeshRenderer>().material = Off;
			StartCoroutine(CorLever());
			Debug.Log ("2");
			
        }
    }
    IEnumerator CorLever()
    {
        _Animator.Play("LeverOn");
        AkSoundEngine.PostEvent(wwiseevent, this.gameObject);       
        // OffTime seconds after LeverOn, the lever returns to LeverOff.
        yield return new WaitForSeconds(OffTime);
        _Animator.Play("LeverOff");
       
    }

   
}
