/*
 * Shows or hides this object's visual: if a SpriteRenderer is present it toggles that together
 * with the Animator, otherwise it toggles the MeshRenderer.
 */
using UnityEngine;

public class WallModule : MonoBehaviour
{

    public void Activate(bool value)
    {
        if (value)
        {
            // Sprite objects must also have an Animator, since it is toggled without a check.
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().enabled = true;
                GetComponent<Animator>().enabled = true;
            }
            else
            {
                GetComponent<MeshRenderer>().enabled = true;
            }
            
        }else{          
            if (GetComponent<SpriteRenderer>() != null)
            {
                GetComponent<SpriteRenderer>().enabled = false;
                GetComponent<Animator>().enabled = false;
            }else
            {
                GetComponent<MeshRenderer>().enabled = false;
            }            
        }
    }
}
