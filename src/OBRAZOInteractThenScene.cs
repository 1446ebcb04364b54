/*
 * Resets the object's scale the first time it is seen and stays quiet until StopSeen clears the
 * flag. Interaction only raises OnInteracted for listeners.
 */
using System.Collections;
using PixelCrushers.DialogueSystem;
using UnityEngine;

public class OBRAZOInteractThenScene : MonoBehaviour, IAimSensitive
{
    public int SceneID;

    private Vector3 start_scale;

    private bool _seen = false;

    public event HandlerAimSensitive OnInteractedSensitive;

    void Awake()
    {
        start_scale = this.transform.localScale; 
    }

    /// <summary>
    /// Repeated calls do nothing until StopSeen; the first call stops tweens and restores the Awake
    /// scale.
    /// </summary>
    public void Seen()
    {
        if(!_seen)
        {
            _seen = true;
            iTween.Stop(gameObject);
            transform.localScale = start_scale;

            var hash = new Hashtable();

            hash.Add("amount", new Vector3(start_scale.x + start_scale.x/40,start_scale.y + start_scale.y/40, start_scale.z + start_scale.z/40));
        }
    }

    public void StopSeen()
    {
        _seen = false;
    }


    public delegate void HandlerDMTITS(OBRAZOInteractThenScene sender);
    public event HandlerDMTITS OnInteracted;
    public void Interaction()
    {
        if(OnInteracted != null)
        {
            OnInteracted(this);
        }
    }

}
