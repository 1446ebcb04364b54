using UnityEngine;
using System.Collections;

/// <summary>
/// Draws a full screen black texture whose alpha moves toward 0 when fading in and toward 1 when
/// fading out, and raises an event once it gets there.
/// </summary>
public class FadeInOut : MonoBehaviour {

    public delegate void HandlerFader(FadeInOut sender);
    public event HandlerFader OnFinishedFadeIn; // Fires when completed fade in
    public event HandlerFader OnFinishedFadeOut; // Fires when completed fade out

     Coroutine corWait;
     public Texture fadeOutTexture; // Black Texture

    public float fadeSpeed = 0.1f; // Controls the Speed of lerp
    int drawDepth = -1000; // Set Layer Order for GUI
    private float alpha = 1f; // Which Alpha the texture starts
    private int fadeDir = -1; // Understand if we fade-in or out directly into our Update
    private bool _hearing_events;

    /// <summary>
    /// Runs every GUI pass, so the alpha step happens several times per frame whenever more than
    /// one GUI event arrives.
    /// </summary>
    void OnGUI() {

        // Instantly fire events to inform that we hit certain alpha
        if (_hearing_events) {

            // Exact comparisons hold because Clamp01 sets alpha to exactly 0 or 1 once it passes
            // either end.
            if (alpha == 0) { // Fired when Fade In is completed
                if (OnFinishedFadeIn != null) OnFinishedFadeIn(this);

                _hearing_events = false;

            } else if (alpha == 1) { // Fired when Fade Out is completed
                if (OnFinishedFadeOut != null) OnFinishedFadeOut(this);

                _hearing_events = false;
            }
        }

        Color newAlpha = new Color(0f,0f,0f,alpha);

        // Loaded again on every GUI call, so a value set in the inspector is always replaced by
        // the resource named Black.
        fadeOutTexture = Resources.Load("Black") as Texture; // Attempt to load black texture from Resources Folder

        // For example, at speed 0.3 a full fade from 1 to 0 takes about 3.3 seconds of delta time.
        alpha += fadeDir * fadeSpeed * Time.deltaTime; // Calculating Alpha Value per Update
        alpha = Mathf.Clamp01(alpha); // Always keep Alpha in Visible Clamp (0,1)

        GUI.color = newAlpha; // Assigning our color (Black + Alpha) to GUI Color
        GUI.depth = drawDepth; // Assigning our Layer to GUI Depth
        Rect screenRect = new Rect(0,0,Screen.width,Screen.height); // Calculate our Screen Sizes to have full texture
        GUI.DrawTexture(screenRect, fadeOutTexture); // Draw black Texture over entire Screen
    }

    public void FadeIn() {
        fadeSpeed = 0.3f;
        fadeDir = -1; // Set fade direction to In
        if (corWait != null) StopCoroutine (corWait);
            corWait = StartCoroutine (WaitToCheck ());
    }

    public void FadeOut() {
        fadeSpeed = 0.3f;
        fadeDir = 1; // Set fade direction to Out
        if (corWait != null) StopCoroutine (corWait);
            corWait = StartCoroutine (WaitToCheck ());
    }

    /// <summary>
    /// Events are accepted only after 0.2 seconds, so the alpha left over from the last fade does
    /// not fire the new fade's event at once.
    /// </summary>
    IEnumerator WaitToCheck() {
       

        yield return new WaitForSeconds (0.2f);
        _hearing_events = true;
    }
}
