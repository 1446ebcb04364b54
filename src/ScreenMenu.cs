/*
 * Runs the menu screen. Prepare adds a FadeInOut, starts a fade-in and subscribes to every listed
 * OBRAZOInteractThenScene. An interaction stores the sender's SceneID: ID 2 starts a fade-out with
 * an entry sound, and the finished fade-out raises OnChangeScene, while ID -1 quits the
 * application. Any other ID is stored but triggers nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScreenMenu : MonoBehaviour, IScrController {
    
        public List<OBRAZOInteractThenScene> InteractThenScene;
        public event HandlerScr OnChangeScene;
    
        private int _next_scene_id = 0;
        public int NextSceneID {
            get { return _next_scene_id; }
            set { _next_scene_id = value; }
        }
    
        private FadeInOut _fader;
    
        
    
        public void Prepare() {
            _fader = gameObject.AddComponent<FadeInOut>();
            _fader.FadeIn();
            AddListeners();
        }
    
        private void AddListeners() {
            _fader.OnFinishedFadeIn += HandleOnFinishedFadeIn;
            _fader.OnFinishedFadeOut += HandleOnFinishedFadeOut;
            foreach (OBRAZOInteractThenScene s in InteractThenScene) {
                s.OnInteracted += HandleOnInteracted;
            }
        }
    
        private void HandleOnInteracted(OBRAZOInteractThenScene sender) {
	        Debug.Log("interacted");
            _next_scene_id = sender.SceneID;
            // Only scene 2 starts a fade-out, and since the fade-out handler raises OnChangeScene
            // unconditionally, any finished fade-out on this screen changes scene.
            if (_next_scene_id == 2) {
				Debug.Log("interacted2");

                _fader.FadeOut();
                AkSoundEngine.PostEvent("play_sx_menu_entergame", this.gameObject);
            }
			if (_next_scene_id == -1) {
				Application.Quit();
			}
        }
    
        private void OnDestroy() {
            // Depends on Prepare having created _fader.
            _fader.OnFinishedFadeIn -= HandleOnFinishedFadeIn;
            _fader.OnFinishedFadeOut -= HandleOnFinishedFadeOut;
            foreach (OBRAZOInteractThenScene s in InteractThenScene) {
                s.OnInteracted -= HandleOnInteracted;
            }
        }
    
        private void HandleOnFinishedFadeOut(FadeInOut sender) {
            if (OnChangeScene != null) {
                OnChangeScene(this);
            }
        }
    
        private void HandleOnFinishedFadeIn(FadeInOut sender) {
            
        }

        public void Pause(){}
    }
