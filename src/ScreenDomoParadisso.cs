/*
 * Runs a playable level screen. It subscribes to events from the player, the fader, the UI, the
 * NPC counter, purchases, stores and ATMs, keeps the level's likes, money and triangle counts, and
 * copies them to the UI every frame. Prepare creates the FadeInOut that the listener registration
 * uses, and outside menus and rooms it starts a staged coroutine that restores the player's
 * position and rotation from saved indices over several short waits. Talking and alert handlers
 * free the cursor and block Pause while they last. A scene change is raised through OnChangeScene
 * only when a fade-out finishes after PlayerOnEndedScene or WarpToAxis has set isExit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenDomoParadisso : MonoBehaviour, IScrController {

	/// <summary>
	/// When true, CorWaitThenLoad leaves savemanager.gameisloaded as it was, so a later restore can
	/// still treat the game as not loaded.
	/// </summary>
	public bool dontloadhere;
	
	/// <summary>
	/// Balance shown in the menu and passed to the UI as debt; purchases subtract from it unless
	/// isMegaCard is set, and DebtDX adds to it.
	/// </summary>
	public int AccountMoney;
	
	
	/// <summary>
	/// Set during loading when the player's card is slow; while true, a purchase adds JustBought to
	/// AccountMoney instead of subtracting it.
	/// </summary>
	public bool isMegaCard = false;

	/// <summary>
	/// When true, Prepare skips the restore coroutine.
	/// </summary>
	public bool isMenu = false;

    /// <summary>
    /// Set by PlayerOnEndedScene or WarpToAxis; only then does a finished fade-out raise
    /// OnChangeScene.
    /// </summary>
    private bool isExit = false;

    public Animator IlluAnimator;

    /// <summary>
    /// Only reached through NextSceneID; this class never changes it itself.
    /// </summary>
    private int _next_scene_id = 0;

	public EdgeLord Player;
	public JallaviaUI jallaviaUI;
	public CampointController CampointCtrl;
    public NPCCounter Counter;
    public PurchasableController Purchases;
    public List<ATM> _ATM;
    public List<Store> Stores;

    /// <summary>
    /// Toggled by Pause and cleared by pausing; it decides which branch Pause takes.
    /// </summary>
    private bool isPause;

    /// <summary>
    /// True between JallaviaUIOnAlertShow and JallaviaUIOnAcceptAlert, and blocks Pause meanwhile.
    /// </summary>
    private bool isAlert;

    /// <summary>
    /// True between the start and finish talking handlers, and blocks Pause meanwhile.
    /// </summary>
    private bool isTalking;

    /// <summary>
    /// Set when Counter reports done; the talk-finish reward needs it.
    /// </summary>
    private bool npcquestdone;

    /// <summary>
    /// Keeps the 20-like NPC reward to at most once per instance of this screen.
    /// </summary>
    private bool npcquestrewarded;

    /// <summary>
    /// Within this class only JallaviaUIOnIncrementLike changes it; the GiveLikes calls pass the
    /// current value to the UI without changing it.
    /// </summary>
    public int _likes;

    /// <summary>
    /// Incremented by OnIllu and handed to jallaviaUI.Prepare.
    /// </summary>
    public int _illuminatis;

    /// <summary>
    /// Created in Prepare; the completion of its fade-out is what leads to a scene change.
    /// </summary>
    private FadeInOut _fader;

	public GlobalsTemp DMTGLOBALS;
	
	/// <summary>
	/// Name of a Dialogue Lua variable; when it is non-empty and the variable is true at load, the
	/// TitleDef title is shown.
	/// </summary>
	public string TitlerVar;

	public List<NegativeCampointController> _NCampoints;
	
	/// <summary>
	/// While true, each photo adds the square root of its award to CampointCountAquanet, which is
	/// written to the Lua variable Rams.
	/// </summary>
	public bool CheckCampointsAquanet;
	
	[HideInInspector]
	public float CampointCountAquanet;
	
	public CanvasGroup CanvasGroup;
	
	public Glory Geocity;

	private string save;
	
	public Text menulikes;
	public Text menumoney;

	public string TitleDef;
	
	public float TitleDur;
	
	public float TitleFadeSpeed;
	
	public WaiterGame WaiterGame1;
	public WaiterGame WaiterGame2;

	/// <summary>
	/// EzPrefs key holding the savepoints index used on a fresh start; a missing key gives 0.
	/// </summary>
	public string posvar;
	
	/// <summary>
	/// Indexed by the saved posvar value, or by 0, 7 or 11 when returning from an axis;
	/// rotationpoints uses the same indices.
	/// </summary>
	public List<Vector3> savepoints;
	
	/// <summary>
	/// Shares savepoints' indices, and in axis levels also holds the per-entry rotations at indices
	/// 12, 13, 15, 16 and 17.
	/// </summary>
	public List<Vector3> rotationpoints;

	/// <summary>
	/// Marks an axis level: the player is placed by entry level into AxisPositions, and
	/// savemanager.fromaxis is set for the level that follows.
	/// </summary>
	public bool isAxis;
	
	/// <summary>
	/// Indices 0 to 4 belong to entry levels 2, 3, 5, 6 and 7 in that order.
	/// </summary>
	public List<Vector3> AxisPositions;
	
	/// <summary>
	/// Stored in savemanager.enteredaxisfrom at the very end of loading, so an axis level reached
	/// next knows where the player came from.
	/// </summary>
	public int levelID;

	public Text LikeScore;

	/// <summary>
	/// Hidden in Prepare once the stored count_likes is above zero.
	/// </summary>
	public GameObject Disspearon1like;

	/// <summary>
	/// Like isMenu, this makes Prepare skip the restore coroutine.
	/// </summary>
	public bool isRoom;

	public event HandlerScr OnChangeScene;

    public int NextSceneID {
        get { return _next_scene_id; }
        set { _next_scene_id = value; }
    }

    /// <summary>
    /// Moves the group 30000 units down; SetCanvasGroupOff moves it back by the same amount, so the
    /// two calls must alternate or the group drifts.
    /// </summary>
    public void SetCanvasGroupOn()
    {
	    CanvasGroup.gameObject.transform.Translate(0,-30000,0);
	    CanvasGroup.alpha = 100;
	    
    }
    
    public void SetCanvasGroupOff()
    {
	    CanvasGroup.gameObject.transform.Translate(0,30000,0);
	    CanvasGroup.alpha = 0;
	    
    }
    
    /// <summary>
    /// Resets the balance to 1, not 0, and pushes that value to the UI.
    /// </summary>
    public void ClearDebt()
    {
	    AccountMoney = 1;
	    jallaviaUI.HandlePlayerDebt(AccountMoney);
    }
    
    public void SpawnPackage()
    {
	    
		// Loads the package prefab from a Resources folder and adds a new instance at the prefab's
		// own position on every call.
		Instantiate(Resources.Load("package", typeof(GameObject)));
    }

    /// <summary>
    /// Adds amount, which may be negative. Reaching 1000000 or more sets the Lua millionaire flag,
    /// and nothing here clears it; for example, 999990 plus 10 sets it.
    /// </summary>
    public void DebtDX(int amount)
    {
	    AccountMoney += amount;
	    if (AccountMoney >= 1000000)
	    {
		    DialogueLua.SetVariable("millionaire", true);
	    }
	    jallaviaUI.HandlePlayerDebt(AccountMoney);
	    
    }

    /// <summary>
    /// Set once the restore coroutine has finished placing the player.
    /// </summary>
    private bool cancheckcampoints;

    /// <summary>
    /// Fades out, waits three seconds of scaled time, then fades in; the fade-out only changes
    /// scene if isExit was already set.
    /// </summary>
    private IEnumerator FadeQuick()
    {
	    _fader.FadeOut();
	    yield return new WaitForSeconds(3.0f);
	    _fader.FadeIn();


    }

    public void QuickFade()
    {
	    StartCoroutine(FadeQuick());
    }

    /// <summary>
    /// Every frame this copies likes and money to the menu texts and the UI.
    /// </summary>
    void Update() {
        jallaviaUI.UpdateCredential(_likes);
        menulikes.text = _likes.ToString();
        menumoney.text = AccountMoney.ToString();
        jallaviaUI.debtmoney = AccountMoney;
	    // While equipment 4 is held, the camp-point controller is hidden with range 100 while the
	    // rainbow cam is eyeing, and shown with range 40 otherwise.
	    if (Player.EquipmentID == 4)
	    {
		    if (Player._rainbow_cam.isEyeing)
		    {
			    CampointCtrl.gameObject.SetActive(false);
			    CampointCtrl.Range = 100;
		    }
		    else
		    {
			    CampointCtrl.gameObject.SetActive(true);
			    CampointCtrl.Range = 40;
		    }
	    }
	    jallaviaUI.UpdateCredential(_likes);
    }

    /// <summary>
    /// Order matters: the fader must exist before AddListeners subscribes to it.
    /// </summary>
    public void Prepare() {
        _fader = gameObject.AddComponent<FadeInOut>();
        Cursor.lockState = CursorLockMode.Locked;
        AddListeners();
        _fader.FadeIn();
        RefreshDock();
        // Each ATM is subscribed so a swipe refreshes its count, and is refreshed once now.
        for (int i = 0; i < _ATM.Count; i++) {
            _ATM[i].OnSwipedWithAFuckingCreditCard += HandleOnSwipedATM;

            _ATM[i].UpdateCount();
        }
	    // Menus and rooms keep their scene placement; every other level runs the staged restore.
	    if (!isMenu)
	    {
		    if (!isRoom)
		    {
			    StartCoroutine(CorWaitThenLoad());
		    }
	    }
	    
	    jallaviaUI.Prepare(_likes, AccountMoney, _illuminatis);
	    if (LikeScore != null)
	    {
		    // count_likes from EzPrefs, 0 when missing, is shown here and hides the one-like
		    // prompt once it is positive.
		    int likes = Dalralia.DataManager.Prefs.EzPrefs.Load(0, "count_likes");
		    LikeScore.text = likes.ToString();

		    if (likes > 0)
		    {
			    Disspearon1like.SetActive(false);
		    }
	    }
    }

    public void CheckScoreAgain()
    {
	    // Shows zero without reading or changing the stored count.
	    LikeScore.text = 0.ToString();
	    
    }
	
	/// <summary>
	/// Staged restore. After 0.1 s it loads save data, places the player, prepares tabs and waiter
	/// games and hides the pause controller; two further 0.1 s waits reapply rotation and axis
	/// placement before RestaurarADios runs. WaitForSeconds uses scaled time, so a time scale of
	/// zero stalls it.
	/// </summary>
	IEnumerator CorWaitThenLoad() {
            
			yield return new WaitForSeconds(.1f);
		    if (GetComponent<BrokenRealitySaveGame>() != null)
		    {
			    GetComponent<BrokenRealitySaveGame>().LoadBrokenReality();
		    }

		    // Needs an active scene object named SavePointManager, because GameObject.Find returns
		    // null for a missing or inactive object.
		    SavePointManagerAHuevoCarnal savemanager = GameObject.Find("SavePointManager").GetComponent<SavePointManagerAHuevoCarnal>();

			// Saved index into savepoints, 0 when the key is missing; it has to stay below
			// savepoints.Count.
			int pos = Dalralia.DataManager.Prefs.EzPrefs.Load(0, posvar);
			Debug.Log(pos + " positionvalue " + posvar);

			if (savepoints.Count > 0)
			{
				// Fresh start: the player goes to the saved index. A loaded game keeps its
				// placement unless one of the cases below applies.
				if (!savemanager.gameisloaded)
				{
					Player.transform.localPosition = savepoints[pos];
				}

				
			}
			
			//In case the player went to an axis.
			if (savepoints.Count > 0)
			{
			
				if (savemanager.gameisloaded)
				{
					if (isAxis)
					{
						// Entry levels 2, 3, 5, 6 and 7 map to AxisPositions 0 to 4, and any other
						// value leaves the position unchanged; for example, arriving from level 5
						// puts the player at AxisPositions[2].
						switch (savemanager.enteredaxisfrom)
						{
							case 2:
								Player.transform.localPosition = AxisPositions[0];
								break;
							case 3:
								Player.transform.localPosition = AxisPositions[1];
								break;
							case 5:
								Player.transform.localPosition = AxisPositions[2];
								break;
							case 6:
								Player.transform.localPosition = AxisPositions[3];
								break;
							case 7:
								Player.transform.localPosition = AxisPositions[4];
								break;
						}
						
					}

					else
					{
						// Leaving an axis consumes the fromaxis flag and sends the player to
						// savepoints[0], to 11 in the domo level, or to 7 for the cruise special.
						// The cruise special is checked last, so with both flags set pos ends at
						// 7.
						if (savemanager.fromaxis)
						{
							savemanager.fromaxis = false; //Turned off for next times.
						
							//send to after the last save-point in case of returning from an axis.
							pos = 0;
							if (isDomo){pos = 11;}
							if (savemanager.isCruiseSpecial)
							{
								savemanager.isCruiseSpecial = false;
								pos = 7;
							}

							Player.transform.localPosition = savepoints[pos];
							Player.DMTroncoRotateXd(rotationpoints[pos]);
						}

					}
					
				}
				
			}

			cancheckcampoints = true;
		// The camp-point controller starts hidden; HandleOnChangeEquipment and Update show it
		// again for equipment 4.
		CampointCtrl.gameObject.SetActive(false);
		
		if (TitlerVar != string.Empty)
			
		{
			// The area title and its sound play only when the Lua flag named by TitlerVar is true.
			bool titled = DialogueLua.GetVariable(TitlerVar).AsBool;
			if (titled)
			{
				
				jallaviaUI.ShowTitle(TitleDef, TitleDur, TitleFadeSpeed);
				AkSoundEngine.PostEvent("play_sx_ui_subarea", this.gameObject);
			}
			

			}
		
		
			// Both objects are found by name while they are still active; PAUSE is deactivated
			// after the next wait, so a later Find for it would return null.
			GameObject TABDATA = GameObject.Find("TabsOff");
			GameObject PAUSE = GameObject.Find("[UI]PauseController");

			TABDATA.GetComponent<TabCtrl>().Prepare();

			if (CheckCampointsAquanet)
			{
				// Resumes the running Rams count from Lua and switches SocratesGameActive off.
				CampointCountAquanet = DialogueLua.GetVariable("Rams").AsInt;
				DialogueLua.SetVariable("SocratesGameActive", false);
			}
			
			
			yield return new WaitForSeconds(.1f);

			PAUSE.SetActive(false);
			
			
			
			if(WaiterGame1 != null)
			{
				WaiterGame1.Prepare();
				
			}
			if(WaiterGame2 != null)
			{
				WaiterGame2.Prepare();
				
			}

			// cruisekeys from EzPrefs, 0 when missing, overwrites the player's key count.
			int keyslocal = Dalralia.DataManager.Prefs.EzPrefs.Load(0, "cruisekeys");
			
			Player.CruiseKeys = keyslocal;

			if (isAxis)
			{
				// The next level then sees fromaxis set, so its own restore takes the
				// return-from-axis branch.
				savemanager.fromaxis = true;
			}

			if (!dontloadhere)
			{
				savemanager.gameisloaded = true;
			}
			

				// A slow card turns isMegaCard on, which makes later purchases add money.
				if (Player._card.isSlow)
				{
					isMegaCard = true;
				}
			
		    yield return new WaitForSeconds(0.1f);
		    

			// Rotation and axis position are applied again after further delays so they win over
			// other startup code that moves the player; a level with no rotation points keeps its own.
			if (rotationpoints.Count > 0)
			{
				// pos is either the saved index or the return index chosen above; a loaded game
				// that took neither branch still rotates by the saved index.
				Player.DMTroncoRotateXd(rotationpoints[pos]);
			}
		    
			//Secondary coroutines make the positioning stronger
		    if (isAxis)
		    {
			    // Same mapping as the first pass, now also rotating by rotationpoints 12, 13, 15,
			    // 16 and 17; entering from level 7 therefore needs at least 18 rotation points.
			    // This pass does not check savepoints.Count or gameisloaded.
			    switch (savemanager.enteredaxisfrom)
				    {
						case 2:
							Player.transform.localPosition = AxisPositions[0];
							Player.DMTroncoRotateXd(rotationpoints[12]);
		    
							break;
						case 3:
							Player.transform.localPosition = AxisPositions[1];
							Player.DMTroncoRotateXd(rotationpoints[13]);
							Debug.Log("Aquanet");
		    
							break;
						case 5:
							Player.transform.localPosition = AxisPositions[2];
							Player.DMTroncoRotateXd(rotationpoints[15]);
		    
							break;
						case 6:
							Player.transform.localPosition = AxisPositions[3];
							Player.DMTroncoRotateXd(rotationpoints[16]);
		    
							break;
						case 7:
							Player.transform.localPosition = AxisPositions[4];
							Player.DMTroncoRotateXd(rotationpoints[17]);
							break;
				    }
		    }
		    
		    yield return new WaitForSeconds(0.1f);
		    // RestaurarADios runs only after all placement is done.
		    Player.RestaurarADios();
		    
		    // Recorded last, so every placement step above still reads the previous level's ID.
		    savemanager.enteredaxisfrom = levelID;
        }

    private void HandleOnSwipedATM(ATM sender) {
        sender.UpdateCount();
    }

    public void Pause() {
		    // Ignored while talking or while an alert is open.
		    if (!isTalking && !isAlert) {
            // Unpausing relocks and hides the cursor, restores movement, look and interaction,
            // shows the dock only if the liker is acquired, and re-enables the Selector only for
            // equipment 0.
            if (isPause) {
				isPause = false;
                Cursor.lockState = CursorLockMode.Locked;
                Player.CanInteract = true;
				Player.ispausing = false;
				Cursor.visible = false;
                Player.ActiveMovement = true;
                Player.ActiveLook = true;
                
                
                jallaviaUI.HidePauseMenu();
                if (Player._liker._Acquired)
                {
                	jallaviaUI.ShowDock();
                }

                Player.Draw();
                Player.isPause = false;
                if (Player.EquipmentID == 0)
                {
	                Player.GetComponent<Selector>().enabled = true;
                }
                  
            } else {
				// Pausing is refused while the player holds the camera; otherwise the cursor is
				// freed, controls are stopped and the weapon is holstered.
				if (Player.isHoldingCam() == false)
				{
					isPause = true;
					Cursor.visible = true;
					Cursor.lockState = CursorLockMode.None;
					
					Player.CanInteract = false;
					Player.ActiveMovement = false;
					Player.ispausing = true;
					Player.ActiveLook = false;
					
					
					jallaviaUI.ShowPauseMenu();
					jallaviaUI.HideDock();
					Player.Holst();
					AkSoundEngine.PostEvent("play_sx_domoparadisso_UI_pause", this.gameObject);
					Player.isPause = true;
					Player.GetComponent<Selector>().enabled = false;
				}
            }
        }
    }

    /// <summary>
    /// Counts a triangle, plays feedback and records it in the BrokenRealitySaveGame component,
    /// which must be present on this object.
    /// </summary>
    private void OnIllu(EdgeLord sender){
	    _illuminatis++;
	    IlluAnimator.Play("Get");
	    DialogueManager.ShowAlert("TRIANGLE FOUND");
	    AkSoundEngine.PostEvent("play_sx_obrazo_splashscreen", this.gameObject);
	    GetComponent<BrokenRealitySaveGame>().AddIlluminati();
	    
    }

    /// <summary>
    /// Every subscription here has a matching removal in OnDestroy, so a new one belongs in both.
    /// When Player is null nothing is attached, not even the fader, UI, counter and store handlers.
    /// </summary>
    private void AddListeners() {
        if (Player != null) {
	        Player.OnIlluminati += OnIllu;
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
            Player.OnBook += OnBook;

            _fader.OnFinishedFadeIn += HandleOnFinishedFadeIn;

            _fader.OnFinishedFadeOut += HandleOnFinishedFadeOut;

            jallaviaUI.OnAlertShow += JallaviaUIOnAlertShow;
            jallaviaUI.OnAcceptAlert += JallaviaUIOnAcceptAlert;
            jallaviaUI.OnIncrementLike += JallaviaUIOnIncrementLike;

            Counter.OnDone += HandleNPCOnDone;

            Purchases.OnOld += PurchasesOnOld;

            foreach (Store s in Stores) {
                s.OnCashOut += S_OnCashOut;
            }
        }
    }

    /// <summary>
    /// Opens the book the player reached, then resets the sender's BookIndex to 0.
    /// </summary>
    private void OnBook(EdgeLord sender){
	    jallaviaUI.ShowBook(sender.BookIndex);
	    sender.BookIndex = 0;
    }

    private void S_OnCashOut(Store sender) {
        jallaviaUI.GiveLikes(sender.Reward, _likes);
    }

    private void PurchasesOnOld(PurchasableController sender) {
        if (_likes >= 3) {
        }
    }

    private void HandleNPCOnDone(NPCCounter sender) {
        npcquestdone = true;
    }

    /// <summary>
    /// Besides showing the title from the sender's titler, this sets the Lua title flag to true.
    /// </summary>
    private void HandlePlayerOnPickTitler(EdgeLord sender){
	    AkSoundEngine.PostEvent("play_sx_ui_subarea", this.gameObject);
	    DialogueLua.SetVariable("title", true);
	    jallaviaUI.ShowTitle(sender._Titler.Title, sender._Titler.Duration, sender._Titler.FadeSpeed);
    }

    private void PlayerOnEndedScene(EdgeLord sender) {

        // The scene changes later, in HandleOnFinishedFadeOut, once it sees isExit.
        isExit = true;
        _fader.FadeOut();
    }

    private void PlayerOnPurchase(EdgeLord sender) {
        // Example: with 500 and JustBought 200, a mega card gives 700 and a normal card gives 300;
        // the balance can go below zero.
        if (isMegaCard)
		{
			AccountMoney += sender.JustBought;
		}
        else
        {
	        AccountMoney -= sender.JustBought;
        }
        jallaviaUI.HandlePlayerDebt(AccountMoney);
    }

    private void PlayerOnLikedMash(EdgeLord sender) {
        jallaviaUI.GiveLikes(1, _likes);
    }

    private void PlayerOnChest(EdgeLord sender) {
        if (sender.LikesFound > 0) {
            jallaviaUI.GiveLikes(sender.LikesFound, _likes);
        }
        // LikesFound is cleared after the payout so the same chest count is not given twice.
        sender.LikesFound = 0;
    }

    private void JallaviaUIOnIncrementLike(JallaviaUI sender) {
        // Each UI increment adds exactly one like and refreshes the credential.
        _likes++;
        jallaviaUI.UpdateCredential(_likes);
    }

    public void DispatchGotSunglasses() {
     // Runs a Dialogue System sequencer command that activates the KeyItemGlasses object.
     DialogueManager.Instance.PlaySequence("SetActive(KeyItemGlasses, true)");
    }
    
    public void Give50Likes()
    {
	    jallaviaUI.GiveLikes(50, _likes);
    }
    public void Give25Likes()
    {
	    jallaviaUI.GiveLikes(25, _likes);
    }
    
    /// <summary>
    /// Gives 5 likes.
    /// </summary>
    public void SGiveLikes()
    {
	    jallaviaUI.GiveLikes(5, _likes);
    }
    
    public void Give3Likes()
    {
	    jallaviaUI.GiveLikes(3, _likes);
    }

    public void JustGiveLikes(int count) {
        jallaviaUI.GiveLikes(count, _likes);      
    }

	public void NegativeLikes(int count)
	{
		
	}
	
	public void ActivateCampointQuest()
	{
    	CheckCampointsAquanet = true;
	}

	private void HandleOnPhoto(EdgeLord sender) {
		
		// The square root of the award picks the camera sound state: 0 gives None, 1 or 2 level 1,
		// 3 or 4 level 2, and 5 or more level 3. Award 9 gives root 3 and level 2; award 5 gives
		// about 2.24, which matches no case, so the previous state stays.
		float awardRoot = Mathf.Sqrt(CampointCtrl.Award);
		if (awardRoot == 0)
		{
			AkSoundEngine.SetState("st_sx_player_equipment_camera_state","None");

		}
		if (awardRoot == 1 || awardRoot == 2) {
			AkSoundEngine.SetState("st_sx_player_equipment_camera_state", "st_sx_camera_lvl_1");
		}
		if (awardRoot == 3 || awardRoot == 4)
		{
			AkSoundEngine.SetState("st_sx_player_equipment_camera_state", "st_sx_camera_lvl_2");
		}

		if (awardRoot >= 5)
		{
			AkSoundEngine.SetState("st_sx_player_equipment_camera_state", "st_sx_camera_lvl_3");
		}
		
		AkSoundEngine.PostEvent("play_sx_player_equipment_camera_shoot", this.gameObject);
		// The full award, not its root, is given as likes, and then the controller is cleansed.
		jallaviaUI.GiveLikes(CampointCtrl.Award, _likes);
        CampointCtrl.Cleanse();
        
        if(CheckCampointsAquanet)
        {
        	// Rams grows by the root; for example, three photos with award 16 add 4 each, 12 in
        	// total.
        	CampointCountAquanet +=awardRoot;
			DialogueLua.SetVariable("Rams",CampointCountAquanet);
			
			if(GetComponent<Glory>() != null)
			{
			float currentcampoints = DialogueLua.GetVariable("Rams").AsFloat;
			if(currentcampoints == 50)
			{
				
			}
			}
		}
        
        if (_NCampoints.Count > 0)
        {
        	for (int i = 0; i < _NCampoints.Count; i++) {
			
				
        		if (Player.isTruthing)
        		{
        			
        		}
        	}
        }
    }

    private void JallaviaUIOnAcceptAlert(JallaviaUI sender) {
        Cursor.visible = false;
        // Closing the alert relocks the cursor, reactivates the player and lets Pause work again.
        Player.Active = true;
        Cursor.lockState = CursorLockMode.Locked;

        isAlert = false;
    }

    private void JallaviaUIOnAlertShow(JallaviaUI sender) {
        Cursor.visible = true;
        // An open alert frees the cursor and deactivates the player until it is accepted.
        Player.Active = false;
        Cursor.lockState = CursorLockMode.None;

        isAlert = true;
        
        
    }

    private void HandlePlayerOnHolst(EdgeLord sender) {
        jallaviaUI.HideDock();
    }

    private void HandleOnChangeEquipment(EdgeLord sender) {
        jallaviaUI.ShowDock();
        jallaviaUI.UpdateDockIcon(sender.EquipmentID);

        // The camp-point controller is visible only while equipment 4 is selected.
        if (Player.EquipmentID == 4) {
	        CampointCtrl.gameObject.SetActive(true);
        } else {
			CampointCtrl.gameObject.SetActive(false);
        }
    }
    private void OnDestroy() {
        if (Player != null) {
            Player.OnIlluminati -= OnIllu;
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
            Player.OnBook -= OnBook;

            _fader.OnFinishedFadeIn -= HandleOnFinishedFadeIn;

            _fader.OnFinishedFadeOut -= HandleOnFinishedFadeOut;

            jallaviaUI.OnAlertShow -= JallaviaUIOnAlertShow;
            jallaviaUI.OnAcceptAlert -= JallaviaUIOnAcceptAlert;
            jallaviaUI.OnIncrementLike -= JallaviaUIOnIncrementLike;

            Counter.OnDone -= HandleNPCOnDone;

            Purchases.OnOld -= PurchasesOnOld;

            foreach (Store s in Stores) {
                s.OnCashOut -= S_OnCashOut;
            }
        }
        // ATM handlers are removed even when Player is null, matching Prepare, which subscribes
        // them regardless of Player.
        for (int i = 0; i < _ATM.Count; i++) {
            _ATM[i].OnSwipedWithAFuckingCreditCard -= HandleOnSwipedATM;
        }
    }

    private void RefreshDock() {
        // Each tool index gets a dock icon exactly when its IWeapon is acquired; every tool must
        // carry an IWeapon component.
        for (int i = 0; i < Player.Tools.Count; i++) {
            if (Player.Tools[i].GetComponent<IWeapon>().Acquired) {
                jallaviaUI.AddIconToDock(i);
            } else {
                jallaviaUI.RemoveIconToDock(i);
            }
        }
    }

    private void HandlePlayerOnGotWeapon(EdgeLord sender) {
        // The dock is rebuilt, then the new equipment's icon is added and selected; the player
        // draws only if not already drawing.
        RefreshDock();
        jallaviaUI.ShowDock();
        jallaviaUI.AddIconToDock(sender.EquipmentID);
        jallaviaUI.UpdateDockIcon(sender.EquipmentID);
        if (!Player.isDrawing) {
            Player.Draw();
        }
    }

    private void HandleOnCamHolst(EdgeLord sender) {
        jallaviaUI.ShowDock();
        jallaviaUI.HideCameraUI();
    }

    private void HandleOnCamPrep(EdgeLord sender) {
	    jallaviaUI.HideDock();
	    
	    jallaviaUI.ShowCameraUI();
    }

    /// <summary>
    /// Restores cursor lock and player control after a conversation.
    /// </summary>
    private void HandlePlayerOnFinishTalking(EdgeLord sender) {
        isTalking = false;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        Player.ActiveMovement = true;
        Player.ActiveLook = true;
        Player.CanInteract = true;
        Player.Draw();

        jallaviaUI.ShowDock();

        // Once Counter has reported done, the first finished talk marks the Socialize quest a
        // success and gives 20 likes, and npcquestrewarded stops it from repeating.
        if (npcquestdone && !npcquestrewarded) {
            DialogueLua.SetQuestField("Socialize in Paradisso", "State", "success");
            DialogueManager.ShowAlert("SOCIALIZED GOOD");
            AkSoundEngine.PostEvent("play_sx_questcomplete", this.gameObject);
            jallaviaUI.GiveLikes(20, _likes);
            

            npcquestrewarded = true;
        }
        
        Player.FinishTalkCool();
    }

    private void HandlePlayerOnStartTalking(EdgeLord sender) {
        isTalking = true;
        Cursor.visible = true;
        Cursor.lockState = CursorLockMode.None;

        Player.ActiveMovement = false;
        Player.ActiveLook = false;
        Player.CanInteract = false;

        // A drawn weapon is holstered with a delay, and the dock and pause menu are hidden if they
        // are showing.
        if (Player.isDrawing) {
            Player.HolstDelayed();
        }

        if (jallaviaUI.isDockShowing) {
            jallaviaUI.HideDock();
        }

        if (isPause) {
            jallaviaUI.HidePauseMenu();
        }
    }
    public void pausing()
    {
  	  // Clears isPause without touching the cursor or the player controls.
  	  isPause = false;
    }

    private void HandlePlayerOnPickLike(EdgeLord sender) {
        jallaviaUI.HandlePlayerOnPickLike(_likes);
        jallaviaUI.UpdateCredential(_likes);
    }

    private void ChangeScene() {
        if (OnChangeScene != null) {
            OnChangeScene(this);
        }
    }

    private void HandleOnFinishedFadeOut(FadeInOut sender) {
        // Runs only after an exit was requested; the target is copied from Player.NEXTSCENE into
        // nextscenename before listeners run.
        if (isExit) {
	        nextscenename = Player.NEXTSCENE;
            if (OnChangeScene != null)
            {
                OnChangeScene(this);
            }
        }
    }

    public void WarpToAxis()
    {
		// Requests an exit to the 04Axis scene; the fade-out completion handler reads NEXTSCENE.
		isExit = true;
		_fader.FadeOut();
		Player.NEXTSCENE = "04Axis";
		
	}


    private void HandleOnFinishedFadeIn(FadeInOut sender) {
    	
        
    }
    public void TurnOnCursor()
    {
	    Cursor.lockState = CursorLockMode.None;
    }

    /// <summary>
    /// Makes a return from an axis land at savepoints[11] instead of 0.
    /// </summary>
    public bool isDomo;

    public string nextscenename;
}
