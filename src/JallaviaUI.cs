using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using PixelCrushers.DialogueSystem;
using UnityEngine.UI;
using PixelCrushers.Wrappers;

/// <summary>
/// Runs the in-game HUD: the like count with rank badges and a progress slider, the debt readout,
/// the equipment dock, the pause menu, alerts, books and the camera overlay. Prepare must run
/// first: it readies the dock, may schedule a tutorial alert, and restores badges from the saved
/// like count. GiveLikes and TakeLikes step the count through HandlePlayerOnPickLike, which slides
/// the Likes panel to PosB and back to PosA through iTween callbacks. Debt changes slide the Debt
/// panel to PosY and back to PosX in the same way.
/// </summary>
public class JallaviaUI : MonoBehaviour
{

    private bool _active;
	private int DEBTGEOCITY;
	
	public bool Active
	{
		get{return _active;}
		set{_active = value;}
	}

    public List<GameObject> Alerts;

    public List<GameObject> Books;

    [HideInInspector]
    public int debtmoney = -100;
	[HideInInspector]
    public bool isPause;
	[HideInInspector]
	public bool isDockShowing;

    public GameObject PauseController;
    
    public GameObject CameraUI;
    
    public QuestLogWindow QuestLog;

    public delegate void HandlerJallaviaUI (JallaviaUI sender);
    public event HandlerJallaviaUI OnAlertShow;
    public event HandlerJallaviaUI OnAcceptAlert;

    public event HandlerJallaviaUI OnIncrementLike;
    public event HandlerJallaviaUI OnDecreaseLike;

	public Dock _Dock;

    public JallaviaProgress Prog;

	public GameObject Likes;
	
	public GameObject Debt;

	public GameObject PosA;
	public GameObject PosB;

	public GameObject PosX;
    public GameObject PosY;

    public Text TA;
    public Text TB;

    public Text DebtTxt;

    private int alertID;
    private int bookID;

    public Titles Title;

    private Coroutine _cor_tut1;

    public bool WASDTut = false;

    public bool BypasProgress;

    public TabCtrl TabCtrl;

    public List<Image> BadgesLocal;

    public List<Sprite> BadgesProj;

    /// <summary>
    /// Read in step with BadgesLocal and Titles. The last index whose threshold is met sets the
    /// title and slider, so ascending values show the highest rank reached.
    /// </summary>
    public List<int> Requirements;
    
    public List<string> Titles;

	public Text TextDebt;

    /// <summary>
    /// Each index whose threshold is met lights its badge and rewrites the slider range, count text
    /// and title, so the last met index wins. With Requirements starting 10, 25, 50 and likes 25,
    /// indexes 0 and 1 pass: badge 1 lights, the slider spans 25 to 50, the count reads "25/50" and
    /// the title becomes Titles[1]. Below the first threshold the title reads Newbie and the slider
    /// tops out at Requirements[0].
    /// </summary>
    public void UpdateCredential(int likes)
    {
        // Kept for the TA and TB labels, which HandlePlayerOnPickLike fills from this value rather
        // than from its own argument.
        injectedlikes = likes;
	    for(int i = 0; i < BadgesLocal.Count; i++)
		    {
			    if(likes < Requirements[0])
			    {
				    Prog.Slide.value = likes;
				    Prog.Slide.maxValue = Requirements[0];
					TextDebt.text = debtmoney.ToString();

				    Prog.Title.text = "Newbie";
				    Prog.Count.text = likes + "/" + Requirements[0];
					TextDebt.text = (-debtmoney).ToString();
			    }
			    // Rank-up checks need exact equality, so a jump past a threshold shows no alert.
			    // Each b flag lets its threshold alert only once per instance. Reaching any
			    // threshold reads Requirements[0] to [7], so eight entries are needed.
			    if(likes >= Requirements[i])
			    {
					if(likes == Requirements[0] && !b1)
					{
						b1 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}
					if(likes == Requirements[1] && !b2)
					{
						b2 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}
					if(likes == Requirements[2] && !b3)
					{
						b3 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}
					if(likes == Requirements[3] && !b4)
					{
						b4 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}
					if(likes == Requirements[4] && !b5)
					{
						b5 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}
						if(likes == Requirements[5] && !b6)
					{
						b6 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}
						if(likes == Requirements[6] && !b7)
					{
						b7 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}
						if(likes == Requirements[7] && !b8)
					{
						b8 = true;
						DialogueManager.Instance.ShowAlert("RANK UP");
						AkSoundEngine.PostEvent("play_sx_domoparadisso_socialrank_up",gameObject);
					}

				    BadgesLocal[i].gameObject.SetActive(true);
				    Prog.Slide.value = likes;
				    // The last threshold has no successor, so the range and count text keep their
				    // earlier values.
				    if(i < Requirements.Count - 1)
				    {
					    Prog.Slide.minValue = Requirements[i];
					    Prog.Slide.maxValue = Requirements[i+1];
					    Prog.Count.text = likes + "/" + Requirements[i+1];
				    }
					TextDebt.text = (-debtmoney).ToString();
				    Prog.Title.text = Titles[i];
			    }
                Prog.Slide.value = likes;
		    }
	    
    }

