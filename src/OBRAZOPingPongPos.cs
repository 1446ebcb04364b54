/*
 * Moves its object back and forth between PosA and PosB forever with iTween, each leg linear and
 * lasting Time seconds.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class OBRAZOPingPongPos : MonoBehaviour
{
    public GameObject PosA;
    public GameObject PosB;

    public float Time;

	// Use this for initialization
	void Start () {
        MoveToA();
    }

	private void MoveToA()
    {
        Hashtable args = new Hashtable();
        args.Add("position", PosA.transform.position);
        // iTween calls the named method on this object when the leg ends, so the two methods chain
        // into an endless loop.
        args.Add("oncomplete", "MoveToB");
        args.Add("time", Time);
        args.Add("easetype", "linear");
        iTween.MoveTo(this.gameObject, args);
    }

    private void MoveToB()
    {
        Hashtable args = new Hashtable();
        args.Add("position", PosB.transform.position);
        args.Add("oncomplete", "MoveToA");
        args.Add("time", Time);
        args.Add("easetype", "linear");
        iTween.MoveTo(this.gameObject, args);
    }
}
