/*
 * Only holds a GameObject reference in ObjToAct and has no behaviour of its own.
 */
using UnityEngine;

public class IlluminatiTriangle : MonoBehaviour {
    public GameObject ObjToAct;
}
