/*
 * Controls a level scene: it keeps the likes, debt and illuminati counters, routes player, UI,
 * fader, NPC counter, store and ATM events to handlers, and drives pause, dialogue, alert and
 * camera modes by toggling cursor lock and player flags. Prepare must run before play, because it
 * creates the fader that AddListeners subscribes to and hands the starting counters to jallaviaUI.
 * Update copies the like total into DMTGLOBALS each frame. Raising OnChangeScene passes this
 * controller, with NextSceneID set, to its subscribers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScreenAtlantis : MonoBehaviour, IScrController {
    
    /// <summary>
    /// Read and written through NextSceneID; PlayerOnEndedScene sets it to 3 before raising
    /// OnChangeScene.
    /// </summary>
    int _next_scene_id;
    
    public EdgeLord Player;

    public JallaviaUI jallaviaUI;

    public CampointController CampointCtrl;

    public NPCCounter Counter;

    public PurchasableController Purchases;

    public List<ATM> _ATM;

	/// <summary>
	/// isTalking and isAlert block Pause; isPause records whether the pause menu is open.
	/// </summary>
	bool isPause = false, isAlert = false, isTalking = false;
	/// <summary>
	/// npcquestdone is set by the NPC counter; npcquestrewarded limits the quest reward to one
	/// payout.
	/// </summary>
	bool npcquestdone;
	bool npcquestrewarded;

    public List<Store> Stores;

	/// <summary>
	/// The likes shown by jallaviaUI come from these counters. GiveLikes receives the current _likes
	/// value, and the increment itself happens in JallaviaUIOnIncrementLike.
	/// </summary>
	int _likes, _illuminatis, _debt;

    public GlobalsTemp DMTGLOBALS;
 
    public event HandlerScr OnChangeScene;

    public int NextSceneID
    {
        get { return _next_scene_id; }
        set { _next_scene_id = value; }
    }

	/// <summary>
	/// Divides the running debt; a purchase that makes _debt / _debtlv reach 1000 raises it by one
	/// and pays 5 likes.
	/// </summary>
	private int _debtlv = 1;
	private FadeInOut _fader;

    /// <summary>
    /// Fades out, waits 3 s, then fades back in.
    /// </summary>
    IEnumerator FadeQuick()
    {
        _fader.FadeOut();

        yield return new WaitForSeconds(3f);

        _fader.FadeIn();
    }

    public void QuickFade()
    {
        StartCoroutine(FadeQuick());
    }

    void Update()
	{
        // Copied every frame so the globals object reflects likes added by any handler.
        DMTGLOBALS.Likes = _likes;
    }

	public void Prepare()
	{
		// The fader must exist before AddListeners, which subscribes to its fade events.
		_fader = gameObject.AddComponent<FadeInOut>();
        Cursor.lockState = CursorLockMode.Locked;

		AddListeners();
		// The UI receives the current counters before any event can change them.
		jallaviaUI.Prepare(_likes, _debt, _illuminatis);
        _fader.FadeIn();
        RefreshDock();
        CampointCtrl.gameObject.SetActive(false);

        // Each ATM gets a swipe handler and an initial count refresh.
        for (int i = 0; i < _ATM.Count; i++) 
        {
            _ATM[i].OnSwipedWithAFuckingCreditCard += HandleOnSwipedATM;
            _ATM[i].UpdateCount();         
        }
    }

	void HandleOnSwipedATM (ATM sender)
	{
		sender.UpdateCount ();
	}

    public void Pause()
    {
		// Toggles only when neither dialogue nor an alert is active; opening the menu is also
		// refused while the player holds the camera.
		if (!isTalking && !isAlert) {
			if (isPause) {
				isPause = false;
				Cursor.lockState = CursorLockMode.Locked;

				Player.CanInteract = true;
				Player.ActiveMovement = true;
				Player.ActiveLook = true;

				jallaviaUI.HidePauseMenu ();
				// The dock returns on resume only once the player's _liker is acquired.
				if(Player._liker._Acquired)
				{
					jallaviaUI.ShowDock ();
				}

				Player.Draw ();
				Player.isPause = false;
				// The dialogue Selector is toggled only while equipment 0 is in use.
				if (Player.EquipmentID == 0) {
					Player.GetComponent<PixelCrushers.DialogueSystem.Selector> ().enabled = true;
				}

			} else {
				if (!Player.isHoldingCam()) {
					isPause = true;
					Cursor.lockState = CursorLockMode.None;

					Player.CanInteract = false;
					Player.ActiveMovement = false;
					Player.ActiveLook = false;

					jallaviaUI.ShowPauseMenu ();
					jallaviaUI.HideDock ();

					Player.Holst ();
					AkSoundEngine.PostEvent ("play_sx_domoparadisso_UI_pause", this.gameObject);
					Player.isPause = true;


					if(Player.EquipmentID == 0){
						Player.GetComponent<PixelCrushers.DialogueSystem.Selector> ().enabled = false;
					}
				}
			}
		}
    }

    void AddListeners()
    {
		// All these subscriptions depend on Player being assigned; OnDestroy removes the same set.
		if (Player != null) {
			Player.OnPickLike += HandlePlayerOnPickLike;
			Player.OnPickTitler += HandlePlayerOnPickTitler;
			Player.OnStartTalking += HandlePlayerOnStartTalking;
			Player.OnFinishTalking += HandlePlayerOnFinishTalking;

			Player.OnCamPrep += HandleOnCamPrep;
			Player.OnCamHolst += HandleOnCamHolst;
			Player.OnPhoto += HandleOnPhoto;

			Player.OnChangeEquipment += HandleOnChangeEquipment;
			Player.OnHolst += HandlePlayerOnHolst;
			Player.OnGotWeapon += HandlePlayerOnGotWeapon;

			Player.OnChest += PlayerOnChest;
			Player.OnPurchase += PlayerOnPurchase;
			Player.OnLikedMash += PlayerOnLikedMash;

            Player.OnEndedScene += PlayerOnEndedScene;

			_fader.OnFinishedFadeIn += HandleOnFinishedFadeIn;
			_fader.OnFinishedFadeOut += HandleOnFinishedFadeOut;

			jallaviaUI.OnAlertShow += JallaviaUIOnAlertShow;
			jallaviaUI.OnAcceptAlert += JallaviaUIOnAcceptAlert;
			jallaviaUI.OnIncrementLike += JallaviaUIOnIncrementLike;

			Counter.OnDone += HandleNPCOnDone;

			Purchases.OnOld += PurchasesOnOld;

			foreach (Store S in Stores) {
				S.OnCashOut += S_OnCashOut;
			}
		}
    }

	void S_OnCashOut (Store sender)
	{
		jallaviaUI.GiveLikes (sender.Reward, _likes);
	}

	void PurchasesOnOld (PurchasableController sender)
	{
	}

	void HandleNPCOnDone (NPCCounter sender)
	{
		npcquestdone = true;
	}

    void HandlePlayerOnPickTitler(EdgeLord sender)
    {
        // Title text and timing come from the Titler carried by the player.
        jallaviaUI.ShowTitle(sender._Titler.Title, sender._Titler.Duration, sender._Titler.FadeSpeed);
    }

    void PlayerOnEndedScene(EdgeLord sender)
    {
        // This path always targets scene 3; ChangeScene raises the event without changing the id.
        _next_scene_id = 3;
        if (OnChangeScene != null) { OnChangeScene(this); }
    }

    void PlayerOnPurchase(EdgeLord sender)
    {
        
        _debt += sender.JustBought;
        // Integer division; e.g. with _debtlv 1, debt 0 plus 1200 gives 1200, so the level becomes
        // 2 and 5 likes are paid, and the next bonus needs debt 2000. A single purchase raises the
        // level by at most one.
        int _current = _debt / _debtlv;
        if(_current >= 1000)
        {
            _debtlv++;
            jallaviaUI.GiveLikes(5, _likes);
        }
        jallaviaUI.HandlePlayerDebt(_debt);
    }

    void PlayerOnLikedMash(EdgeLord sender)
    {
        jallaviaUI.GiveLikes(1, _likes);
        jallaviaUI.UpdateCredential(_likes);
    }

    void PlayerOnChest (EdgeLord sender)
	{
		if (sender.LikesFound > 0) {
			jallaviaUI.GiveLikes (sender.LikesFound, _likes);
		}
		// Reset after every chest so the same likes are not paid twice.
		sender.LikesFound = 0;
	}

    void JallaviaUIOnIncrementLike (JallaviaUI sender)
    {
        _likes++;
        jallaviaUI.UpdateCredential(_likes);
    }

    public void DispatchGotSunglasses()
    {
        PixelCrushers.DialogueSystem.DialogueManager.Instance.PlaySequence("SetActive(KeyItemGlasses, true)");
    }

    public void SGiveLikes()
    {
        jallaviaUI.GiveLikes(5, _likes);
    }

    public void JustGiveLikes(int count)
    {
        jallaviaUI.GiveLikes(count, _likes);
    }

    public void NegativeLikes(int count)
    {
    }

    void HandleOnPhoto (EdgeLord sender)
    {
        // The award is read before Cleanse runs.
        jallaviaUI.GiveLikes(CampointCtrl.Award, _likes);
        CampointCtrl.Cleanse();
    }

    void JallaviaUIOnAcceptAlert (JallaviaUI sender)
    {
        // Undoes JallaviaUIOnAlertShow; isAlert blocks Pause between the two.
        Player.Active = true;
        Cursor.lockState = CursorLockMode.Locked;
		isAlert = false;
    }

    void JallaviaUIOnAlertShow (JallaviaUI sender)
    {
        Player.Active = false;
        Cursor.lockState = CursorLockMode.None;
		isAlert = true;
    }

    void HandlePlayerOnHolst(EdgeLord sender)
    {
        jallaviaUI.HideDock();
    }

    void HandleOnChangeEquipment(EdgeLord sender)
    {
        jallaviaUI.ShowDock();
        jallaviaUI.UpdateDockIcon(sender.EquipmentID);
    }

    void OnDestroy()
    {
        if (Player != null)
        {
            Player.OnPickLike -= HandlePlayerOnPickLike;
            Player.OnPickTitler -= HandlePlayerOnPickTitler;
            Player.OnStartTalking -= HandlePlayerOnStartTalking;
            Player.OnFinishTalking -= HandlePlayerOnFinishTalking;

            Player.OnCamPrep -= HandleOnCamPrep;
            Player.OnCamHolst -= HandleOnCamHolst;
            Player.OnPhoto -= HandleOnPhoto;

            Player.OnChangeEquipment -= HandleOnChangeEquipment;
            Player.OnHolst -= HandlePlayerOnHolst;
            Player.OnGotWeapon -= HandlePlayerOnGotWeapon;

			Player.OnChest -= PlayerOnChest;
			Player.OnLikedMash -= PlayerOnLikedMash;
			Player.OnPurchase -= PlayerOnPurchase;

            Player.OnEndedScene -= PlayerOnEndedScene;

			_fader.OnFinishedFadeIn -= HandleOnFinishedFadeIn;
			_fader.OnFinishedFadeOut -= HandleOnFinishedFadeOut;

			jallaviaUI.OnAlertShow -= JallaviaUIOnAlertShow;
			jallaviaUI.OnAcceptAlert -= JallaviaUIOnAcceptAlert;
			jallaviaUI.OnIncrementLike -= JallaviaUIOnIncrementLike;

			Counter.OnDone -= HandleNPCOnDone;

			Purchases.OnOld -= PurchasesOnOld;

			foreach (Store S in Stores) {
				S.OnCashOut -= S_OnCashOut;
			}
		}
		// ATM handlers are removed whether or not Player is set, as Prepare adds them outside
		// AddListeners.
		for (int i = 0; i < _ATM.Count; i++)
		{
			_ATM[i].OnSwipedWithAFuckingCreditCard -= HandleOnSwipedATM;
		}
    }

	void RefreshDock()
	{
        // Dock slot i mirrors Player.Tools[i]; each tool must carry an IWeapon, and unacquired
        // tools lose their icon.
        for(int i = 0; i < Player.Tools.Count; i++)
        {
            if(Player.Tools[i].GetComponent<IWeapon>().Acquired)
            {
                jallaviaUI.AddIconToDock(i);
            }else
            {
                jallaviaUI.RemoveIconToDock(i);
            }
        }
	}

	void HandlePlayerOnGotWeapon(EdgeLord sender)
	{
		// Every slot is rebuilt first, then the new weapon's icon is added and selected by
		// EquipmentID.
		RefreshDock();
        jallaviaUI.ShowDock();
        jallaviaUI.AddIconToDock(sender.EquipmentID);
        jallaviaUI.UpdateDockIcon(sender.EquipmentID);
		if (!Player.isDrawing) {
			Player.Draw ();
		}
	}

    void HandleOnCamHolst(EdgeLord sender)
    {
        CampointCtrl.gameObject.SetActive(false);
        jallaviaUI.ShowDock();
        jallaviaUI.HideCameraUI();
    }

    void HandleOnCamPrep(EdgeLord sender)
    {
        CampointCtrl.gameObject.SetActive(true);
        jallaviaUI.HideDock();
        jallaviaUI.ShowCameraUI();
    }

    void HandlePlayerOnFinishTalking(EdgeLord sender)
    {
		// Undoes HandlePlayerOnStartTalking.
		isTalking = false;
		Cursor.lockState = CursorLockMode.Locked;
        Player.ActiveMovement = true;
        Player.ActiveLook = true;
        Player.CanInteract = true;
        Player.Draw();
        jallaviaUI.ShowDock();

		// The first dialogue end after the NPC counter reports done marks the quest successful and
		// pays 20 likes.
		if (npcquestdone == true && npcquestrewarded == false) {
			PixelCrushers.DialogueSystem.DialogueLua.SetQuestField ("Socialize in Paradisso", "State", "success");
			PixelCrushers.DialogueSystem.DialogueManager.ShowAlert ("Quest Complete");
			AkSoundEngine.PostEvent ("play_sx_questcomplete", gameObject);
			jallaviaUI.GiveLikes (20, _likes);
			npcquestrewarded = true;
		}

        Player.FinishTalkCool();

    }

    void HandlePlayerOnStartTalking(EdgeLord sender)
    {
		isTalking = true;
        Cursor.lockState = CursorLockMode.None;
        Player.ActiveMovement = false;
        Player.ActiveLook = false;
        Player.CanInteract = false;

        // A drawn tool is put away with a delay, and the dock and any open pause menu are hidden
        // during dialogue.
        if (Player.isDrawing)
        {
            Player.HolstDelayed();
        }
        if (jallaviaUI.isDockShowing)
        {
            jallaviaUI.HideDock();
		}
		if (isPause) {
			jallaviaUI.HidePauseMenu ();
		}
    }

    void HandlePlayerOnPickLike(EdgeLord sender)
    {
        // Likes picked up in the world are counted here directly rather than through GiveLikes.
        _likes += 1;       
        jallaviaUI.HandlePlayerOnPickLike(_likes);
        jallaviaUI.UpdateCredential(_likes);    
    }
    
    private void ChangeScene()
    {
        if (OnChangeScene != null) { OnChangeScene(this); }
    }
    
    void HandleOnFinishedFadeOut(FadeInOut sender)
    {
    }

    void HandleOnFinishedFadeIn(FadeInOut sender)
    {

    }

	public void TurnOnCursor(){
		Cursor.lockState = CursorLockMode.None;
	}
}
