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
        // Starts by heading to A, then alternates between A and B.
        MoveToA();
    }

	private void MoveToA()
    {
        Hashtable CBA = new Hashtable();
        // Target positions are read when each leg starts, so moving PosA or PosB shows on the next
        // leg.
        CBA.Add("position", PosA.transform.position);
        // iTween calls oncomplete by name on this object, so MoveToA and MoveToB must keep their
        // names.
        CBA.Add("oncomplete", "MoveToB");
        // Time is seconds per leg.
        CBA.Add("time", Time);
        CBA.Add("easetype", "linear");
        iTween.MoveTo(this.gameObject, CBA);
    }

    private void MoveToB()
    {
        Hashtable CBA = new Hashtable();
        CBA.Add("position", PosB.transform.position);
        CBA.Add("oncomplete", "MoveToA");
        CBA.Add("time", Time);
        CBA.Add("easetype", "linear");
        iTween.MoveTo(this.gameObject, CBA);
    }
}
