/*
 * Drives every InvisibleWall found at Awake from one Update loop. Each frame, walls nearer the
 * player than distance get Activate(true), which then filters their modules by the wall's own
 * distance, and farther walls get Activate(false). When no Player is assigned, the object holding
 * an EdgeLord component is used.
 */
using System.Collections.Generic;
using UnityEngine;

public class InvisibleWallController : MonoBehaviour {

    #region VARIABLES

    public GameObject Player;
    private List<InvisibleWall> _invisible_walls;
    public float distance;

    #endregion

    #region MONOBEHAVIOUR METHODS

    private void Awake() {
        if (object.ReferenceEquals(Player, null)) {
            var edge_lord = FindObjectOfType(typeof(EdgeLord)) as Component;
            if (edge_lord != null) {
                Player = edge_lord.gameObject;
            }
        }

        _invisible_walls = new List<InvisibleWall>();
        // Walls created after Awake are not picked up.
        var list = FindObjectsOfType(typeof(InvisibleWall)) as InvisibleWall[];
        foreach(var item in list) {
            _invisible_walls.Add(item);
        }
    }

    private void Update() {
        for (int i = 0; i < _invisible_walls.Count; i++) {
            var _new_distance = Vector3.Distance(_invisible_walls[i].transform.position, Player.transform.position);
            if(_new_distance < this.distance) {
                this._invisible_walls[i].Activate(true, Player.transform);
                continue;
            } else {
                this._invisible_walls[i].Activate(false, Player.transform);
                continue;
            }
        }
    }

    #endregion
}
