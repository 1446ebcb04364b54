/*
 * Extends a bridge when ExtendBridge is called. A coroutine posts a Wwise sound event, starts a
 * camera cut, and then stretches the bridge's local z scale over many frames before removing its
 * own object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ExtendableBridge : MonoBehaviour
{
    public GameObject Bridge;

    public CutToCamAndBack Cut;

    public void ExtendBridge()
    {
        StartCoroutine(CorExtension());
    }

    IEnumerator CorExtension()
    {

        AkSoundEngine.PostEvent("play_sx_innernet_boostport", this.gameObject);
        Cut.PlayCamSequence();
        Vector3 scale = Bridge.transform.localScale;
        // 100 steps of 0.01 add 1.0 to the z scale in total, and each wait lasts at least 0.01 s.
        for(int i = 0;i<100;i++)
        {
            scale.z += 0.01f;
            Bridge.transform.localScale = scale;
            yield return new WaitForSeconds(0.01f);   
        }

        // Destroys this trigger object, not Bridge, so the bridge keeps its extended scale.
        Destroy(this.gameObject);
    }
}
