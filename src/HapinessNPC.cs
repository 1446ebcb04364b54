/*
 * Marks an NPC as satisfied, either directly through ObjectiveCompleted or once every wish ID has
 * been given through GiveWish. It then plays a delayed celebration that sets a dialogue variable,
 * spawns a money burst, swaps the icon and reactivates Trigger.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
//For Those who only want want to be happy

public class HapinessNPC : MonoBehaviour {

    public bool SetActive;
    public GameObject Trigger;
    public GameObject Icon;
    public Sprite Unhappy;
    public Sprite Happy;
    public Animator _Animator;
    Coroutine _cor_victory;

    public List<int> WishIDs;
    bool haswishes;
    public string Variable;

	void Awake()
    {
        // Only the list's size at Awake counts, so a list that starts empty makes GiveWish ignore
        // every call.
        if (WishIDs.Count>0) { haswishes = true; }
    }

    public void ObjectiveCompleted()
    {

        if (Trigger != null)
        {
            if (SetActive)
            {
                Trigger.SetActive(true);
            }
            else {
                Trigger.SetActive(false);
            }

            
        }

        // Stopping the running celebration first makes repeated calls restart it instead of
        // overlapping.
        if (_cor_victory != null) StopCoroutine(_cor_victory);
        _cor_victory = StartCoroutine(CorV());
        

    }

    IEnumerator CorV(){

        Debug.Log("SATISFIED");
        DialogueLua.SetVariable(Variable, true);

        GameObject ins =  Instantiate(Resources.Load ("Money burst", typeof(GameObject))) as GameObject;
        ins.transform.position = Icon.transform.position;

        yield return new WaitForSeconds(0.75f);

        if (_Animator != null)
        {
            _Animator.Play("RobDance");
        }

        if (Icon != null)
        {
            Icon.GetComponent<SpriteRenderer>().sprite = Happy;
            Icon.GetComponent<SpriteRenderer>().color = Color.white;
            
        }

        yield return new WaitForSeconds(2);

        // This also runs after ObjectiveCompleted, so a Trigger switched off there comes back on
        // about 2.75 s later.
        if (Trigger != null)
        {
            Trigger.SetActive(true);
            
        }
       
    }

    public void GiveWish(int index)
    {

        if (haswishes)
        {

            if (WishIDs.Contains(index))
            {
                // Remove drops one matching entry, so an ID listed twice must be given twice. For
                // {3,5}, GiveWish(3) then GiveWish(5) empties the list and starts the celebration.
                WishIDs.Remove(index);
            }

            if (WishIDs.Count <= 0)
            {

                if (_cor_victory != null) StopCoroutine(_cor_victory);
                _cor_victory = StartCoroutine(CorV());
                
            }

        }
    }

}
