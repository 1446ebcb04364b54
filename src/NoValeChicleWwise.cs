/*
 * Turns off this object's BoxCollider for 3.5 seconds each time Novalechicle is called; with
 * repeated calls, each one re-enables it at its own 3.5-second mark.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Ez.EventSystem;
using Ez.EventSystem.CustomEvents;

public class NoValeChicleWwise : MonoBehaviour
{

    public void Novalechicle()
    {
        StartCoroutine(CorCooldown());
    }

    IEnumerator CorCooldown()
    {
        GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(3.5f);
        GetComponent<BoxCollider>().enabled = true;
    }
}
