/*
 * Each frame while unlocked, plays one of two animator states depending on whether Relative is
 * within Tolerance, but only once the player's CruiseKeys reach KeysReq and the likes on the
 * ScreenController object reach likesreq.
 */
using UnityEngine;

public class QuarterDoor : MonoBehaviour
{
    public bool Locked;
    public float Tolerance;
    public GameObject Relative;
    public Animator _Animator;
    public string StateCloser, StateFarther;
	public int KeysReq;
	public int likesreq;
    private EdgeLord Player;
	private int likeslocal;

    void Update()
    {
        Player = Relative.GetComponent<EdgeLord>();
		likeslocal = GameObject.Find ("ScreenController").GetComponent<ScreenDomoParadisso> ()._likes;

        if (!Locked)
        {
            float _distance = Vector3.Distance(transform.position, Relative.transform.position);
			if (_distance > Tolerance && Player.CruiseKeys >= KeysReq && likeslocal >= likesreq)
            {
                _Animator.Play(StateFarther);
            }
			// A distance equal to Tolerance counts as close; e.g. Tolerance 3 at distance 3 plays
			// StateCloser.
			if (_distance <= Tolerance && Player.CruiseKeys >= KeysReq && likeslocal >= likesreq)
            {
                _Animator.Play(StateCloser);
            }
        }
    }
}
