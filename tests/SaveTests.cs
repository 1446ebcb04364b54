/*
 * Plays the Domo level through the test host and checks what the save game writes and what the
 * next load restores. Each test seeds prefs with EzPrefs or PlayerPrefs and builds the level, with
 * an optional tweak run right after DomoLevel.Build. It then lets the level settle and asserts on
 * scene objects or on the prefs keys and EzPrefs integer lists. Saving is triggered the way
 * dialogue does it, by a SendMessage sequence to the object named ScreenController. A later run is
 * Host.Reset on the same prefs file followed by another Play, so only what reached that file
 * carries over. Tests that need their own file take a fresh temporary path and delete it at their
 * end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dalralia.DataManager;
using Dalralia.DataManager.Prefs;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Saving and loading: the Domo level (example/Level.cs) is played, saved, and started
/// again on the same prefs file as the next run would.
/// </summary>
public class SaveTests : GameTest
{
	/// <summary>
	/// Looked up on each access rather than cached, so after a Reset or a new Play it finds the
	/// BrokenRealitySaveGame of the level now loaded.
	/// </summary>
	static BrokenRealitySaveGame Save { get { return UnityEngine.Object.FindObjectOfType<BrokenRealitySaveGame>(); } }

	/// <summary>
	/// The GUID in "N" form gives a distinct temp file on each call, so runs that pass it to
	/// Host.Reset share no saved state with other tests.
	/// </summary>
	static string NewPrefs() { return Path.Combine(Path.GetTempPath(), "savetests-" + Guid.NewGuid().ToString("N") + ".json"); }

	// Registers the Domo level (changed as its inspector would be by tweak) and plays it until its save is loaded.
	static void Play(Action tweak = null, string scene = "02Domo")
	{
		// tweak runs inside the same build, after DomoLevel.Build, so it can reach objects such as
		// Save that exist only once the level is built.
		Host.RegisterScene(scene, () => { DomoLevel.Build(); tweak?.Invoke(); });
		Host.LoadScene(scene);
		// A second of simulated time lets the level's start-up load the save, so callers can
		// assert on restored values as soon as Play returns.
		Host.Run(1f);
	}

	// A new run on the same prefs file.
	static void NextRun(string prefs, Action tweak = null)
	{
		// Reusing the path keeps that file as the prefs store, so the following Play reads what
		// the previous run saved.
		Host.Reset(prefs);
		Play(tweak);
	}

	/// <summary>
	/// The same sequence string that WarpToAxis plays in the scene flow tests; it calls
	/// SaveBrokenReality on the ScreenController object.
	/// </summary>
	static void SaveSequence() { DialogueManager.Instance.PlaySequence("SendMessage(SaveBrokenReality, ,ScreenController)"); }

	/// <summary>
	/// An empty list is passed as the default, and each assertion compares the loaded list element
	/// by element.
	/// </summary>
	static List<int> Saved(string key) { return EzPrefs.Load(new List<int>(), key); }

	/// <summary>
	/// Holds and steps the same number of frames, so the key is released just as the walk ends.
	/// </summary>
	static void Walk(KeyCode key, int frames) { Host.Hold(key, frames); Host.Step(frames); }

	static GameObject Obj(string name, bool active = true, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		// With worldPositionStays false the object keeps a zero local transform under its parent;
		// a null parent leaves it at the scene root.
		go.transform.SetParent(parent, false);
		// Objects created inactive stay reachable through the references the tests keep, though
		// GameObject.Find skips inactive objects.
		go.SetActive(active);
		return go;
	}

	// An axis level: fifteen wall triangles and the Innernet barrier on the save game.
	static void Axis()
	{
		// An axis level needs isDomo cleared as well; the marking test shows a save with isDomo
		// false does not write illusdomo.
		Save.isAxis = true;
		Save.illusvar = "illusaxis";
		Save.isDomo = false;
		// All fifteen walls start inactive, so after a load the count of active walls is exactly
		// what the load lit.
		Save.IlluminatisOnWall = Enumerable.Range(0, 15).Select(i => Obj("Wall" + i, false)).ToList();
		// The barrier starts active; each load test asserts whether it was switched off.
		Save.InnernetBarrier = Obj("InnernetBarrier");
	}

	/// <summary>
	/// Each saved value is set to a distinct number so every prefs key can be matched to its
	/// source. With levelillus 3 the level is marked, the mashable placement list holds the single
	/// value 3, and illuminatis is stored as 0.
	/// </summary>
	[Fact]
	public void SaveSequenceStoresTheProgress()
	{
		Play(() => Save.library = Obj("BlackLibrary").AddComponent<BlackLibrary>());
		Save.library.Level = 4;
		DomoLevel.ScreenController._likes = 7;
		DomoLevel.ScreenController.AccountMoney = -300;
		DomoLevel.Player.CruiseKeys = 2;
		DomoLevel.Player._rainbow_cam.isilluminatilens = true;
		DomoLevel.Player.EquipmentChecker.Equipment[4] = 1;
		DialogueLua.SetVariable("levelillus", 3);
		DialogueLua.SetVariable("domosaved", true);
		SaveSequence();
		Host.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("illusdomo"));
		Assert.Equal(7, PlayerPrefs.GetInt("count_likes"));
		Assert.Equal(-300, PlayerPrefs.GetInt("money"));
		// The default of -1 tells a stored 0 apart from a missing key: the key must exist and hold
		// 0.
		Assert.Equal(0, PlayerPrefs.GetInt("illuminatis", -1));
		Assert.Equal(2, PlayerPrefs.GetInt("cruisekeys"));
		Assert.Equal(4, PlayerPrefs.GetInt("blacklibrarylevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("illuminatilens"));
		// Slot 4, set through Equipment[4], is saved within the full nine-slot list.
		Assert.Equal(new[] { 0, 0, 0, 0, 1, 0, 0, 0, 0 }, Saved("playerequipment"));
		Assert.Equal(new[] { 3 }, Saved("placement_mashables_domo"));
		Assert.Equal(new[] { 0 }, Saved("placement_likes_domo"));
		// domosaved is cleared and then restored from brokensave. Its return to true shows that
		// the Dialogue System's save data went into that key at save time.
		DialogueLua.SetVariable("domosaved", false);
		PersistentDataManager.ApplySaveData(PlayerPrefs.GetString("brokensave"));
		Assert.True(DialogueLua.GetVariable("domosaved").AsBool);
		NoErrors();
	}

	// Below three triangles only Domo's glitch marks the level: two found and all three [PREFAB]Illuminati gone.
	[Fact]
	public void SaveMarksTheLevelOnlyForThreeTrianglesOrDomosGlitch()
	{
		Play(() => { for (int i = 0; i < 3; i++) Obj("[PREFAB]Illuminati" + i); });
		// levelillus 2 is under the three-triangle threshold, so only Domo's glitch can mark the
		// level here.
		DialogueLua.SetVariable("levelillus", 2);
		GameObject.Find("[PREFAB]Illuminati0").SetActive(false);
		GameObject.Find("[PREFAB]Illuminati2").SetActive(false);
		SaveSequence();
		// Two of the three prefabs gone is not enough, and the key is still absent.
		Assert.False(PlayerPrefs.HasKey("illusdomo"));
		GameObject.Find("[PREFAB]Illuminati1").SetActive(false);
		// All three are gone but isDomo is false, so the glitch case needs both conditions and
		// still no key is written.
		Save.isDomo = false;
		SaveSequence();
		Assert.False(PlayerPrefs.HasKey("illusdomo"));
		Save.isDomo = true;
		SaveSequence();
		// With both conditions met, the level is marked and illuminatis holds 1 for the glitch's
		// triangle.
		Assert.Equal(1, PlayerPrefs.GetInt("illusdomo"));
		Assert.Equal(1, PlayerPrefs.GetInt("illuminatis"));
		SaveSequence(); // the glitch's triangle counts once
		Assert.Equal(1, PlayerPrefs.GetInt("illuminatis"));
		NoErrors();
	}

	// Walls light one per saved triangle up to 15; the barrier opens at 16 or with all five level flags, not with Domo's alone.
	[Fact]
	public void LoadLightsTheAxisWallAndOpensTheBarrier()
	{
		// With 3 triangles and only Domo's flag, three walls light and the barrier stays, because
		// one flag of five is not enough.
		EzPrefs.Save(3, "illuminatis");
		EzPrefs.Save(true, "illusdomo");
		Play(Axis);
		Assert.Equal(3, Save.IlluminatisOnWall.Count(w => w.activeSelf));
		// Index 2 is the third wall, so walls light from index 0 upward.
		Assert.True(Save.IlluminatisOnWall[2].activeSelf);
		Assert.True(Save.InnernetBarrier.activeSelf);

		// The last case expects no lit walls, which holds only because this reset drops the prefs
		// seeded for the case before.
		Host.Reset();
		// 16 is more than the fifteen walls: the lit count stops at 15, and the sixteenth triangle
		// opens the barrier.
		EzPrefs.Save(16, "illuminatis");
		Play(Axis);
		Assert.Equal(15, Save.IlluminatisOnWall.Count(w => w.activeSelf));
		Assert.False(Save.InnernetBarrier.activeSelf);

		Host.Reset();
		// With all five level flags and no illuminatis key, no wall lights, yet the barrier opens.
		foreach (string level in new[] { "illusdomo", "illusaquanet", "illuscruise", "illusgeocity", "illusaxis" })
			EzPrefs.Save(true, level);
		Play(Axis);
		Assert.Equal(0, Save.IlluminatisOnWall.Count(w => w.activeSelf));
		Assert.False(Save.InnernetBarrier.activeSelf);
		NoErrors();
	}

	// GeoDrogas turns a balance at or above -12500 into that debt and leaves a bigger debt; without it money loads as saved.
	// The black library gets its level; the stores drop, 3 s after the load, the purchasables carried more than 50 units away.
	[Fact]
	public void LoadRestoresMoneyLibraryAndStores()
	{
		// 300 is at or above -12500 and loads as -12500; -20000 is below it and loads unchanged.
		foreach (int money in new[] { 300, -20000 })
		{
			Host.Reset();
			EzPrefs.Save(money, "money");
			Play(() => Save.GeoDrogas = true);
			Assert.Equal(money >= -12500 ? -12500 : money, DomoLevel.ScreenController.AccountMoney);
		}
		Host.Reset();
		EzPrefs.Save(300, "money");
		EzPrefs.Save(2, "blacklibrarylevel");
		Store store = null;
		Play(() =>
		{
			store = Obj("Store").AddComponent<Store>();
			store.Objective = Obj("Objective").AddComponent<ObjectiveStore>();
			// The counter stays at the origin, so the items lie 10, 60 and 70 units from it, and
			// only Near is within 50.
			store.ReferenceDis = Obj("Counter");
			store.Items = new List<GameObject> { Obj("Near"), Obj("Far"), Obj("Farther") };
			store.Items[0].transform.position = new Vector3(0f, 0f, 10f);
			store.Items[1].transform.position = new Vector3(0f, 0f, 60f);
			store.Items[2].transform.position = new Vector3(0f, 70f, 0f);
			Save.Stores.Add(store);
			Save.library = Obj("BlackLibrary").AddComponent<BlackLibrary>();
		});
		// Right after the load all three items are still listed; the drop comes only once 3 s have
		// passed.
		Assert.Equal(300, DomoLevel.ScreenController.AccountMoney);
		Assert.Equal(2, Save.library.Level);
		Assert.Equal(3, store.Items.Count);
		Host.Run(3f);
		Assert.Equal(new[] { "Near" }, store.Items.Select(i => i.name));
		NoErrors();
	}

	// On Domo a saved true variable switches its objects and the UI texts show saved counters; other levels are left alone.
	[Fact]
	public void SaveManagerAppliesDomoVariables()
	{
		GameObject on = null, off = null;
		List<Text> texts = null;
		// Rebuilt in each run, so the captured on, off and texts always point at the objects of
		// the run being checked.
		Action wire = () =>
		{
			BrokenRealitySaveManager manager = Save.SaveManager;
			on = Obj("GateOpen", false);
			off = Obj("GateShut");
			texts = new List<Text> { Obj("Vandalisms").AddComponent<Text>(), Obj("Keys").AddComponent<Text>() };
			texts.ForEach(t => t.text = "-");
			// The lists are parallel by index: variable i switches ObjsActive[i] on and
			// ObjsDeActive[i] off. Entry 0 names a variable that is never set and pairs it with
			// nulls.
			manager.GameVariablesDomo = new List<string> { "nothing", "gate" };
			manager.ObjsActive = new List<GameObject> { null, on };
			manager.ObjsDeActive = new List<GameObject> { null, off };
			// GameVariables[i] is shown in UITexts[i], and the "-" placeholder shows where no
			// value was written.
			manager.GameVariables = new List<string> { "vandalisms", "cruisekeys" };
			manager.UITexts = texts;
		};
		string prefs = NewPrefs();
		Host.Reset(prefs);
		Play(wire);
		// In the first run nothing is saved yet, so GateOpen stays off and vandalisms reads 0.
		Assert.False(on.activeSelf);
		Assert.Equal("0", texts[0].text);
		// Both the Lua variable and the prefs counter are set before the save, so the next run has
		// both to restore.
		DialogueLua.SetVariable("gate", true);
		EzPrefs.Save(4, "vandalisms");
		SaveSequence();

		NextRun(prefs, wire);
		Assert.True(on.activeSelf);
		Assert.False(off.activeSelf);
		Assert.Equal(new[] { "4", "0" }, texts.Select(t => t.text));

		// With _checker set to Axis after wiring, the same save is not applied: the gates keep
		// their built states and the text keeps "-".
		NextRun(prefs, () => { wire(); Save.SaveManager._checker = BrokenRealitySaveManager.Level.Axis; });
		Assert.False(on.activeSelf);
		Assert.True(off.activeSelf);
		Assert.Equal("-", texts[0].text);
		NoErrors();
		File.Delete(prefs);
	}

	// A short saved list is padded to nine; owned slots are acquired with their dock icons; slots 6-8 and the flags switch cameras, icons and the card.
	[Fact]
	public void EquipmentLoadAppliesSlotsAndFlags()
	{
		// The two-slot list is padded with zeros to nine. Slot 1 acquires the Katana and creates
		// its dock icon; slot 0, unset, leaves the Liker out.
		EzPrefs.Save(new List<int> { 0, 1 }, "playerequipment");
		// eyeoftruth switches to the glitch camera with its text and the camera icon, and
		// illuminatilens sets the lens on the camera.
		EzPrefs.Save(true, "eyeoftruth");
		EzPrefs.Save(true, "illuminatilens");
		Play();
		OBRAZOEquipmentChecker checker = DomoLevel.Player.EquipmentChecker;
		Assert.Equal(new[] { 0, 1, 0, 0, 0, 0, 0, 0, 0 }, checker.Equipment);
		Assert.True(checker._Katana._Acquired);
		Assert.False(checker._Liker._Acquired);
		Assert.True(GameObject.Find("[Icon]Katana") != null);
		Assert.True(GameObject.Find("[Icon]Liker") == null);
		Assert.True(checker._GlitchCamera.activeSelf && checker._Glitchtext.activeSelf && checker.CameraIcon.activeSelf);
		Assert.False(checker._NormalCamera.activeSelf || checker.GlitchIcon.activeSelf);
		Assert.True(checker._Camera.isilluminatilens);
		Assert.False(checker._Card.isSlow);

		Host.Reset();
		// Slots 4, 6 and 7 plus cardupgrade: the camera is acquired with its eye, the card is
		// slowed, the glitch camera and icon are on, and the mega card is enabled.
		EzPrefs.Save(new List<int> { 0, 0, 0, 0, 1, 0, 1, 1, 0 }, "playerequipment");
		EzPrefs.Save(true, "cardupgrade");
		Play();
		checker = DomoLevel.Player.EquipmentChecker;
		Assert.True(checker._Camera._Acquired && checker._Camera.isEye && checker._Card.isSlow);
		Assert.True(checker.GlitchIcon.activeSelf && checker._GlitchCamera.activeSelf);
		Assert.False(checker.CameraIcon.activeSelf);
		Assert.True(DomoLevel.ScreenController.isMegaCard);

		Host.Reset();
		// Slots 6 and 8 without cardupgrade: the Illuminati camera, icon and lens win over the
		// glitch camera, and the mega card stays off.
		EzPrefs.Save(new List<int> { 0, 0, 0, 0, 0, 0, 1, 0, 1 }, "playerequipment");
		Play();
		checker = DomoLevel.Player.EquipmentChecker;
		Assert.True(checker._IlluminatiCamera.activeSelf && checker.IlluIcon.activeSelf && checker._Camera.isilluminatilens);
		Assert.False(checker._GlitchCamera.activeSelf || checker.GlitchIcon.activeSelf);
		Assert.False(DomoLevel.ScreenController.isMegaCard);
		NoErrors();
	}

	// Defaults come from the children and are saved at once; a like, two mashes, a swipe and a photo later, the next run restores them.
	[Fact]
	public void CollectiblesRestoreFromTheSavedList()
	{
		LikesPlacement placement = null;
		Like like = null, quick = null;
		LikeMashable spent = null, shown = null;
		ATM atm = null;
		Campoint point = null;
		// Host.Build wraps the creation, and wire is called after Play in each run so the
		// placements are created anew in the loaded level.
		Action wire = () => Host.Build(() =>
		{
			GameObject root = Obj("[Placement]Test");
			like = Obj("Like", true, root.transform).AddComponent<Like>();
			like.gameObject.AddComponent<BoxCollider>();
			like.gameObject.AddComponent<Animator>();
			like.Particles = Obj("Particles", true, like.transform);
			spent = Obj("Spent", true, root.transform).AddComponent<LikeMashable>();
			spent.Amount = 2;
			spent.DestroyOnDeplete = true;
			shown = Obj("Shown", true, root.transform).AddComponent<LikeMashable>();
			shown.YouLike = Obj("YouLike", false, shown.transform);
			atm = Obj("ATM", true, root.transform).AddComponent<ATM>();
			atm.Likes = 3;
			atm.Count = Obj("Count", true, atm.transform).AddComponent<Text>();
			point = Obj("Campoint", true, root.transform).AddComponent<Campoint>();
			placement = root.AddComponent<LikesPlacement>();
			placement.IDs = new List<int>();
			placement.list_in_ezdata = "placement_likes_axis";
			GameObject other = Obj("[Placement]Quick");
			quick = Obj("Like", true, other.transform).AddComponent<Like>();
			quick.gameObject.AddComponent<BoxCollider>();
			quick.gameObject.AddComponent<Animator>();
			quick.Particles = Obj("Particles", true, quick.transform);
			// The second root saves through a MashablePlacement under its own list key, apart from
			// the first root's list.
			MashablePlacement mashable = other.AddComponent<MashablePlacement>();
			mashable.IDs = new List<int>();
			mashable.list_in_ezdata = "placement_likes_innernet";
		});
		string prefs = NewPrefs();
		Host.Reset(prefs);
		Play();
		wire();
		// The defaults follow the child order Like, Spent, Shown, ATM, Campoint: 0 for the like,
		// the mashables' amounts 2 and 1, the ATM's 3 likes, and 0 for the point.
		Assert.Equal(new[] { 0, 2, 1, 3, 0 }, Saved("placement_likes_axis"));
		Assert.Equal("3", atm.Count.text);
		// After one pickup, two mashes of Spent, one of Shown, one punch and one capture, the
		// explicit save gives [1,0,0,2,1]: taken items flip to 1 and counts drop.
		like.PickedUp();
		spent.Liked();
		spent.Liked();
		shown.Liked();
		atm.PunchIt();
		point.OnCaptured();
		placement.OBRAZOSave();
		// quick is picked up with no explicit save on its placement, yet it is gone in the next
		// run.
		quick.PickedUp();
		Assert.Equal(new[] { 1, 0, 0, 2, 1 }, Saved("placement_likes_axis"));

		NextRun(prefs);
		wire();
		// Spent had DestroyOnDeplete and is gone, Shown stays with its YouLike mark at Amount 0,
		// and the ATM resumes at 2 likes.
		Assert.False(like.gameObject.activeSelf);
		Assert.False(spent.gameObject.activeSelf);
		Assert.True(shown.gameObject.activeSelf && shown.YouLike.activeSelf);
		Assert.Equal(0, shown.Amount);
		Assert.Equal(2, atm.Likes);
		Assert.Equal("2", atm.Count.text);
		Assert.False(point.gameObject.activeSelf);
		Assert.True(point.Taken);
		Assert.False(quick.gameObject.activeSelf);
		NoErrors();
		File.Delete(prefs);
	}

	// GlobalsTemp loads the counters, clears the data manager when asked, saves and outlives the scene; the data manager stays
	// one and writes the prefs on pause and focus loss.
	[Fact]
	public void GlobalsOutliveTheSceneAndTheDataManagerSavesOnLeaving()
	{
		string prefs = NewPrefs();
		Host.Reset(prefs);
		EzPrefs.Save(5, "count_likes");
		EzPrefs.Save(2, "illuminatis");
		EzPrefs.Save(40, "money");
		Play(() =>
		{
			// cleardb set during the build makes the data manager's fields reset, so the 9 and
			// "old" written here read back as 0 and empty.
			UnityEngine.Object.FindObjectOfType<GlobalsTemp>().cleardb = true;
			EzDataManager data = UnityEngine.Object.FindObjectOfType<EzDataManager>();
			data.count_likes = 9;
			data.brokensave = "old";
		});
		GlobalsTemp globals = UnityEngine.Object.FindObjectOfType<GlobalsTemp>();
		EzDataManager first = globals.GetComponent<EzDataManager>();
		// The counters are loaded from the seeded prefs 5, 2 and 40.
		Assert.Equal(new[] { 5, 2, 40 }, new[] { globals.Likes, globals.Illuminatis, globals.Money });
		Assert.Equal(0, first.count_likes);
		Assert.Equal("", first.brokensave);
		globals.Likes = 6;
		// SaveLocals on DMTGLOBALS writes the changed Likes straight back to count_likes.
		DialogueManager.Instance.PlaySequence("SendMessage(SaveLocals, ,DMTGLOBALS)");
		Assert.Equal(6, PlayerPrefs.GetInt("count_likes"));

		// The Atlantis build brings its own EzDataManager. The duplicate is reported in the log,
		// and the first manager, on the GlobalsTemp that outlived the scene, stays the instance.
		Play(null, "03Atlantis");
		Assert.True(globals != null);
		Assert.Contains(Host.Log, l => l.Contains("There cannot be two EzDataManagers"));
		Assert.Same(first, EzDataManager.Instance);

		// The file is deleted before each event so that its reappearance shows a write. Gaining
		// focus and unpausing write nothing; pausing and losing focus do.
		File.Delete(prefs);
		Host.Focus(true);
		Host.Pause(false);
		Assert.False(File.Exists(prefs));
		Host.Pause(true);
		Assert.True(File.Exists(prefs));
		File.Delete(prefs);
		Host.Focus(false);
		Assert.True(File.Exists(prefs));
		NoErrors();
		File.Delete(prefs);
	}

	// A return from an axis to a level that is not Domo lands on its save point 0.
	[Fact]
	public void ReturnFromAnAxisLandsOnSavePoint0()
	{
		// Eighteen points whose x equals their index, so the landing position shows which index
		// was used.
		List<Vector3> points = Enumerable.Range(0, 18).Select(i => new Vector3(i, 1f, -3f)).ToList();
		Action level = () =>
		{
			ScreenDomoParadisso scr = UnityEngine.Object.FindObjectOfType<ScreenDomoParadisso>();
			scr.savepoints = points;
			scr.rotationpoints = points;
			scr.AxisPositions = points;
			// levelID 5 with posvar poscruise makes 05Cruise a level other than Domo.
			scr.levelID = 5;
			scr.posvar = "poscruise";
		};
		// The axis scene gets the same wiring plus isAxis, so loading 05Cruise after it counts as
		// a return from an axis.
		Host.RegisterScene("04Axis", () => { DomoLevel.Build(); level(); DomoLevel.ScreenController.isAxis = true; });
		Play(level, "05Cruise");
		Host.LoadScene("04Axis");
		Host.Run(1f);
		Host.LoadScene("05Cruise");
		Host.Run(1f);
		Assert.Equal(points[0], DomoLevel.Player.transform.localPosition);
		NoErrors();
	}

	// The end screens read the saved counters; the debriefing frees the cursor, fades in and returns to scene 0 three seconds after the last call.
	[Fact]
	public void EndScreensShowTheSavedScoreAndReturnToTheMenu()
	{
		EzPrefs.Save(12, "count_likes");
		EzPrefs.Save(3, "illuminatis");
		DisplayerHS scores = null;
		Text debriefed = null;
		// No build is needed; the splash only has to exist as the scene the debriefing returns to.
		Host.RegisterScene("00Splash", null);
		Host.RegisterScene("09Credits", () =>
		{
			scores = Obj("Scores").AddComponent<DisplayerHS>();
			scores.Likes = Obj("Likes").AddComponent<Text>();
			scores.Illuminatis = Obj("Triangles").AddComponent<Text>();
			debriefed = Obj("Score").AddComponent<Text>();
			Obj("Debriefing").AddComponent<Debriefing>()._LikeCountText = debriefed;
		});
		// The cursor is locked and hidden first so that the end screen freeing it can be seen.
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		Host.LoadScene("09Credits");
		Host.Run(1f);
		Assert.Equal("You got 12  likes in your playthrough", scores.Likes.text);
		Assert.Equal("3 secret triangle found", scores.Illuminatis.text);
		Assert.Equal("YOU SCORED 12 LIKES IN YOUR PLAYTHROUGH", debriefed.text);
		Assert.True(Cursor.visible && Cursor.lockState == CursorLockMode.None);
		// Host records the fade as a texture label; the prefix accepts any alpha that begins with
		// 0.7.
		Assert.Contains(Host.GuiLabels, l => l.StartsWith("[texture Black, alpha 0.7"));
		Debriefing debriefing = UnityEngine.Object.FindObjectOfType<Debriefing>();
		// The second call restarts the three-second wait. At 2.9 s after it the credits are still
		// shown; by 3.1 s the splash is loaded. The single load message shows the first call did
		// not load as well.
		debriefing.ReturnToMenu();
		Host.Run(2f);
		debriefing.ReturnToMenu();
		Host.Run(2.9f);
		Assert.Equal("09Credits", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Host.Run(0.2f);
		Assert.Equal("00Splash", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		Assert.Single(Host.Log, l => l == "Scene loaded: 00Splash");
		NoErrors();
	}

	// Walking into the sixteenth triangle opens the barrier and counts it in the level; the counter skips scenes without its
	// text; the demo failsafe shows its triangle again while illu0 is not saved.
	[Fact]
	public void TriangleCountersFollowTheTrianglesFound()
	{
		// With 15 saved, all fifteen walls are lit and the barrier is still up; the sixteenth,
		// found here, opens it.
		EzPrefs.Save(15, "illuminatis");
		GameObject failsafed = null;
		Play(() =>
		{
			Axis();
			GameObject triangle = Obj("Triangle");
			// The trigger box sits one unit ahead at eye level, and twenty frames of W walk the
			// player into it.
			triangle.transform.localPosition = new Vector3(0f, 1f, 1f);
			BoxCollider box = triangle.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(2f, 2f, 0.4f);
			triangle.AddComponent<IlluminatiTriangle>();
			Obj("illu_counter_text").AddComponent<Text>();
			Obj("Counter").AddComponent<IlluminatiCounterLevel>();
			failsafed = Obj("Illuminati0", false);
			Obj("Failsafe").AddComponent<IlluminatiFailsafeDemoBug>().illuminati = failsafed;
		});
		Assert.Equal(15, Save.IlluminatisOnWall.Count(w => w.activeSelf));
		Assert.True(Save.InnernetBarrier.activeSelf);
		// The level counter starts at 0 despite the 15 saved, so it counts only triangles found in
		// this level.
		Assert.Equal("0", GameObject.Find("illu_counter_text").GetComponent<Text>().text);
		Walk(KeyCode.W, 20);
		Assert.Contains("Alert: TRIANGLE FOUND", Host.Log);
		Assert.False(Save.InnernetBarrier.activeSelf);
		Assert.Equal("1", GameObject.Find("illu_counter_text").GetComponent<Text>().text);
		Assert.True(GameObject.Find("Triangle") == null);
		// After the text is destroyed, two more frames run the counter in a scene without it, and
		// NoErrors then asserts that nothing was logged as an error.
		UnityEngine.Object.Destroy(GameObject.Find("illu_counter_text"));
		Host.Step(2);

		// illu0 is not saved, so the failsafe switched the inactive Illuminati0 back on.
		Assert.True(failsafed.activeSelf);
		// Once illu0 is saved, the failsafe leaves the triangle off.
		EzPrefs.Save(true, "illu0");
		failsafed.SetActive(false);
		Host.Step();
		Assert.False(failsafed.activeSelf);
		NoErrors();
	}
}
