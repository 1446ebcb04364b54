/*
 * Switches a generator off: UnActiveGenerator spawns an explosion at the generator, swaps the On
 * model for the Off one, posts the break and loop-stop sounds and deactivates every listed laser
 * wall.
 */
using System.Collections.Generic;
using UnityEngine;

public class LaserGenerator : MonoBehaviour {

    public List<LaserWall> LaserWalls;
    public GameObject On;
    public GameObject Off;
    private void Start() {
    }

    public void UnActiveGenerator() {
        var explosion = Instantiate(Resources.Load("Chest Explosion", typeof(GameObject))) as GameObject;
        explosion.transform.position = this.transform.position;
        Off.SetActive(true);
        On.SetActive(false);
        AkSoundEngine.PostEvent("play_sx_aquanet_wavemachine_break", gameObject);
        AkSoundEngine.PostEvent("stop_sx_aquanet_wavemachine_loop", gameObject);
        for (int i = 0; i < LaserWalls.Count; i++) {
            LaserWalls[i].gameObject.SetActive(false);
        }

    }
}
