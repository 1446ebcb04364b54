using UnityEngine;

public class HolderOffsetter : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Reapplied every frame, so any other change to the local position is overwritten.
        this.transform.localPosition=new Vector3(0,0,2);
    }

}
