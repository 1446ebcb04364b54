/*
 * Reacts to a drink entering this patron's trigger. A drink whose ID equals WishID raises OnWin,
 * spawns an effect, plays the win animation and removes the drink. Any other drink raises OnLose
 * and plays the lose animation. Listeners receive the patron itself as sender.
 */
using UnityEngine;

public class DrunkPerson : MonoBehaviour {
    public int WishID;
    public Animator _Animator;
    public GameObject WinObj;
    public GameObject WinObjUnactive;
    public string WinStateAnim;
    public string LoseStateAnim;
    public delegate void HandlerDrunkPerson(DrunkPerson sender);
    public event HandlerDrunkPerson OnLose;
    public event HandlerDrunkPerson OnWin;
    private void OnTriggerEnter(Collider other) {
        // Colliders without a CruiseDrink are ignored entirely.
        if (other.gameObject.GetComponent<CruiseDrink>() != null) {
            var drink = other.gameObject.GetComponent<CruiseDrink>();

            if (drink.ID == this.WishID) {
                var effect = Instantiate(Resources.Load("Fall_Coll_00", typeof(GameObject))) as GameObject;
                effect.transform.position = this.transform.position;
                Win();
                AkSoundEngine.PostEvent("play_sx_cruise_fooddelivered", gameObject);
                // Only a matching drink is destroyed; a wrong one stays in the scene.
                Destroy(other.transform.gameObject);
            } else {
                Lose();
            }
        }
    }

    private void Lose() {
        if (OnLose != null) {
            OnLose(this);
        }
        if (_Animator != null) {
            _Animator.Play(LoseStateAnim);
        }
    }

    private void Win() {
        if (OnWin != null) {
            OnWin(this);
        }
        if (_Animator != null) {
            _Animator.Play(WinStateAnim);
        }
        if (WinObj != null) {
            WinObj.SetActive(true);
        }
        if (WinObjUnactive != null) {
            WinObjUnactive.SetActive(false);
        }
    }
}