    public void CheckBadges()
    {
        // Reads the saved count under count_likes, replacing what Prepare stored. Unlike
        // UpdateCredential, it never raises a rank-up alert.
        locallikes = Dalralia.DataManager.Prefs.EzPrefs.Load(locallikes,"count_likes",false,0);

	    if(locallikes < Requirements[0])
	    {
		    Prog.Slide.value = locallikes;
		    Prog.Slide.maxValue = Requirements[0];
		    Prog.Count.text = locallikes + "/" + Requirements[0];
		    TextDebt.text = (-debtmoney).ToString();
	    }

	    for(int i = 0; i < BadgesLocal.Count; i++)
	    {
		    // As in UpdateCredential, a count exactly on a threshold lights that badge on load.
		    if(locallikes >= Requirements[i])
		    {
			    BadgesLocal[i].gameObject.SetActive(true);
			    Prog.Slide.value = locallikes;
			    if(i < Requirements.Count - 1)
			    {
				    Prog.Slide.minValue = Requirements[i];
				    Prog.Slide.maxValue = Requirements[i+1];
				    Prog.Count.text = locallikes + "/" + Requirements[i+1];
			    }
				TextDebt.text = (-debtmoney).ToString();
			    Prog.Title.text = Titles[i];
		    }
	    }
	    // Set again once the range is final, as the range changes clamp the value.
	    Prog.Slide.value = locallikes;
    }

    /// <summary>
    /// Must precede the other calls: it subscribes the dock to its buttons and fills the badges.
    /// When WASDTut is set, alert "01" appears three seconds later.
    /// </summary>
    public void Prepare(int likes, int money, int illuminatis)
    {
	    locallikes = likes;
	    _active = true;
	    _Dock.Prepare();
		
		if(WASDTut)
        StartCoroutine(CorTut());

        CheckBadges();
    }

	public void ShowTitle(string title, float duration, float fadespeed)
	{
		Title.fadeSpeed = fadespeed;
		Title.ShowTitle(title,duration);
	}

    /// <summary>
    /// readingbook and bookID both record the index so that BtnPressed can close this book.
    /// </summary>
    public void ShowBook(int index)
	{
        readingbook = index;
		bookID = index;
        Books[index].SetActive(true);

        if(OnAlertShow !=null)
		{
			OnAlertShow(this);
		}
	}
    
    void HandleTabsOnTabbed(TabCtrl sender)
    {
        if(!BypasProgress)
        {
            Prog.UpdateCredential(0);
        }
    }

    public void ShowCameraUI()
    {
        CameraUI.SetActive(true);
    }

    public void HideCameraUI()
    {
        CameraUI.SetActive(false);
    }

    /// <summary>
    /// Maps "00" to "11" onto alert indexes 0 to 11. Any other string leaves alertID unchanged, so
    /// the last used alert reopens, or index 0 if none was used.
    /// </summary>
    public void AlertWithBtn(string index)
    {
        switch (index)
        {
            case "00":
                alertID = 0;   
                break;

            case "01":
                alertID = 1;   
                break;

            case "02":
                alertID = 2;   
                break;

            case "03":
                alertID = 3;   
                break;

            case "04":
                alertID = 4;   
                break;

            case "05":
                alertID = 5;   
                break;

            case "06":
                alertID = 6;   
                break;

            case "07":
                alertID = 7;   
                break;

            case "08":
                alertID = 8;   
                break;

            case "09":
                alertID = 9;   
                break;

            case "10":
                alertID = 10;   
                break;

            case "11":
                alertID = 11;   
                break;

            default:
                break;
        }

        Alerts[alertID].SetActive(true);

        if(OnAlertShow !=null)
		{
			OnAlertShow(this);
		}
    }

