/*
 * Moves its object in small steps for a set time and then destroys it, or destroys it at once
 * through Destroy().
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class DestroyAnything : MonoBehaviour
{
    public bool onStart;
    public float timer;

    private Coroutine _cor_timer;
    public Vector3 translation;

    public void Destroy()
    {
        Destroy(this.gameObject);
    }

    void Start()
    {
        if (onStart)
        {
            StartCoroutine(CorTimer(timer));
        }
    }
    IEnumerator CorTimer(float time)
    {
        float counter = 0;
        // Example: timer = 1.5 gives 15 steps of 0.1 s, moving 15 × translation before
        // destruction.
        for (int i = 0; i < time * 10; i++)
        {
            yield return new WaitForSeconds(0.1f);
            gameObject.transform.Translate(translation);
        }
        Destroy(gameObject);
    }
}
