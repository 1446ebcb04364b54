/*
 * Draws a line through a group of LinerPoints in the order the player sees them and completes the
 * puzzle once all of them are seen. Awake subscribes to each point's OnSeen. Every sighting
 * appends that point's position as the next LineRenderer vertex and lights the point, and the last
 * one triggers Finish. Finish sets an optional dialogue variable, opens the door and toggles the
 * linked objects. ResetAll empties the line and returns the points to their off look.
 */
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class LinerGroup : MonoBehaviour {

    public List<LinerPoint> Points;
    public GameObject ActivateObj;
    public GameObject DeActivateObj;
    private int _index;
    private LineRenderer _liner;
    public OBRAZODoor Door;
    public GameObject Incrementon;
    public string templevar;
    public GameObject KeyItem;

    private void Awake() {
        _liner = this.GetComponent<LineRenderer>();
        if (Points.Count > 0) {
            for (int i = 0; i < Points.Count; i++) {
                Points[i].OnSeen += HandleSeen;
            }
        }
    }

    private void HandleSeen(LinerPoint sender) {
        // Growing positionCount by one before SetPosition keeps the index in range; for example,
        // the third point seen becomes vertex 2 of 3.
        this._liner.positionCount = this._index + 1;
        this._liner.SetPosition(this._index, sender.transform.position);
        this._index++;
        sender.TuronOn();
        if (this._index == this.Points.Count) {
            Finish();
        }
    }

    private void Finish() {
        AkSoundEngine.PostEvent("play_sx_aquanet_constellations", gameObject);
        if (templevar != string.Empty) {
            DialogueLua.SetVariable(templevar, true);
        }
        if (this.Door != null) {
            Debug.Log(this.Door.transform.name);
            this.Door.Open();
        }
        if (this.ActivateObj != null) {
            ActivateObj.SetActive(true);
        }
        if (this.DeActivateObj != null) {
           DeActivateObj.SetActive(false);
        }
        if (this.KeyItem != null) {
            this.KeyItem.SetActive(true);
        }
        if (Incrementon != null) {
            Destroy(Incrementon);
        }
    }

    private void ResetAll() {
        for (int i = 0; i < _index; i++) {
            this._liner.SetPosition(i, Vector3.zero);
        }
        if (Points.Count > 0) {
            for (int i = 0; i < Points.Count; i++) {
                Points[i].Reset();
            }
        }
        this._liner.positionCount = 0;
        this._index = 0;
    }
}
