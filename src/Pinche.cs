/*
 * When a WaiterIngredient enters this trigger, posts the blender Wwise event and raises OnCol with
 * that ingredient; neither happens when nothing is subscribed.
 */
using UnityEngine;

public class Pinche : MonoBehaviour
{
    public delegate void HandlerPinche(Pinche sender, WaiterIngredient ing);
    public event HandlerPinche OnCol;
    public WaiterIngredient Ing;
    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<WaiterIngredient>() != null)
        {
            if (OnCol != null)
            {
                AkSoundEngine.PostEvent("play_sx_cruise_blenderin", gameObject);
                OnCol.Invoke(this, other.GetComponent<WaiterIngredient>());
            }
        }
    }
}
