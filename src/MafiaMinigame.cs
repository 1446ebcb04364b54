/*
 * Runs a chase in which the player must reach Spy, which hops between PointA and PointB. Whenever
 * the player comes within Tolerance, a coroutine pauses detection, waits TrigTolTime seconds,
 * bursts money at the spy and moves it 2.1 units above the other point. When MafiaSpy reports
 * trigger contact with the player, the game ends: informants are shown, the Lua flag mafiatrust is
 * set and pending hops are stopped. Listeners are attached in Awake and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class MafiaMinigame : MonoBehaviour
{
    bool _active;
    bool _done;

    public float Tolerance;
    public float TrigTolTime;
    public GameObject Player;
    public GameObject Spy;
    public GameObject InformantsObj;
    public GameObject PointA;
    bool _active_a;
    public GameObject PointB;
    bool _active_b;

    Coroutine _cor_tolerance;

    /// <summary>
    /// Also works when contact happens during the wait, since StopAllCoroutines cancels the pending
    /// hop.
    /// </summary>
    void HandleOnTriggerWithPlayer(MafiaSpy sender)
    {
        _done = true;
        _active = false;
        if (InformantsObj != null)
        {
            InformantsObj.SetActive(true);

            DialogueLua.SetVariable("mafiatrust", true);
        }

        StopAllCoroutines();
        Debug.Log("TANAKA DETEKTET");

    }


    /// <summary>
    /// Use when done to avoid handling events
    /// </summary>
    void BecomeDeaf()
    {
        if (Spy != null)
        {
            Spy.GetComponent<MafiaSpy>().OnTriggerWithPlayer -= HandleOnTriggerWithPlayer;
        }
    }

    private void OnDestroy()
    {
        BecomeDeaf();
    }

    void AddListeners()
    {
        if (Spy != null)
        {
            Spy.GetComponent<MafiaSpy>().OnTriggerWithPlayer += HandleOnTriggerWithPlayer;
        }
    }
    void Awake()
    {
        _active = true;
        // Starting with A marked means the first hop goes to PointB.
        _active_a = true;
        AddListeners();
    }

    // Update is called once per frame
    void Update()
    {
        if (_active && !_done)
        {
            float dist = Vector3.Distance(Player.transform.position, Spy.transform.position);
            if (dist < Tolerance)
            {
                if (_cor_tolerance != null)
                    StopCoroutine(_cor_tolerance);

                _cor_tolerance = StartCoroutine(CorTolerance(TrigTolTime));
            }
        }
    }

    IEnumerator CorTolerance(float time)
    {
        var NewSpyPos = Spy.transform.position;
        // Clearing _active keeps Update from restarting this coroutine on every frame while the
        // player stays close.
        _active = false;
        yield return new WaitForSeconds(time);
        var burstPrefab = Resources.Load("Money burst", typeof(GameObject)) as GameObject;
        var burst = Instantiate(burstPrefab);
        burst.transform.position = Spy.transform.position;
        // If neither flag is set, the spy is put back where it stood when the coroutine began.
        if (_active_a)
        {
            NewSpyPos = new Vector3(PointB.transform.position.x, PointB.transform.position.y + 2.1f, PointB.transform.position.z);

            _active_b = true;
            _active_a = false;
        }
        else if (_active_b)
        {
            NewSpyPos = new Vector3(PointA.transform.position.x, PointA.transform.position.y + 2.1f, PointA.transform.position.z);

            _active_b = false;
            _active_a = true;
        }
        _active = true;
        Spy.transform.position = NewSpyPos;

    }

}
