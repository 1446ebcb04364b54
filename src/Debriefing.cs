/*
 * Runs the end screen. On enable and again on start, it frees the cursor and writes the saved like
 * count into the text. ReturnToMenu loads scene 0 three seconds later. The _active flag lets that
 * load happen at most once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using PixelCrushers.DialogueSystem;

public class Debriefing : MonoBehaviour
{
    FadeInOut _fader;
    bool _active;
    Coroutine _cor_end;
    public Text _LikeCountText;
    int _likes;

    public void ReturnToMenu()
    {
        // Stopping the earlier wait restarts the three-second delay, so only the latest call can
        // load the scene.
        if(_cor_end!=null)
        {
          StopCoroutine(_cor_end);
        }
        _cor_end=StartCoroutine(CorEnd());
     
    }

      IEnumerator CorEnd()
    {
        yield return new WaitForSeconds(3);
        // After the first load, _active stays false and later waits do nothing.
        if(_active)
        {
          SceneManager.LoadScene(0);
          _active=false;
        }
      
    }


    void Awake()
    {
       _active=true;
    }

    void OnEnable()
    {
      // OnEnable runs before Start, so _fader exists when Start calls FadeIn. Each enable adds
      // another FadeInOut component.
      _fader = gameObject.AddComponent<FadeInOut>();
      Cursor.visible=true;
      Cursor.lockState=CursorLockMode.None;
      _likes=Dalralia.DataManager.Prefs.EzPrefs.Load(_likes,"count_likes",false,0);
       if(_LikeCountText!=null)
         {
         string temporalLikes=_likes.ToString();
         _LikeCountText.text="YOU SCORED "+temporalLikes+" LIKES IN YOUR PLAYTHROUGH";
         }
    }

     void Start()
    {
      Cursor.visible=true;
      Cursor.lockState=CursorLockMode.None;
      _fader.FadeIn();
      _likes=Dalralia.DataManager.Prefs.EzPrefs.Load(_likes,"count_likes",false,0);
         if(_LikeCountText!=null)
         {
         string temporalLikes=_likes.ToString();
         _LikeCountText.text="YOU SCORED "+temporalLikes+" LIKES IN YOUR PLAYTHROUGH";
         }
    }

    public int Likes
    {
      get{return _likes;}
      set{_likes=value;}
    }
}
