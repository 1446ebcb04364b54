/*
 * Shows a sequence of logos: each one fades in, holds for LogoWaitTime seconds and fades out, and
 * after the last one OnChangeScene is raised with NextSceneID set to 1. Prepare resets that state,
 * adds the fader, hides all logos and shows the first. From then on the fader's completion events
 * drive the loop, with a finished fade-in starting the wait and a finished fade-out moving to the
 * next logo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenSplash : MonoBehaviour, IScrController{

    private int _next_scene_id = 0;
    public int NextSceneID {
        get { return _next_scene_id; }
        set { _next_scene_id = value;}
    }

    private FadeInOut _fader;
    public List<GameObject> Logos;
    private int _logo_index;
    public float LogoWaitTime;
    private Coroutine _cor_wait;
    public event HandlerScr OnChangeScene;

    public void Prepare() {
        _next_scene_id = 1;
        // Starting at -1 lets the first ActivateNextLogo land on index 0 without hiding anything.
        _logo_index = -1;
        _fader = gameObject.AddComponent<FadeInOut>();
        _fader.FadeIn();
        AddListeners();

        TurnOffAllLogos();
        ActivateNextLogo();
    }

    private void TurnOffAllLogos() {
        for (int i = 0; i < Logos.Count; i++) {
            Logos[i].SetActive(false);
        }
    }

    public void Pause() {
    }

    private void AddListeners() {
        _fader.OnFinishedFadeIn += HandleOnFinishedFadeIn;
        _fader.OnFinishedFadeOut += HandleOnFinishedFadeOut;
    }

    private void OnDestroy() {
        _fader.OnFinishedFadeIn -= HandleOnFinishedFadeIn;
        _fader.OnFinishedFadeOut -= HandleOnFinishedFadeOut;
    }

    private void HandleOnFinishedFadeOut(FadeInOut sender) {
        ActivateNextLogo();
    }

    private void HandleOnFinishedFadeIn(FadeInOut sender) {
        // Any earlier wait is stopped so only one timer runs at a time.
        if (_cor_wait != null) {
            StopCoroutine(_cor_wait);
        }
        _cor_wait = StartCoroutine(FadeWait());
    }

    private void ActivateNextLogo() {
        if (_logo_index >= 0) {
            Logos[_logo_index].SetActive(false);
        }
        _logo_index++;
        // Example: with two logos, indices 0 and 1 are shown and the third call reaches 2 and
        // changes scene. With no logos, the call from Prepare raises OnChangeScene at once.
        if (_logo_index < Logos.Count) {
            Logos[_logo_index].SetActive(true);
            _fader.FadeIn();
        } else {
            if (OnChangeScene != null) {
                OnChangeScene(this);
            }
        }
    }

    private IEnumerator FadeWait() {
        yield return new WaitForSeconds(LogoWaitTime);
        _fader.FadeOut();
    }
}
