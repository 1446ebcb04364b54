/*
 * Gives each direct child that has an SWS navMove a random start waypoint index in Awake, so the
 * walkers do not start in step.
 */
using UnityEngine;
using SWS;

public class WhiteWalkers : MonoBehaviour
{
    public WhiteWalkers()
    {
        
    }

    void Awake()
    {
        int count = 0;
        foreach (Transform node in transform)
        {
            if (node.GetComponent<navMove>() != null)
            {
                // Integer Random.Range excludes the upper bound, giving values from 0 to 49.
                node.GetComponent<navMove>().startPoint = Random.Range(0, 50);

                count++;
            }
        }
    }

    void Update()
    {
        
    }
}
