/*
 * A Unity component whose Start and Update methods have empty bodies.
 */
using UnityEngine;

public class ATMPlacement : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
