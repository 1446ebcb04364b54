/*
 * Eases the attached camera's field of view from maximum toward minimum each frame. CorHook pauses
 * that, raises the view one degree every 0.01 s up to 80, then restarts the ease from 80 down to
 * 60.
 */
using UnityEngine;
using System.Collections;

public class FOVLerper : MonoBehaviour {

	bool notnow;
    private static float t = 0.0f;
    public float minimum  = 60;
    public float maximum = 200;
    public float escalator = 1;
	// Update is called once per frame
	void Update () {

        if (!notnow)
        {
            GetComponent<Camera>().fieldOfView = Mathf.Lerp(maximum, minimum, t);
		    // Lerp clamps t to 1, so with escalator 4 the view settles at minimum after 0.25 s.
		    t += escalator*Time.deltaTime;
        }
	}

    public void CorHook()
    {

        StopAllCoroutines();
        StartCoroutine(CorHookFOV());
    }

    IEnumerator CorHookFOV()
    {

        notnow = true;
        while (GetComponent<Camera>().fieldOfView < 80)
        {
            GetComponent<Camera>().fieldOfView++;
            yield return new WaitForSeconds(0.01f);
        }

        t = 0;
        maximum = 80;
        minimum = 60;
        notnow = false;
        escalator = 4;
    }
}