    /// <summary>
    /// Closes the book from the last ShowBook and the alert from the last AlertWithBtn. readingbook
    /// starts at 0, so before any ShowBook, Books[0] is the one hidden. The bookID close runs only
    /// when Books and Alerts have equal counts.
    /// </summary>
    public void BtnPressed()
    {
        if(Books[readingbook] != null)
        {
            Books[readingbook].SetActive(false);
        }

        Alerts[alertID].SetActive(false);

        if(Books.Count == Alerts.Count)
        Books[bookID].SetActive(false);

        if(OnAcceptAlert !=null)
		{
			OnAcceptAlert(this);
		}
    }

    public void ShowPauseMenu()
    {
        PauseController.SetActive(true);
        // The quest log opens only when tab index 2 is selected and the log is not already open.
        if(TabCtrl.Index == 2 && !QuestLog.IsOpen)
        {
             QuestLog.Open();
        }
    }

    public void HidePauseMenu()
    {
        PauseController.SetActive(false);
        
        if(QuestLog.IsOpen)
        {   
             QuestLog.Close();
        }
    }

    public void TakeLikes(int count, int total)
    {
        StartCoroutine(DecreaseCoroutine(count,total));
    }

	public void GiveLikes(int count, int total)
	{
		StartCoroutine(LikesCoroutine(count, total));
	}

    private int injectedlikes;

    /// <summary>
    /// OnIncrementLike fires on every step, including the steps made by DecreaseCoroutine.
    /// </summary>
    public void HandlePlayerOnPickLike(int total)
	{
		if(OnIncrementLike != null)
        OnIncrementLike(this);

		// DecreaseCoroutine overwrites this white with red right after the call.
		TB.color = Color.white;

		AkSoundEngine.PostEvent("play_sx_player_equipment_liker_get",gameObject);

		// Exposes the new total to Dialogue System conditions through a Lua variable.
		DialogueLua.SetVariable("Likes", total);

        if(!BypasProgress)
        {
            Prog.UpdateCredential(total);
        }

		TA.text = injectedlikes.ToString();
		TB.text = injectedlikes.ToString();

		// A slide-in or delayed return still running on Likes is stopped before the new one.
		iTween.Stop(Likes);
		
		// Slides Likes to PosB; when the move ends, iTween calls OnCompleteShownLike by name on
		// this object, which brings the panel back.
		var hash = new Hashtable();
	    hash.Add("position",new Vector3(PosB.transform.position.x,PosB.transform.position.y,PosB.transform.position.z));
	    hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncomplete", "OnCompleteShownLike");
				
		iTween.MoveTo(Likes,hash);

        if(!BypasProgress)
        {
            Prog.UpdateCredential(total);
        }
        
		
	}
    private int readingbook;

    private bool cangoback;

    /// <summary>
    /// Keeps cangoback false for three seconds, then sets it to true.
    /// </summary>
    IEnumerator CorHoldUI()
    {
        cangoback = false;
        yield return new WaitForSeconds(3);
        cangoback = true;
    }

    /// <summary>
    /// Waits three seconds, then returns Likes to PosA. The Stop call targets this object's own
    /// tweens, not the Likes panel.
    /// </summary>
    void OnCompleteShownLike()
	{
		iTween.Stop(this.gameObject);

		var hash = new Hashtable();
		hash.Add("delay", 3f);
		hash.Add("position",new Vector3(PosA.transform.position.x, PosA.transform.position.y, PosA.transform.position.z));
		
		iTween.MoveTo(Likes,hash);
	}

    public void ShowDock()
    {
        isDockShowing = true;
        _Dock.Show();
    }

    public void HideDock()
    {
        isDockShowing = false;
        _Dock.Hide();
    }

    public void UpdateDockIcon(int index)
    {
        _Dock.ActivateEquipmentIcon(index);
    }

    public void AddIconToDock(int index)
    {
        _Dock.AddIcon(index);
    }

    public void RemoveIconToDock(int index)
    {
        _Dock.RemoveIcon(index);
    }

