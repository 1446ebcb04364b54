using UnityEngine;

/// <summary>
/// Has no behaviour of its own; adding it to an object changes nothing.
/// </summary>
public class CruiseBarWater : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
