/*
 * Raises OnTriggerWithPlayer, passing itself, whenever a collider carrying an EdgeLord component
 * enters this object's trigger.
 */
using UnityEngine;

public class MafiaSpy : MonoBehaviour
{
    public delegate void HandlerMafiaSpy(MafiaSpy sender);
    public event HandlerMafiaSpy OnTriggerWithPlayer;


    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<EdgeLord>() != null)
        {
            if (OnTriggerWithPlayer != null)
            {
                OnTriggerWithPlayer.Invoke(this);
            }
        }
    }
}