	/// <summary>
	/// Adds one per step, 0.2 seconds apart: total 5 with count 3 shows 6, 7, 8. A count of 0 or
	/// less does nothing.
	/// </summary>
	private IEnumerator LikesCoroutine(int count, int total)
	{
		for(int i = 1; i < count+1; i++)
		{
			HandlePlayerOnPickLike(total + i);
			yield return new WaitForSeconds(0.2f);
		}
	}

    /// <summary>
    /// Steps downward every 0.5 seconds: total 5 with count 3 gives 4, 3, 2. Each step is followed
    /// by a red TB and OnDecreaseLike.
    /// </summary>
    private IEnumerator DecreaseCoroutine(int count, int total)
	{
		for(int i = 1; i < count+1; i++)
		{
			HandlePlayerOnPickLike(total - i);
            TB.color = Color.red;
             if(OnDecreaseLike != null)
             {
                 OnDecreaseLike(this);
             }
			yield return new WaitForSeconds(0.5f);
		}
	}

    /// <summary>
    /// Adds pay to the AccountMoney of the ScreenDomoParadisso on the object named ScreenController
    /// and writes the sum back; if that object is missing, Find returns null and the call throws. A
    /// result of zero or more turns the label green, and one below zero turns it red.
    /// </summary>
    public void RecycleMethodWormHole(int pay)
    {
		AkSoundEngine.PostEvent("play_sx_player_equipment_creditcard_buy",gameObject);
	
		var debt = GameObject.Find("ScreenController").GetComponent<ScreenDomoParadisso>().AccountMoney;
		
		debt = debt + pay;
		GameObject.Find("ScreenController").GetComponent<ScreenDomoParadisso>().AccountMoney = debt;
		
		if(debt >= 0)
		DebtTxt.color = Color.green;

		if(debt < 0)
		DebtTxt.color = Color.red;

		// Groups thousands with the culture's separator, so 1500 reads 1,500 under an en-US
		// culture.
		DebtTxt.text = debt.ToString("00,0");
		
		iTween.Stop(this.gameObject);
		
		var hash = new Hashtable();
		hash.Add("position",new Vector3(PosY.transform.position.x,PosY.transform.position.y,PosY.transform.position.z));
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncomplete", "OnCompleteShownDebt");
		
		iTween.MoveTo(Debt,hash);
		
		DEBTGEOCITY = debt;
    }

	/// <summary>
	/// Shows total without touching the account and stores it in debtmoney. CheckBadges and
	/// UpdateCredential write the negation of debtmoney to TextDebt, so a total of -250 later reads
	/// 250.
	/// </summary>
	public void HandlePlayerDebt(int total)
	{
		AkSoundEngine.PostEvent("play_sx_player_equipment_creditcard_buy",gameObject);

		if(total >= 0)
		DebtTxt.color = Color.green;

		if(total < 0)
		DebtTxt.color = Color.red;

		DebtTxt.text = total.ToString("00,0");
		
		iTween.Stop(this.gameObject);
		
		var hash = new Hashtable();
		hash.Add("position",new Vector3(PosY.transform.position.x,PosY.transform.position.y,PosY.transform.position.z));
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncomplete", "OnCompleteShownDebt");
		
		iTween.MoveTo(Debt,hash);
		
		debtmoney = total;
	}
    
    /// <summary>
    /// Called by name when the Debt panel reaches PosY; after three seconds it slides the panel
    /// back to PosX.
    /// </summary>
    void OnCompleteShownDebt()
    {
		iTween.Stop(this.gameObject);
		
		var hash = new Hashtable();
		hash.Add("delay", 3f);
		hash.Add("position",new Vector3(PosX.transform.position.x, PosX.transform.position.y, PosX.transform.position.z));
		
		iTween.MoveTo(Debt,hash);
    }

    IEnumerator CorTut()
    {
        yield return new WaitForSeconds(3);
        AlertWithBtn("01");
    }

    int locallikes;
    int localmoney;

    /// <summary>
    /// Latches for the rank-up alerts of Requirements[0] to [7]. They start false on every new
    /// instance and are not saved.
    /// </summary>
    bool b1;
    bool b2;
    bool b3;
    bool b4;
    bool b5;
    bool b6;
    bool b7;
    bool b8;
}
