/*
 * When destroyed, disables the Glitch1 filter on the main camera if it has one. Any exception, for
 * example when no main camera exists, is swallowed.
 */
using UnityEngine;

public class OBRAZOGlitchABit : MonoBehaviour
{
    void OnDestroy()
    {
        try
        {
            if(Camera.main.gameObject.GetComponent<CameraFilterPack_FX_Glitch1>()!=null)
            {
               Camera.main.gameObject.GetComponent<CameraFilterPack_FX_Glitch1>().enabled=false;
            }
             
        }catch
        {

        }
    }
}
