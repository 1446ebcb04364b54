/*
 * Tags a GameObject with an integer ID that is set in the inspector.
 */
using UnityEngine;

public class CruiseKey : MonoBehaviour
{
    public int ID;
}
