using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class GlitchBabies : MonoBehaviour
{
    public int Count;
    public List<GlitchBaby> Babies;

    // Start is called before the first frame update
    void Start()
    {
        // Only babies listed when Start runs get counted; entries added later are not subscribed.
        for (int i = 0; i < Babies.Count; i++)
        {
            Babies[i].OnGrabbed += HandleGlitchBaby;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void HandleGlitchBaby(GlitchBaby sender)
    {
        Count++;
        // The alert shows on the 13th grab and again on every grab after it, since Count keeps
        // rising.
        if(Count>=13)
        {
            DialogueManager.ShowAlert("Encryption Aqcuired");
        }
    }
}
