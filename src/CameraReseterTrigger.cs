using UnityEngine;

public class CameraReseterTrigger : MonoBehaviour
{

    public bool On;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
