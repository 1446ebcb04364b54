using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a title in for the given duration, then out at fadeSpeed alpha per second; with 0.1 and 5
/// seconds, alpha peaks at 0.5.
/// </summary>
public class Titles : MonoBehaviour
{
    public Text Title;

    Coroutine _cor_showtitle;

    float alpha;

    public float fadeSpeed = 0.1f;

    int fadeDir = -1;

    bool _fading;

    public void ShowTitle(string title, float duration)
    {
        Title.text = title;

        // Stopping the old coroutine cancels its pending fade-out, so the new title gets its full
        // duration.
        if (_cor_showtitle != null)
            StopCoroutine(_cor_showtitle);

        _cor_showtitle = StartCoroutine(CorTitle(duration));
    }

    IEnumerator CorTitle(float duration)
    {
        fadeDir = 1;

        _fading = true;

        yield return new WaitForSeconds(duration);

        fadeDir = -1;
    }

    void Update()
    {
        if (_fading)
        {
            Color c = new Color(255, 255, 255, alpha);

            alpha += fadeDir * fadeSpeed * Time.deltaTime;
            Title.color = c;
            // Fading ends once alpha reaches zero, and the text is made fully transparent; alpha
            // starts again from zero, so the next title fades in from the first frame.
            if (alpha <= 0)
            {
                _fading = false;
                alpha = 0;

                c = new Color(0, 0, 0, 0);
                Title.color = c;
            }
        }
    }
}
