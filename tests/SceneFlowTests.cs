/*
 * Runs the game's scene flow in the test host and asserts on the active scene, cursor state,
 * prefs, GUI labels, posted sounds and requested sequences. Register gives each game scene a build
 * action, and LoadDomo and LoadArmed build, load and settle the Domo level. With replaces the Domo
 * level's screen controller by another type and points the bootstrap and Control at it. Input goes
 * through Host.Hold and Step, dialogue messages go through Send, and time goes through Host.Run.
 * Whether the save sequence appears in DialogueManager.Sequences is the marker for whether a
 * transition saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;
using System.Reflection;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// Scene flow: the bootstrap (TheBrokenReality), Control, the screen controllers, the speedrun HUD and the hotkeys.
/// </summary>
public class SceneFlowTests : GameTest
{
	/// <summary>
	/// Every scene here is registered on each call to Register, so loading any of them by name
	/// works in every test.
	/// </summary>
	static readonly string[] Scenes = { "00Splash", "01Menu", "02Domo", "03Atlantis", "04Axis", "05Cruise", "06Geocity", "07Innernet", "08Room", "08Room_gala", "09Credits" };

	// Registers the game's scenes in build order: the levels are the Domo level unless given another build.
	internal static void Register(params (string name, Action build)[] builds)
	{
		// A given build wins. Otherwise, names starting with 0 other than 00Splash, 01Menu and
		// 09Credits get DomoLevel.Build, so both 08Room scenes are Domo levels too. Those three
		// get no build.
		foreach (string name in Scenes)
			Host.RegisterScene(name, builds.Any(b => b.name == name) ? builds.First(b => b.name == name).build : name.StartsWith("0") && name != "09Credits" && name != "00Splash" && name != "01Menu" ? DomoLevel.Build : (Action)null);
	}

	/// <summary>
	/// Builds the Domo level and then hands its screen controller to tweak, for tests that register
	/// several differently tweaked levels.
	/// </summary>
	static Action Tweaked(Action<ScreenDomoParadisso> tweak) { return () => { DomoLevel.Build(); tweak(DomoLevel.ScreenController); }; }

	static string Active { get { return SceneManager.GetActiveScene().name; } }

	internal static void LoadDomo(Action tweak = null)
	{
		// Only 02Domo gets the tweak, and the half second after loading lets the level's start-up
		// finish.
		Register(("02Domo", tweak == null ? DomoLevel.Build : () => { DomoLevel.Build(); tweak(); }));
		Host.LoadScene("02Domo");
		Host.Run(0.5f);
	}

	// The Domo level's player, controls and bootstrap with another screen controller in place of the level's.
	internal static Action With<T>(Action<T> set, bool splash = false, bool menu = false) where T : MonoBehaviour
	{
		return () =>
		{
			DomoLevel.Build();
			T scr = new GameObject("Screen").AddComponent<T>();
			set(scr);
			// The level's own ScreenController is switched off so that only the new controller
			// runs. The bootstrap and Control are both pointed at the new one, together with the
			// splash and menu flags.
			GameObject.Find("ScreenController").SetActive(false);
			TheBrokenReality boot = Object.FindObjectOfType<TheBrokenReality>();
			boot._ScreenController = scr.gameObject;
			boot.isSplash = splash;
			boot.isMenu = menu;
			Control control = Object.FindObjectOfType<Control>();
			control.ScreenController = scr.gameObject;
			control.issplash = splash;
			control.ismenu = menu;
		};
	}

	[Fact]
	public void Bootstrap_LocksCursor_TurnsControlOn_KeepsOneSavePointManager()
	{
		LoadDomo();
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.False(Cursor.visible);
		Assert.True(Object.FindObjectOfType<Control>().Active);
		// Assert.Single returns the one manager. After Atlantis, which is another Domo build, the
		// same instance is still the only one.
		SavePointManagerAHuevoCarnal first = Assert.Single(Object.FindObjectsOfType<SavePointManagerAHuevoCarnal>());
		Assert.Equal("SavePointManager", first.name);
		Host.LoadScene("03Atlantis");
		Host.Run(0.5f);
		Assert.Same(first, Assert.Single(Object.FindObjectsOfType<SavePointManagerAHuevoCarnal>()));
		NoErrors();
	}

	[Fact]
	public void SpeedrunHud_ShowsTitleAndTimeSinceLoad_TStopsAndRestarts()
	{
		LoadDomo();
		// 61.75 s plus the load's 0.5 s reads 01:02.25, so the clock counts from the scene load.
		Host.Run(61.75f);
		Assert.Contains("BROKEN REALITY IL SPEEDRUN MOD", Host.GuiLabels);
		Assert.Contains("01:02.25", Host.GuiLabels);
		// T freezes the label for the next second, and T again shows 01:03.28: 62.25 plus two
		// frames and the stopped second. So only the display stops while time since load keeps
		// running.
		Host.Hold(KeyCode.T);
		Host.Step();
		string stopped = Host.GuiLabels.Last();
		Host.Run(1f);
		Assert.Equal(stopped, Host.GuiLabels.Last());
		Host.Hold(KeyCode.T);
		Host.Step();
		Assert.Equal("01:03.28", Host.GuiLabels.Last());
		NoErrors();
	}

	[Fact]
	public void Hotkeys_LoadLevelsStoppingSound_ShiftRWipesAndReloads()
	{
		LoadDomo();
		// Each hotkey loads its scene in the frame of the press and raises StopAllCount; the
		// half-second run settles the new level before the next key.
		var keys = new[] { (KeyCode.H, "04Axis"), (KeyCode.Keypad1, "02Domo"), (KeyCode.Keypad2, "03Atlantis"), (KeyCode.Keypad3, "05Cruise"), (KeyCode.Keypad4, "06Geocity"), (KeyCode.Keypad5, "07Innernet") };
		foreach ((KeyCode key, string scene) in keys)
		{
			int stops = AkSoundEngine.StopAllCount;
			Host.Hold(key);
			Host.Step();
			Assert.Equal(scene, Active);
			Assert.True(AkSoundEngine.StopAllCount > stops);
			Host.Run(0.5f);
		}
		// Shift+R removes posdomo from prefs and reloads the active 07Innernet, counted by its
		// load message.
		PlayerPrefs.SetInt("posdomo", 1);
		int loads = Host.Log.Count(l => l == "Scene loaded: 07Innernet");
		Host.Press(KeyCode.LeftShift);
		Host.Hold(KeyCode.R);
		Host.Step();
		Assert.False(PlayerPrefs.HasKey("posdomo"));
		Assert.Equal(loads + 1, Host.Log.Count(l => l == "Scene loaded: 07Innernet"));
		NoErrors();
	}

	[Fact]
	public void BootstrapMessages_WarpToAxisSaves_FinishedCredits_EndScreen_Quit()
	{
		LoadDomo();
		// WarpToAxis plays the save sequence and writes brokensave at once; the axis scene is
		// active one frame later.
		DialogueManager.Instance.PlaySequence("SendMessage(WarpToAxis, ,Game)");
		Assert.Contains("SendMessage(SaveBrokenReality, ,ScreenController)", DialogueManager.Sequences);
		Assert.True(PlayerPrefs.HasKey("brokensave"));
		Host.Step();
		Assert.Equal("04Axis", Active);
		Host.Run(0.5f);
		DialogueManager.Instance.PlaySequence("SendMessage(BrokenRealityFINISHED, ,Game)");
		Host.Step();
		Assert.Equal("09Credits", Active);
		LoadDomo();
		DialogueManager.Instance.PlaySequence("SendMessage(EndScreen, ,Game)");
		Host.Step();
		Assert.Equal("01Menu", Active);
		// EndScreen goes to the menu without requesting a quit.
		Assert.False(Host.QuitRequested);
		LoadDomo();
		DialogueManager.Instance.PlaySequence("SendMessage(QuitGame, ,Game)");
		Assert.True(Host.QuitRequested);
		NoErrors();
	}

	[Fact]
	public void Splash_FadesEachLogoInAndOut_ThenLoadsMenu()
	{
		List<GameObject> logos = null;
		Register(("00Splash", With<ScreenSplash>(s =>
		{
			logos = new List<GameObject> { new GameObject("Logo0"), new GameObject("Logo1") };
			s.Logos = logos;
			// With LogoWaitTime 1, the first logo is shown at 1 s and the second at 8.5 s, and the
			// menu is loaded by 16.5 s without playing the save sequence.
			s.LogoWaitTime = 1f;
		}, splash: true)));
		Host.LoadScene("00Splash");
		Host.Run(1f);
		Assert.True(logos[0].activeSelf);
		Assert.False(logos[1].activeSelf);
		Host.Run(7.5f);
		Assert.False(logos[0].activeSelf);
		Assert.True(logos[1].activeSelf);
		Assert.Equal("00Splash", Active);
		Host.Run(8f);
		Assert.Equal("01Menu", Active);
		Assert.DoesNotContain("SendMessage(SaveBrokenReality, ,ScreenController)", DialogueManager.Sequences);
		NoErrors();
	}

	// The menu: a play button (scene 2) right in front of the player's camera, a quit button (-1) and one with scene 3.
	static Action Menu(List<OBRAZOInteractThenScene> buttons)
	{
		return With<ScreenMenu>(m =>
		{
			foreach ((string name, int id, float x) in new[] { ("[Play]", 2, 0f), ("[Quit]", -1, 4f), ("[Other]", 3, -4f) })
			{
				GameObject b = new GameObject(name);
				// Play sits at x 0, straight ahead at eye height 1.8, so a click from the start
				// position hits it; the other two are 4 units to either side.
				b.transform.position = new Vector3(x, 1.8f, 1.5f);
				b.AddComponent<BoxCollider>().size = new Vector3(1f, 1f, 0.2f);
				OBRAZOInteractThenScene its = b.AddComponent<OBRAZOInteractThenScene>();
				its.SceneID = id;
				buttons.Add(its);
			}
			m.InteractThenScene = buttons;
			new GameObject("Mouse").AddComponent<ActiveMouseOnPlay>();
			// The Liker is acquired so that the player has a tool to use on the buttons.
			DomoLevel.Player.Tools[0].GetComponent<Liker>()._Acquired = true;
			((MouseLook)typeof(EdgeLord).GetField("m_MouseLook", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(DomoLevel.Player)).lockCursor = false;
		}, menu: true);
	}

	[Fact]
	public void Menu_PlayLikedFadesOutPostsEnterAndLoadsDomo_CursorFreed()
	{
		var buttons = new List<OBRAZOInteractThenScene>();
		Register(("01Menu", Menu(buttons)));
		Host.LoadScene("01Menu");
		// Four seconds lets the menu free the cursor before input begins.
		Host.Run(4f);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		// The first hold readies the tool and the second, half a second later, uses it on the play
		// button, which posts the enter sound.
		Host.Hold(KeyCode.Mouse0);
		Host.Run(0.5f);
		Host.Hold(KeyCode.Mouse0);
		Host.Step();
		Assert.Contains("play_sx_menu_entergame", AkSoundEngine.Posted);
		// The load waits for the fade: still on the menu after 2 s, on Domo after 4 s.
		Host.Run(2f);
		Assert.Equal("01Menu", Active);
		Host.Run(2f);
		Assert.Equal("02Domo", Active);
		Assert.DoesNotContain("SendMessage(SaveBrokenReality, ,ScreenController)", DialogueManager.Sequences);
		NoErrors();
	}

	[Fact]
	public void Menu_OtherIdsWaitForAFadeOut_QuitQuitsAndTheLoadStillFollows()
	{
		var buttons = new List<OBRAZOInteractThenScene>();
		Register(("01Menu", Menu(buttons)));
		Host.LoadScene("01Menu");
		Host.Run(4f);
		// Id 3 neither loads within 4 s nor posts the enter sound.
		buttons[2].Interaction();
		Host.Run(4f);
		Assert.Equal("01Menu", Active);
		Assert.DoesNotContain("play_sx_menu_entergame", AkSoundEngine.Posted);
		// Play and Quit in the same frame: the quit request is immediate and the play load still
		// follows 4 s later.
		buttons[0].Interaction();
		buttons[1].Interaction();
		Assert.True(Host.QuitRequested);
		Host.Run(4f);
		Assert.Equal("02Domo", Active);
		NoErrors();
	}

	/// <summary>
	/// One frame of hold followed by one step, so each call is a single press.
	/// </summary>
	internal static void Tap(KeyCode key)
	{
		Host.Hold(key);
		Host.Step();
	}

	/// <summary>
	/// Takes the highest alpha among texture labels. The alpha is parsed from the four characters
	/// that stop one short of the label's end, with the invariant culture so the decimal point
	/// always parses.
	/// </summary>
	static float FadeAlpha { get { return Host.GuiLabels.Where(l => l.StartsWith("[texture")).Max(l => float.Parse(l.Substring(l.Length - 5, 4), System.Globalization.CultureInfo.InvariantCulture)); } }

	/// <summary>
	/// Both axes are cleared after the steps so that an axis set in one call does not move the
	/// player in the next.
	/// </summary>
	static Vector3 Moved(Action act, int frames = 5)
	{
		Vector3 from = DomoLevel.Player.transform.position;
		act();
		Host.Step(frames);
		Host.ClearAxis("Horizontal");
		Host.ClearAxis("Vertical");
		return DomoLevel.Player.transform.position - from;
	}

	internal static void LoadArmed(Action tweak = null)
	{
		// Six owned slots and the card upgrade are seeded before the load; the equipment load test
		// shows cardupgrade enabling the mega card.
		PlayerPrefs.SetString("playerequipment", "1,1,1,1,1,1");
		PlayerPrefs.SetInt("cardupgrade", 1);
		LoadDomo(tweak);
	}

	[Fact]
	public void Control_ToolKeysButtonsAxesAndTabReachThePlayer()
	{
		LoadArmed();
		EdgeLord p = DomoLevel.Player;
		// Six frames in a row, one of them without a physics step: each press picks its tool.
		foreach (KeyCode key in new[] { KeyCode.Alpha6, KeyCode.Alpha5, KeyCode.Alpha4, KeyCode.Alpha2, KeyCode.Alpha1, KeyCode.Alpha3 })
		{
			Tap(key);
			// Alpha1 to Alpha6 map to EquipmentID 0 to 5 by subtracting KeyCode.Alpha1.
			Assert.Equal(key - KeyCode.Alpha1, p.EquipmentID);
		}
		// From tool 2, Q draws it, Q again moves on to 3, Z goes back to 2, X puts it away, and
		// Mouse0 draws again.
		Tap(KeyCode.Q);
		Assert.True(p.isDrawing);
		Tap(KeyCode.Q);
		Assert.Equal(3, p.EquipmentID);
		Tap(KeyCode.Z);
		Assert.Equal(2, p.EquipmentID);
		Tap(KeyCode.X);
		Assert.False(p.isDrawing);
		Tap(KeyCode.Mouse0);
		Assert.True(p.isDrawing);
		Assert.True(Moved(() => Host.Hold(KeyCode.W, 5)).z > 0.5f);
		Assert.True(Moved(() => Host.Hold(KeyCode.S, 5)).z < -0.5f);
		Assert.True(Moved(() => Host.SetAxis("Horizontal", 0.8f)).x > 0.5f);
		Assert.True(Moved(() => Host.SetAxis("Horizontal", -0.8f)).x < -0.5f);
		Assert.True(Moved(() => Host.SetAxis("Vertical", 0.8f)).z > 0.5f);
		Assert.True(Moved(() => Host.SetAxis("Vertical", -0.8f)).z < -0.5f);
		// An axis of 0.6 moves nothing while 0.8 does, so a dead zone lies between the two.
		Assert.Equal(0f, Moved(() => Host.SetAxis("Horizontal", 0.6f)).magnitude, 3);
		Tap(KeyCode.Tab);
		Assert.True(DomoLevel.UI.PauseController.activeSelf);
		Tap(KeyCode.Tab);
		Assert.False(DomoLevel.UI.PauseController.activeSelf);
		Tap(KeyCode.Mouse1);
		Assert.True(p.EyeOfDrunk.gameObject.activeSelf);
		NoErrors();
	}

	[Fact]
	public void Control_OffOrSplashIgnoresInput_MenusAndRoomsDoNotPause()
	{
		LoadArmed();
		Control c = Object.FindObjectOfType<Control>();
		EdgeLord p = DomoLevel.Player;
		// Neither menu mode nor room mode opens the pause screen on Tab.
		c.ismenu = true;
		Tap(KeyCode.Tab);
		c.ismenu = false;
		c.isroom = true;
		Tap(KeyCode.Tab);
		Assert.False(DomoLevel.UI.PauseController.activeSelf);
		c.isroom = false;
		// Both the splash flag and TurnOffCtrl block tool keys, drawing, pausing and walking; each
		// pass restores both before the next.
		foreach (Action off in new Action[] { () => c.issplash = true, c.TurnOffCtrl })
		{
			off();
			Host.Step();
			Tap(KeyCode.Alpha3);
			Tap(KeyCode.Q);
			Tap(KeyCode.Tab);
			Assert.Equal(0, p.EquipmentID);
			Assert.False(p.isDrawing);
			Assert.False(DomoLevel.UI.PauseController.activeSelf);
			Assert.Equal(Vector3.zero, Moved(() => Host.Hold(KeyCode.W, 5)));
			c.issplash = false;
			c.TurnOnCtrl();
		}
		NoErrors();
	}

	/// <summary>
	/// Its presence in DialogueManager.Sequences shows that a transition requested a save.
	/// </summary>
	const string Save = "SendMessage(SaveBrokenReality, ,ScreenController)";

	internal static void Send(string method, string target = "ScreenController")
	{
		// Dialogue's SendMessage form with an empty argument, so the message reaches the named
		// object as dialogue would send it.
		DialogueManager.Instance.PlaySequence("SendMessage(" + method + ", ," + target + ")");
	}

	static void WalkOut()
	{
		// Sixty frames of A bring the player to the Domo level's exit, which then starts its fade.
		Host.Hold(KeyCode.A, 60);
		Host.Run(1f);
	}

	[Fact]
	public void LevelExit_FadesSavesStopsSoundUnloadsBanksAndLoadsThePlayersNextScene()
	{
		LoadDomo();
		// DebtDX(40) sets a balance of 40, which the exit's save stores as money.
		DomoLevel.ScreenController.DebtDX(40);
		WalkOut();
		// Right after the walk the fade is running, the scene is unchanged and no save has been
		// played; three seconds later Atlantis is active and the save has run.
		Assert.Equal("02Domo", Active);
		Assert.DoesNotContain(Save, DialogueManager.Sequences);
		Host.Run(3f);
		Assert.Equal("03Atlantis", Active);
		Assert.Contains(Save, DialogueManager.Sequences);
		Assert.Equal(40, PlayerPrefs.GetInt("money"));
		Assert.True(AkSoundEngine.StopAllCount > 0);
		Assert.Equal(new[] { "DomoParadisso", "Player" }, AkBankManager.Unloaded);
		NoErrors();
	}

	[Fact]
	public void SceneChange_NoSaveToRoomsOrFromTheMenu()
	{
		foreach ((string scene, bool menu) in new[] { ("08Room", false), ("08Room_gala", false), ("03Atlantis", true) })
		{
			Host.Reset();
			LoadDomo(() =>
			{
				// The exit is redirected to each target. With isMenu set, the save is skipped even
				// though Atlantis is a level.
				DomoLevel.Find(DomoLevel.ExitName).GetComponent<SceneTransition>().Scene = scene;
				Object.FindObjectOfType<TheBrokenReality>().isMenu = menu;
			});
			WalkOut();
			Host.Run(3f);
			Assert.Equal(scene, Active);
			Assert.DoesNotContain(Save, DialogueManager.Sequences);
			Assert.False(PlayerPrefs.HasKey("brokensave"));
		}
		NoErrors();
	}

	[Fact]
	public void LevelController_LoadsTheSave_PlacesThePlayer_RestoresTitleKeysAndFlags()
	{
		// domotitle is true only inside the saved data, so the title shown on load proves the
		// controller applied brokensave.
		DialogueLua.SetVariable("domotitle", true);
		PlayerPrefs.SetString("brokensave", PersistentDataManager.GetSaveData());
		DialogueLua.SetVariable("domotitle", false);
		// posdomo 1 places the player at x 3, z 4, and the other prefs feed the keys and HUD texts
		// checked below.
		PlayerPrefs.SetInt("posdomo", 1);
		PlayerPrefs.SetInt("cruisekeys", 3);
		PlayerPrefs.SetInt("count_likes", 7);
		PlayerPrefs.SetInt("money", 250);
		ATM atm = null;
		LoadDomo(() =>
		{
			DomoLevel.ScreenController.TitlerVar = "domotitle";
			atm = new GameObject("ATM").AddComponent<ATM>();
			atm.Likes = 4;
			atm.Count = new GameObject("ATMCount").AddComponent<Text>();
			DomoLevel.ScreenController._ATM.Add(atm);
		});
		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		Assert.Equal("4", atm.Count.text);
		Vector3 at = DomoLevel.Player.transform.position;
		Assert.Equal(new Vector2(3f, 4f), new Vector2(at.x, at.z));
		Assert.Equal("DOMO PARADISSO", DomoLevel.UI.Title.Title.text);
		Assert.Contains("play_sx_ui_subarea", AkSoundEngine.Posted);
		Assert.Equal(3, DomoLevel.Player.CruiseKeys);
		Assert.False(DomoLevel.UI.PauseController.activeSelf);
		Assert.Equal("7", scr.menulikes.text);
		Assert.Equal("250", scr.menumoney.text);
		SavePointManagerAHuevoCarnal spm = Object.FindObjectOfType<SavePointManagerAHuevoCarnal>();
		Assert.True(spm.gameisloaded);
		Assert.False(spm.fromaxis);
		// enteredaxisfrom records the level's id 2 even on a plain load.
		Assert.Equal(2, spm.enteredaxisfrom);
		NoErrors();
	}

	[Fact]
	public void LevelController_WithNoSaveOrRotationPointsStillRecordsTheAxisOrigin()
	{
		LoadDomo(() =>
		{
			// With both lists empty, the axis origin must still be recorded.
			DomoLevel.ScreenController.savepoints.Clear();
			DomoLevel.ScreenController.rotationpoints.Clear();
		});
		Assert.Equal(2, Object.FindObjectOfType<SavePointManagerAHuevoCarnal>().enteredaxisfrom);
		NoErrors();
	}

	static Vector2 Ground { get { Vector3 p = DomoLevel.Player.transform.position; return new Vector2(p.x, p.z); } }

	[Fact]
	public void LevelController_AxisArrivalAndReturnsAfterTheLastSavePoint_CruiseSpecial()
	{
		Register(("02Domo", Tweaked(s =>
		{
			s.isDomo = true;
			// Twelve save points from x -5 to 6. A fresh load lands on index 0 at -5, and a return
			// from the axis lands on the last, index 11 at x 6. With the cruise special flag set,
			// the return lands on index 7 at x 2 and clears the flag.
			s.savepoints = Enumerable.Range(0, 12).Select(i => new Vector3(i - 5f, 1f, 0f)).ToList();
			s.rotationpoints = Enumerable.Repeat(Vector3.zero, 18).ToList();
		})), ("04Axis", Tweaked(s =>
		{
			s.isAxis = true;
			s.levelID = 4;
			s.posvar = "posaxis";
			// Arriving in the axis lands on AxisPositions[0] at x 0, z -2.
			s.AxisPositions = Enumerable.Range(0, 5).Select(i => new Vector3(i, 1f, -2f)).ToList();
			s.rotationpoints = Enumerable.Repeat(Vector3.zero, 18).ToList();
		})));
		Host.LoadScene("02Domo");
		Host.Run(0.5f);
		Assert.Equal(new Vector2(-5f, 0f), Ground);
		Tap(KeyCode.H);
		Host.Run(0.5f);
		SavePointManagerAHuevoCarnal spm = Object.FindObjectOfType<SavePointManagerAHuevoCarnal>();
		Assert.Equal(new Vector2(0f, -2f), Ground);
		Assert.True(spm.fromaxis);
		Assert.Equal(4, spm.enteredaxisfrom);
		Tap(KeyCode.Keypad1);
		Host.Run(0.5f);
		Assert.Equal(new Vector2(6f, 0f), Ground);
		Assert.False(spm.fromaxis);
		Send("SetCruiseSpecial", "SavePointManager");
		Tap(KeyCode.H);
		Host.Run(0.5f);
		Tap(KeyCode.Keypad1);
		Host.Run(0.5f);
		Assert.Equal(new Vector2(2f, 0f), Ground);
		Assert.False(spm.isCruiseSpecial);
		NoErrors();
	}

	[Fact]
	public void LevelController_DebtLikesAndSceneMessages()
	{
		LoadDomo(() => DomoLevel.Player.Hand.gameObject.tag = "holder"); // the package is a Holdable: it looks for the player's holder

		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		// A balance of 999999 does not set millionaire, and one more reaching a million does.
		scr.DebtDX(999999);
		Assert.False(DialogueLua.GetVariable("millionaire").AsBool);
		scr.DebtDX(1);
		Assert.True(DialogueLua.GetVariable("millionaire").AsBool);
		Send("ClearDebt");
		Host.Step();
		Assert.Equal("1", scr.menumoney.text);
		// The four gifts and JustGiveLikes(2) add up to 85 after 10.5 s, and the menu text
		// follows.
		foreach (string give in new[] { "Give50Likes", "Give25Likes", "SGiveLikes", "Give3Likes" })
			Send(give);
		scr.JustGiveLikes(2);
		Host.Run(10.5f);
		Assert.Equal(85, scr._likes);
		Assert.Equal("85", scr.menulikes.text);
		Send("SpawnPackage");
		Assert.True(GameObject.Find("package(Clone)") != null);
		Transform canvas = scr.CanvasGroup.transform;
		float y = canvas.position.y;
		// Off zeros the alpha and lifts the canvas 30000 units; On restores both.
		Send("SetCanvasGroupOff");
		Assert.Equal(0f, scr.CanvasGroup.alpha);
		Assert.Equal(y + 30000f, canvas.position.y, 1);
		Send("SetCanvasGroupOn");
		Assert.Equal(1f, scr.CanvasGroup.alpha);
		Assert.Equal(y, canvas.position.y, 1);
		// QuickFade is near full black at 2.9 s and clear again by 6.4 s.
		Send("QuickFade");
		Host.Run(2.9f);
		Assert.True(FadeAlpha > 0.8f);
		Host.Run(3.5f);
		Assert.True(FadeAlpha < 0.1f);
		Send("WarpToAxis");
		Host.Run(4f);
		Assert.Equal("04Axis", Active);
		NoErrors();
	}

	[Fact]
	public void LevelController_PauseNotWhileTalkingAlertOrCamera_SocializeRewardOnce()
	{
		LoadArmed(() =>
		{
			DomoLevel.UI.Alerts = new List<GameObject> { new GameObject("Alert0") };
			DomoLevel.UI.Books = new List<GameObject> { new GameObject("Book0") };
		});
		GameObject pause = DomoLevel.UI.PauseController;
		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		// Tab does not pause during a conversation.
		Send("OnDispatchStartTalk", "EdgeLord");
		Tap(KeyCode.Tab);
		Assert.False(pause.activeSelf);
		// Five NPC talks and then a finished talk complete the Socialize quest with one alert. A
		// second talk adds no alert, and 4.5 s later the reward reads 20 likes.
		for (int i = 0; i < 5; i++)
			DialogueManager.Instance.PlaySequence("SendMessage(AddToVar, npcstalked, NPCCounter)");
		Send("OnDispatchFinishTalk", "EdgeLord");
		Send("OnDispatchStartTalk", "EdgeLord");
		Send("OnDispatchFinishTalk", "EdgeLord");
		Assert.Single(DialogueManager.Alerts, "SOCIALIZED GOOD");
		Assert.Equal("success", DialogueLua.GetQuestField("Socialize in Paradisso", "State").AsString);
		Host.Run(4.5f);
		Assert.Equal(20, scr._likes);
		// An alert with a button blocks pausing until BtnPressed closes it.
		DialogueManager.Instance.PlaySequence("SendMessage(AlertWithBtn, 00, 2DUI)");
		Tap(KeyCode.Tab);
		Assert.False(pause.activeSelf);
		Send("BtnPressed", "2DUI");
		// Holding the camera up also blocks pausing.
		Tap(KeyCode.Alpha5);
		Assert.True(DomoLevel.Player.isDrawing);
		Tap(KeyCode.Mouse0);
		Host.Run(1f);
		Assert.True(DomoLevel.Player.isHoldingCam());
		Tap(KeyCode.Tab);
		Assert.False(pause.activeSelf);
		NoErrors();
	}

	// Atlantis's controller wired to the Domo level's player and HUD.
	internal static void WireAtlantis(ScreenAtlantis a)
	{
		// Shares the Domo level's player, HUD and DMTGLOBALS, so Atlantis's purchases and likes
		// show in the same objects; its ATM and store lists start empty.
		ScreenDomoParadisso level = DomoLevel.ScreenController;
		a.Player = level.Player;
		a.jallaviaUI = level.jallaviaUI;
		a.CampointCtrl = level.CampointCtrl;
		a.Counter = level.Counter;
		a.Purchases = level.Purchases;
		a._ATM = new List<ATM>();
		a.Stores = new List<Store>();
		a.DMTGLOBALS = level.DMTGLOBALS;
	}

	[Fact]
	public void OtherControllers_AtlantisEndedSceneAsksScene3AndLoadsDomo_BlankKeepsItsId()
	{
		ScreenAtlantis atl = null;
		Register(("03Atlantis", With<ScreenAtlantis>(a => WireAtlantis(atl = a))), ("08Room", With<ScreenBlank>(b => b.NextSceneID = 5)));
		Host.LoadScene("03Atlantis");
		Host.Run(0.5f);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Host.Hold(KeyCode.A, 60);
		// Steps until the scene changes or frame 200 is reached, so an exit that never fires ends
		// the loop instead of hanging.
		while (Active == "03Atlantis" && Time.frameCount < 200)
			Host.Step();
		Assert.Equal(3, atl.NextSceneID);
		Assert.Equal("02Domo", Active);
		Assert.DoesNotContain(Save, DialogueManager.Sequences);
		Host.LoadScene("08Room");
		Host.Run(0.5f);
		// Tab in the room neither leaves it nor changes ScreenBlank's id 5.
		Tap(KeyCode.Tab);
		Assert.Equal(5, Object.FindObjectOfType<ScreenBlank>().NextSceneID);
		Assert.Equal("08Room", Active);
		NoErrors();
	}
}
