/*
 * Switches the wall modules under one wall on or off by the player's distance. Awake collects the
 * WallModule of each direct child. Activate called with true turns on only the modules closer to
 * the player than distance and turns the rest off. Called with false, it turns all of them off.
 */
using System.Collections.Generic;
using UnityEngine;

public class InvisibleWall : MonoBehaviour {

    #region VARIABLES

    public float distance;
    private bool _active;
    private List<WallModule> _modules;

    #endregion

    #region PROPERTIES

    public bool Active {
        get { return this._active; }
        set { this._active = value; }
    }

    #endregion

    #region MONOBEHAVIOUR METHODS

    private void Awake() {
        this._modules = new List<WallModule>();
        foreach (Transform item in this.transform) {
            if (!object.ReferenceEquals(item.GetComponent<WallModule>(), null)) {
                this._modules.Add(item.GetComponent<WallModule>());
            }
        }
    }

    #endregion

    public void Activate(bool value, Transform player) {
        if (value) {
            for (int i = 0; i < _modules.Count; i++) {
                var _new_distance = Vector3.Distance(_modules[i].transform.position, player.position);
                // The check is strict, so a module exactly at distance counts as too far.
                if (_new_distance < this.distance) {
                    this._modules[i].Activate(true);
                    continue;
                } else {
                    this._modules[i].Activate(false);
                    continue;
                }
            }
        } else {
            for (int i = 0; i < _modules.Count; i++) {
                this._modules[i].Activate(false);
            }
        }
    }
}
