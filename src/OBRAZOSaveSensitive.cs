/*
 * GoAway moves the object 1000 units along each of its local axes.
 */
using UnityEngine;

public class OBRAZOSaveSensitive : MonoBehaviour {

    public void GoAway() {
        this.transform.Translate(1000f, 1000f, 1000f);
    }

}
