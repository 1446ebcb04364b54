/*
 * Makes a laser wall blink by toggling its BoxCollider and MeshRenderer together every Rate
 * seconds, starting either from Awake or after an initial Delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LaserWall : MonoBehaviour {
    public GameObject TeleportPad;
    private Coroutine _cor_laserwall;
    public float Rate;
    public float Delay;

    private void Awake() {
        // A positive Delay always takes the delayed path, whatever Rate is. With Rate zero and no
        // Delay the wall never blinks.
        if(this.Rate != 0f && this.Delay <= 0f) {
            if (this._cor_laserwall != null) {
                StopCoroutine(this._cor_laserwall);
            }
            _cor_laserwall = StartCoroutine(CorLaserWall());
        } else if(this.Delay > 0f) {
            StartCoroutine(Delation());
        }
    }

    private IEnumerator Delation() {
        yield return new WaitForSeconds(this.Delay);
        if (this._cor_laserwall != null) {
            StopCoroutine(this._cor_laserwall);
        }
        _cor_laserwall = StartCoroutine(CorLaserWall());
    }

    private IEnumerator CorLaserWall() {
        // Each step waits Rate, flips both components according to the collider's current state
        // and starts the next step. With Rate 2, a wall that starts solid is off at 2 s and back
        // on at 4 s.
        yield return new WaitForSeconds(this.Rate);
        if (this.gameObject.GetComponent<BoxCollider>().enabled) {
            this.gameObject.GetComponent<BoxCollider>().enabled = false;
            this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        } else {
            this.gameObject.GetComponent<BoxCollider>().enabled = true;
            this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        }
        this._cor_laserwall = StartCoroutine(CorLaserWall());
    }
}
