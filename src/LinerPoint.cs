/*
 * A point that bobs around its start position and raises OnSeen the first time Seen is called.
 * TuronOn and Reset switch its material and child objects between lit and unlit.
 */
using UnityEngine;

public class LinerPoint : MonoBehaviour {
    public int ID;
    public Material Off;
    public Material On;
    private Vector3 _start_position;
    private bool _sin;
    private float _randomer;
    public delegate void HandlerLinerPoint(LinerPoint sender);
    public event HandlerLinerPoint OnSeen;
    private void Awake() {
        _start_position = transform.position;
        // Integer arguments select the integer overload, so the speed is a whole number from 5 to
        // 9.
        _randomer = Random.Range(5, 10);
    }

    private void Update() {
        // Frames alternate between an X offset and a Y offset of sin(time·speed)/(2·speed). At
        // speed 5 that offset stays within 0.1 units.
        if (_sin) {
            this.transform.position = this._start_position + new Vector3(Mathf.Sin(Time.time * _randomer) / _randomer / 2f, 0, 0);
            _sin = false;
        } else {
            this.transform.position = this._start_position + new Vector3(0, (Mathf.Sin(Time.time * _randomer) / _randomer) / 2f, 0);
            _sin = true;
        }
    }

    private bool seen;

    public void Seen() {
        if (!this.seen) {
            seen = true;
            if(!object.ReferenceEquals(OnSeen, null)) {
                this.OnSeen(this);
            }
        }
    }

    public void TuronOn() {
        this.GetComponent<MeshRenderer>().material = On;
        foreach (Transform item in this.transform) {
            item.gameObject.SetActive(true);
        }
        AkSoundEngine.PostEvent("play_sx_aquanet_glitchlense_point", gameObject);
    }

    public void Reset() {
        this.GetComponent<MeshRenderer>().material = Off;

        foreach (Transform item in this.transform) {
            item.gameObject.SetActive(false);
        }
    }
}
