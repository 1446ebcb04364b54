/*
 * An object that reacts to being liked: each Liked call spends one unit of Amount, spawns a
 * MashLike effect, raises OnMash and shakes the object. When Amount reaches zero the object may
 * destroy itself, and it shows YouLike with a sound. Objects flagged isTrail ignore Liked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LikeMashable : MonoBehaviour {

    public delegate void HandlerMashable(LikeMashable sender);
    public event HandlerMashable OnMash;
    public int MashNumber;
    public bool isTrail;
    public float _Timer;
    public int Amount;
    public GameObject YouLike;
    public GameObject SpawnPoint;
    public bool DestroyOnDeplete;
    private Vector3 _original_pos;

    private Coroutine _cor_liked;
    private bool haslikeobjs;

    private void Awake() {
        _original_pos = this.transform.position;
        // An Amount below one is raised to one, so every object reacts at least once.
        if (this.Amount <= 0) {
            this.Amount = 1;

        }
    }



    public void Liked() {

        if (!isTrail) {
            // Stopping the shake and restoring the stored position before a new shake keeps
            // repeated shakes from drifting the object.
            iTween.Stop(this.gameObject);
            this.transform.position = _original_pos;
            if (this.Amount > 0) {
                var effect = Instantiate(Resources.Load("MashLike", typeof(GameObject))) as GameObject;
                effect.transform.position = this.transform.position;
                if (SpawnPoint != null) {
                    effect.transform.position = SpawnPoint.transform.position;
                }

                Amount--;
                if (OnMash != null) {
                    OnMash(this);
                }

                if (this.Amount <= 0) {
                    if (this.DestroyOnDeplete) {
                        // Destroy takes effect at the end of the frame, so YouLike and the shake
                        // below still run.
                        Destroy(this.gameObject);
                    }
                    if (YouLike != null) {
                        YouLike.SetActive(true);
                        AkSoundEngine.PostEvent("play_sx_domoparadisso_UI_youlikethis", gameObject);
                    }
                }
            }
            if (this._cor_liked != null) {
                StopCoroutine(this._cor_liked);
            }
            this._cor_liked = StartCoroutine(LikedCor());
        }
    }

    private IEnumerator LikedCor() {
        iTween.Stop(this.gameObject);
        // After a 0.05 s wait, shakes the object by up to 0.25 units on each axis for 1 second.
        yield return new WaitForSeconds(0.05f);
        var ht = new Hashtable();
        ht.Add("amount", new Vector3(0.25f, 0.25f, 0.25f));
        ht.Add("time", 1f);
        iTween.ShakePosition(this.gameObject, ht);
    }
}
