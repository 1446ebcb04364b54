/*
 * Cycles a key's ID through 0 to 3 on each turn and animates the key through a quarter turn.
 * OnTurned is raised only after the rotation ends, so listeners read the new ID.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DarknetKey : MonoBehaviour
{
    public delegate void HandlerDarknet(DarknetKey sender);
    public int ID;
    Coroutine cor_turn;
    public bool active;

    public event HandlerDarknet OnTurned;
    private void Awake()
     {
         active =true;
     }
    public void TurnCube()
    {
        if(active)
        {
        ID++;
        // Wraps after 3: an ID of 3 becomes 4, then resets to 0.
        if(ID>=4)
        {
            ID=0;
        }
        StartCoroutine(CorTurn(10));
        }
    }

    IEnumerator CorTurn(int steps)
    {
      // Clearing active makes TurnCube ignore calls until the rotation finishes.
      active =false;
      AkSoundEngine.PostEvent("play_sx_innernet_console_rotation",gameObject);
      for(int i = 0; i<steps; i++)
      {
         // Ten steps of 9 degrees give 90 degrees per ID change.
         transform.Rotate(0,0,9);
         yield return new WaitForSeconds(0.01f);
      }
      active =true;
        if (OnTurned != null)
        {
            OnTurned(this);
        }
    }
}
