/*
 * Switches an effect on or off each frame by its distance to Relative. Beyond MaxRange it disables
 * this object's Light, Obj and particle emission; otherwise it enables them. Any of the three may
 * be absent.
 */
using UnityEngine;

public class OBRAZOLight : MonoBehaviour
{
    public GameObject Relative;
    public GameObject Obj;
    public float MaxRange;
    
    // Update is called once per frame
    void Update()
    {
        float dist = Vector3.Distance(transform.position, Relative.transform.position);

        // Strict comparison, so at exactly MaxRange the effect stays on. Example: MaxRange 20 and
        // distance 25 turn it off.
        if (dist > MaxRange)
        {
            if (GetComponent<Light>() != null)
            {
                GetComponent<Light>().enabled = false;
            }

            if(Obj != null)
            {
                Obj.SetActive(false);
            }

            if(GetComponent<ParticleSystem>() != null)
            {
                GetComponent<ParticleSystem>().enableEmission = false;
            }
        }
        else
        {
            if (GetComponent<Light>() != null)
            {
                GetComponent<Light>().enabled = true;
            }

            if (Obj != null)
            {
                Obj.SetActive(true);
            }

            if (GetComponent<ParticleSystem>() != null)
            {
                GetComponent<ParticleSystem>().enableEmission = true;
            }
        }
    }
}
