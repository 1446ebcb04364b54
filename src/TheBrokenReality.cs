/*
 * Sets up each scene and drives level changes, and adds a speedrun overlay and debug hotkeys.
 * Awake locks the cursor, prepares and enables Control, and subscribes to the screen controller's
 * scene-change event, which OnDestroy removes again. On a scene change it may save, then stops all
 * audio, unloads the listed sound banks and loads the next level. OnGUI draws a title and a level
 * timer that the T key pauses. Other keys jump straight to levels or restart the current scene.
 */
using PixelCrushers.DialogueSystem;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Diagnostics;
using UnityEngine.SceneManagement;

public class TheBrokenReality : MonoBehaviour
{
	public Control _Control;
	public GameObject _ScreenController;

	private IScrController _scr;

	public PixelCrushers.DialogueSystem.LevelManager LvMgr;

	public List<string> BANKS;

	public bool isSplash;

	public bool forceaxis;

	public int scenenumber;

	public bool isMenu;

	private bool timerActive;

	private float timerTime;


	private void Awake()
	{
		UnityEngine.Cursor.lockState = CursorLockMode.Locked;
		UnityEngine.Cursor.visible = false;
		// This must be set before AddListeners subscribes to its OnChangeScene event.
		this._scr = this._ScreenController.GetComponent<IScrController>();
		this._Control.Prepare();
		this._Control.TurnOnCtrl();
		this.AddListeners();
		timerActive = true;
	}

	private void Start()
	{
		// The save point manager is created from Resources only when no instance exists yet, so
		// there is never more than one.
		if (UnityEngine.Object.FindObjectsOfType(typeof(SavePointManagerAHuevoCarnal)).Length == 0)
		{
			UnityEngine.GameObject savePointManager = UnityEngine.Object.Instantiate(Resources.Load("SavePointManager", typeof(GameObject))) as UnityEngine.GameObject;
			savePointManager.name = "SavePointManager";
		}
	}
	
	public void WarpToAxis()
	{
		LvMgr.LoadLevel("04Axis");
		PixelCrushers.DialogueSystem.DialogueManager.Instance.PlaySequence("SendMessage(SaveBrokenReality, ,ScreenController)");
	}

	private void AddListeners()
	{
		this._scr.OnChangeScene += this.HandleOnChangeScene;
	}

	private void HandleOnChangeScene(IScrController sender)
	{
		// Saving is skipped in menus and when the next scene is 08Room_gala or 08Room.
		if (this._ScreenController.GetComponent<ScreenDomoParadisso>() != null && !this.isMenu && this._ScreenController.GetComponent<ScreenDomoParadisso>().nextscenename != "08Room_gala" && this._ScreenController.GetComponent<ScreenDomoParadisso>().nextscenename != "08Room")
		{
			PixelCrushers.DialogueSystem.DialogueManager.Instance.PlaySequence("SendMessage(SaveBrokenReality, ,ScreenController)");
		}
		AkSoundEngine.StopAll();
		for (int i = 0; i < this.BANKS.Count; i++)
		{
			AkBankManager.UnloadBank(this.BANKS[i]);
		}
		// NextSceneID -1 requests quitting, and the code below still goes on to pick a level.
		if (sender.NextSceneID == -1)
		{
			QuitGame();
		}
		// The level is chosen in this order: the ScreenDomoParadisso's nextscenename, else 02Domo
		// outside the splash, else 01Menu.
		if (this._ScreenController.GetComponent<ScreenDomoParadisso>() != null)
		{
			this.LvMgr.LoadLevel(this._ScreenController.GetComponent<ScreenDomoParadisso>().nextscenename);
			return;
		}
		if (!this.isSplash)
		{
			this.LvMgr.LoadLevel("02Domo");
			return;
		}
		this.LvMgr.LoadLevel("01Menu");
	}
	public void BrokenRealityFINISHED()
	{
		UnityEngine.Debug.Log("EXECUTED");
		this.LvMgr.LoadLevel("09Credits");
	}

	private void OnDestroy()
	{
		this._scr.OnChangeScene -= this.HandleOnChangeScene;
	}

	public void EndScreen()
	{
		// Loads the scene at build index 1.
		SceneManager.LoadSceneAsync(1);
	}

	public void QuitGame()
	{
		Application.Quit();
	}

    private void OnGUI()
    {
        GUIStyle style = new GUIStyle();
        style.normal.textColor = Color.yellow;
        style.fontSize = 20;

        GUIContent content = new GUIContent("BROKEN REALITY IL SPEEDRUN MOD");
        Vector2 size = style.CalcScreenSize(style.CalcSize(content));
	    GUI.backgroundColor = Color.clear;
        GUI.Label(new Rect(Screen.width / 2 - size.x / 2, 10, size.x, size.y), content, style);

	    GUIStyle timeStyle = new GUIStyle();
	    timeStyle.normal.textColor = Color.white;
	    timeStyle.fontSize = 30;
        if (timerActive)
            timerTime = Mathf.Round(Time.timeSinceLevelLoad * 100.0f) / 100.0f;
	    float minutes = Mathf.FloorToInt(timerTime / 60);
	    float seconds = Mathf.FloorToInt(timerTime % 60);
	    float hundredths = (timerTime - Mathf.FloorToInt(timerTime)) * 100;

	    GUIContent timeContent = new GUIContent(string.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, hundredths));
	    Vector2 timeSize = timeStyle.CalcScreenSize(timeStyle.CalcSize(timeContent));
	    // The timer sits at 90% of the screen width, 10 pixels from the top.
	    GUI.Label(new Rect(Screen.width * 9f/10, 10, timeSize.x, timeSize.y), timeContent, timeStyle);
    }

    private void Update()
	{
		if (UnityEngine.Input.GetKeyDown(KeyCode.H))
		{
			AkSoundEngine.StopAll();
			this.LvMgr.LoadLevel("04Axis");
		}
		// Shift+R deletes every PlayerPrefs key and reloads the active scene.
		if (Input.GetKey(KeyCode.LeftShift) && Input.GetKeyDown(KeyCode.R))
		{
			int idx = SceneManager.GetActiveScene().buildIndex;
			AkSoundEngine.StopAll();
			PlayerPrefs.DeleteAll();
			SceneManager.UnloadSceneAsync(idx);
			Resources.UnloadUnusedAssets();
			SceneManager.LoadScene(idx);
		}
		if (Input.GetKeyDown(KeyCode.T))
		{
			timerActive = !timerActive;
		}
		// Keypad 1 to 5 jump to fixed levels, and each stops all audio first.
		if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad1))
		{
			AkSoundEngine.StopAll();
			this.LvMgr.LoadLevel("02Domo");
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad2))
		{
			AkSoundEngine.StopAll();
			this.LvMgr.LoadLevel("03Atlantis");
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad3))
		{
			AkSoundEngine.StopAll();
			this.LvMgr.LoadLevel("05Cruise");
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad4))
		{
			AkSoundEngine.StopAll();
			this.LvMgr.LoadLevel("06Geocity");
		}
		if (UnityEngine.Input.GetKeyDown(KeyCode.Keypad5))
		{
			AkSoundEngine.StopAll();
			this.LvMgr.LoadLevel("07Innernet");
		}

	}
}
