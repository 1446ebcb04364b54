/*
 * Accepts items for a client that wants one particular ID. The first matching item sets an
 * optional dialogue variable, forwards the wish to HapinessNPC if flagged, shows the food and
 * heart, and fires OnWin.
 */
using UnityEngine;
using PixelCrushers.DialogueSystem;

public class HungryClient : MonoBehaviour {

	public SpriteRenderer Icon;
	public Sprite UnhappyIcon;
	public Sprite HappyIcon;
	public int Wish;
	bool _active;

	public GameObject MyFood;

	public bool isHapinnessNPC;

	public string variable;

	public GameObject HeartIcon;


	public delegate void HandlerClient(HungryClient sender);
	public event HandlerClient OnWin; // Fires when the wished item is given.



	void Awake () {
		_active = true;
	}

	
	public void GiveItem (int index) {

		if (_active)
		{
			Debug.Log("I WAS GIVEN " + index + " AND I WISH " + Wish);
		if (Wish == index) {

				if (!string.IsNullOrEmpty(variable)) {
                    DialogueLua.SetVariable(variable, true);
                }
			 	if (isHapinnessNPC)
                {
                    GetComponent<HapinessNPC>().GiveWish(index);
                }
				Win ();
				// This is cleared after Win, so every later GiveItem call is ignored, while a
				// wrong item leaves the client waiting.
				_active = false;
			
		} 
		}

	}

	void Win(){
        if (MyFood != null) { MyFood.SetActive(true); }
        Icon.gameObject.SetActive(false);
        HeartIcon.SetActive(true);
		//fire event
		if (OnWin != null) OnWin(this);
	}

	void Lose(){


	}




}
