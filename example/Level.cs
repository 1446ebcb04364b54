/*
 * Builds the whole Domo scene in code: level geometry, the player rig with six tools, the HUD, the
 * level controller with its save objects, and the interactables in front of the spawn point. Build
 * creates the objects and then assigns each cross-reference by hand, so every component field
 * points at objects made earlier in the same call. The static properties and Find look the pieces
 * up again afterwards by type or by name. The name constants are how outside code locates the
 * interactables once the scene is live.
 */
using System.Collections.Generic;
using System.Reflection;
using Dalralia.DataManager;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

/// <summary>
/// The Domo level as a scene would hold it: the game's own components, wired as the inspector
/// wires them. Build it inside Host.Build (or as a registered scene) so everything wakes once
/// wired. The player starts at the origin facing +z; ahead lies the liker pickup (z 2.5) and a
/// like-mashable (z 5); along that row a save point to the right (x 3), a Like to the left (x -3)
/// and the way out to 03Atlantis further left (x -7).
/// </summary>
public static class DomoLevel
{
	/// <summary>
	/// These names are given to the objects in Build, so Find with one of them returns that object
	/// for as long as it is active.
	/// </summary>
	public const string PickupName = "[Pickup]Liker";
	public const string MashableName = "[Mash]LikeThis";
	public const string LikeName = "[Like]0";
	public const string SavePointName = "[SavePoint]Vending";
	public const string ExitName = "[Exit]03Atlantis";

	/// <summary>
	/// Each read searches the loaded scene again, so it returns null before Build has run or once
	/// the scene is gone.
	/// </summary>
	public static EdgeLord Player { get { return Object.FindObjectOfType<EdgeLord>(); } }

	public static ScreenDomoParadisso ScreenController { get { return Object.FindObjectOfType<ScreenDomoParadisso>(); } }

	public static JallaviaUI UI { get { return Object.FindObjectOfType<JallaviaUI>(); } }

	/// <summary>
	/// GameObject.Find returns only active objects, so objects Build leaves inactive, such as
	/// Marker or the tools, are not found this way.
	/// </summary>
	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static void Build()
	{
		// The world: a floor under Level, and the bookkeeping objects that outlive the scene.
		GameObject level = Make("Level", null);
		// The floor's centre is at y -0.5 and it is 1 tall, so its top face is at y 0; its 30 by
		// 30 size spans x and z from -15 to 15.
		Box(Make("Floor", level.transform, 0f, -0.5f, 4f), new Vector3(30f, 1f, 30f), false);
		GameObject clues = Make("IlluminatiClues", level.transform);
		clues.SetActive(false);
		// Two invisible, disabled cubes that are later handed to the player as _Target and
		// _Bookmark.
		GameObject marker = Hidden(GameObject.CreatePrimitive(PrimitiveType.Cube), "Marker", level.transform);
		GameObject bookmark = Hidden(GameObject.CreatePrimitive(PrimitiveType.Cube), "Bookmark", level.transform);

		// A root object with no parent, holding the data manager and the globals that the screen
		// controller receives as DMTGLOBALS.
		GameObject globalsObj = Make("DMTGLOBALS", null);
		globalsObj.AddComponent<EzDataManager>();
		GlobalsTemp globals = globalsObj.AddComponent<GlobalsTemp>();

		// The player: body, head, main camera, hand with its six tools.
		GameObject body = Make("EdgeLord", null, 0f, 1f, 0f);
		body.tag = "Player";
		body.AddComponent<CharacterController>();
		body.AddComponent<CharacterMotor>();
		body.AddComponent<FPSInputController>();
		body.AddComponent<Selector>();
		body.AddComponent<SlowMotion>();
		EdgeLord player = body.AddComponent<EdgeLord>();
		GameObject head = Make("Head", body.transform, 0f, 0.8f, 0f);
		Animator headAnimator = head.AddComponent<Animator>();
		// Given a RectTransform before it is parented, so that replaces its plain Transform. With
		// worldPositionStays false it sits at the head's origin, 1.8 above the ground at spawn.
		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<RectTransform>();
		cam.transform.SetParent(head.transform, false);
		// This tag is what makes it Camera.main, which CampointController measures campoint range
		// from.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<Animator>().enabled = false;
		cam.AddComponent<FOVLerper>();
		cam.AddComponent<AmplifyOcclusionEffect>();
		cam.AddComponent<CameraFilterPack_FX_Glitch1>().enabled = false;
		Make("HandCam", cam.transform).AddComponent<Camera>();
		GameObject drunk = Make("DrunkEye", cam.transform);
		CameraFilterPack_FX_Drunk drunkFilter = drunk.AddComponent<CameraFilterPack_FX_Drunk>();
		drunk.SetActive(false);
		GameObject truth = Make("EyeOfTruth", cam.transform);
		truth.SetActive(false);
		// Offsets are in camera space: both sit 0.3 to the right and below the view, the hand 0.5
		// ahead and LikesPos 0.8 ahead.
		GameObject likesPos = Make("LikesPos", cam.transform, 0.3f, -0.3f, 0.8f);
		GameObject handObj = Make("Hand", cam.transform, 0.3f, -0.4f, 0.5f);
		EdgeLordHand hand = handObj.AddComponent<EdgeLordHand>();
		handObj.AddComponent<Animator>();

		// The six tools are made in the same order as the dock icons in the loop below and the
		// player's Tools list, so one index refers to the same tool in all three.
		Liker liker = Tool<Liker>("Liker", handObj.transform);
		liker.MaxRange = 6f;
		liker.Hold = new List<GameObject>();
		GameObject likerSprite = Make("LikerSprite", liker.transform);
		likerSprite.AddComponent<Animator>();
		Katana katana = Tool<Katana>("Katana", handObj.transform);
		katana.MaxRange = 4f;
		CreditCard card = Tool<CreditCard>("CreditCard", handObj.transform);
		card.MaxRange = 6f;
		GameObject cardFire = Make("CardFire", card.transform);
		cardFire.SetActive(false);
		Pointer pointer = Tool<Pointer>("Pointer", handObj.transform);
		pointer.MinRange = 3f;
		pointer.MaxRange = 30f;
		RainbowCamera rainbow = Tool<RainbowCamera>("RainbowCamera", handObj.transform);
		GameObject normalCam = Make("NormalCamera", rainbow.transform);
		GameObject glitchCam = Make("GlitchCamera", rainbow.transform);
		glitchCam.SetActive(false);
		GameObject illuCam = Make("IlluminatiCamera", rainbow.transform);
		illuCam.SetActive(false);
		Bookmarker bookmarker = Tool<Bookmarker>("Bookmarker", handObj.transform);
		Animator bookmarkerAnimator = bookmarker.gameObject.AddComponent<Animator>();

		GameObject audioObj = Make("OBRAZOAudio", null);
		audioObj.AddComponent<OBRAZOPlayAudio>().Player = body;

		// The HUD the level controller drives.
		GameObject ui = Make("2DUI", null);
		CanvasGroup canvas = ui.AddComponent<CanvasGroup>();
		JallaviaUI jallavia = ui.AddComponent<JallaviaUI>();
		Image reticle = Make("Reticle", ui.transform).AddComponent<Image>();
		reticle.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
		GameObject prompt = Make("PromptDeleteBookmarker", ui.transform);
		Label("PromptText", prompt.transform, "RIGHT CLICK: DELETE BOOKMARK");
		prompt.SetActive(false);
		GameObject cameraUI = Make("CameraUI", ui.transform);
		cameraUI.SetActive(false);
		GameObject glitchText = Make("GlitchText", ui.transform);
		glitchText.SetActive(false);
		Animator illuAnimator = Make("IlluminatiCounter", ui.transform).AddComponent<Animator>();

		GameObject dockObj = Make("Dock", ui.transform);
		dockObj.AddComponent<Animator>();
		Dock dock = dockObj.AddComponent<Dock>();
		dock._EquipmentButtons = new List<OBRAZOEquipmentButton>();
		GameObject cameraIcon = null, glitchIcon = null, illuIcon = null;
		// One icon and equipment button per tool, added to _EquipmentButtons in tool order.
		foreach (string tool in new[] { "Liker", "Katana", "CreditCard", "Pointer", "RainbowCamera", "Bookmarker" })
		{
			GameObject icon = Make("[Icon]" + tool, dockObj.transform);
			icon.AddComponent<Image>();
			dock._EquipmentButtons.Add(icon.AddComponent<OBRAZOEquipmentButton>());
			// Only the RainbowCamera icon gets three child icons, with only the camera icon
			// active; the equipment checker receives all three.
			if (tool == "RainbowCamera")
			{
				cameraIcon = Make("CameraIcon", icon.transform);
				glitchIcon = Make("GlitchIcon", icon.transform);
				glitchIcon.SetActive(false);
				illuIcon = Make("IlluIcon", icon.transform);
				illuIcon.SetActive(false);
			}
		}

		// HUD anchors in the UI's local units: Likes and PosA share (-400, 300) with PosB 100 to
		// the right, while Debt and PosX share (400, 300) with PosY 100 to the left.
		GameObject likes = Make("Likes", ui.transform, -400f, 300f, 0f);
		GameObject posA = Make("PosA", ui.transform, -400f, 300f, 0f);
		GameObject posB = Make("PosB", ui.transform, -300f, 300f, 0f);
		Text ta = Label("LikesShadow", likes.transform, "0");
		Text tb = Label("LikesCount", likes.transform, "0");
		GameObject debt = Make("Debt", ui.transform, 400f, 300f, 0f);
		GameObject posX = Make("PosX", ui.transform, 400f, 300f, 0f);
		GameObject posY = Make("PosY", ui.transform, 300f, 300f, 0f);
		Text debtTxt = Label("DebtCount", debt.transform, "00");

		GameObject progObj = Make("Progress", ui.transform);
		JallaviaProgress prog = progObj.AddComponent<JallaviaProgress>();
		prog.Slide = Make("Slider", progObj.transform).AddComponent<Slider>();
		// The starting text "0/10" agrees with the first entry, 10, of the Requirements list
		// below.
		prog.Title = Label("Rank", progObj.transform, "Newbie");
		prog.Count = Label("RankCount", progObj.transform, "0/10");
		prog.Badge = Make("Badge", progObj.transform).AddComponent<Image>();
		prog.Badges = new List<Sprite>();
		Text textDebt = Label("Money", progObj.transform, "0");
		List<Image> badges = new List<Image>();
		// Eight hidden badge images, one for each of the eight Requirements and eight Titles given
		// to the HUD further down.
		for (int i = 0; i < 8; i++)
		{
			Image badge = Make("Badge" + i, progObj.transform).AddComponent<Image>();
			badge.gameObject.SetActive(false);
			badges.Add(badge);
		}

		GameObject titleObj = Make("Title", ui.transform);
		Titles title = titleObj.AddComponent<Titles>();
		title.Title = Label("TitleText", titleObj.transform, "");

		// The pause menu with its tabs; the level controller hides it once set up.
		GameObject pause = Make("[UI]PauseController", ui.transform);
		Text menuLikes = Label("MenuLikes", pause.transform, "0");
		Text menuMoney = Label("MenuMoney", pause.transform, "0");
		GameObject tabsObj = Make("TabsOff", pause.transform);
		TabCtrl tabs = tabsObj.AddComponent<TabCtrl>();
		QuestLogWindow questLog = Make("QuestLog", pause.transform).AddComponent<QuestLogWindow>();
		tabs.QuestLog = questLog;
		tabs._Tabs = new List<OBRAZOButton>();
		foreach (string tab in new[] { "Map", "Equipment", "Quests" })
		{
			GameObject tabObj = Make("[Tab]" + tab, tabsObj.transform);
			tabObj.AddComponent<Image>();
			OBRAZOButton button = tabObj.AddComponent<OBRAZOButton>();
			// The Quests tab shows the quest log itself; each other tab gets a new panel made
			// under the pause menu rather than under the tab row.
			button._Content = new List<GameObject> { tab == "Quests" ? questLog.gameObject : Make(tab + "Panel", pause.transform) };
			tabs._Tabs.Add(button);
		}

		jallavia.Alerts = new List<GameObject>();
		jallavia.Books = new List<GameObject>();
		jallavia.PauseController = pause;
		jallavia.CameraUI = cameraUI;
		jallavia.QuestLog = questLog;
		jallavia._Dock = dock;
		jallavia.Prog = prog;
		jallavia.Likes = likes;
		jallavia.Debt = debt;
		jallavia.PosA = posA;
		jallavia.PosB = posB;
		jallavia.PosX = posX;
		jallavia.PosY = posY;
		jallavia.TA = ta;
		jallavia.TB = tb;
		jallavia.DebtTxt = debtTxt;
		jallavia.Title = title;
		jallavia.TabCtrl = tabs;
		jallavia.BadgesLocal = badges;
		jallavia.BadgesProj = new List<Sprite>();
		// Parallel lists: the rank at index i needs Requirements[i] likes, so Influencer sits at
		// index 2 and needs 50.
		jallavia.Requirements = new List<int> { 10, 25, 50, 100, 200, 400, 700, 1000 };
		jallavia.Titles = new List<string> { "Liker", "Follower", "Influencer", "Trendsetter", "Celebrity", "Icon", "Legend", "Broken Reality" };
		jallavia.TextDebt = textDebt;

		// The level controller with the save game and what they reference.
		GameObject scrObj = Make("ScreenController", null);
		// This object is named "ScreenController", and PickpocketVictim finds it by that name to
		// reach the Glory added here, so the name and the Glory component must stay on it.
		ScreenDomoParadisso scr = scrObj.AddComponent<ScreenDomoParadisso>();
		BrokenRealitySaveGame save = scrObj.AddComponent<BrokenRealitySaveGame>();
		OBRAZOEquipmentChecker checker = scrObj.AddComponent<OBRAZOEquipmentChecker>();
		Glory glory = scrObj.AddComponent<Glory>();
		CampointController campoints = Make("CampointController", scrObj.transform).AddComponent<CampointController>();
		// Campoints farther than 40 units from the main camera are left out of the Award.
		campoints.Range = 40f;
		NPCCounter counter = Make("NPCCounter", scrObj.transform).AddComponent<NPCCounter>();
		// NPCCounter is given the variable name "npcstalked" and a count of 5.
		counter.Variable = "npcstalked";
		counter.Count = 5f;
		PurchasableController purchases = Make("Purchasables", scrObj.transform).AddComponent<PurchasableController>();
		BrokenRealitySaveManager saveManager = Make("SaveManager", scrObj.transform).AddComponent<BrokenRealitySaveManager>();
		saveManager._checker = BrokenRealitySaveManager.Level.Domo;
		saveManager.GameVariables = new List<string>();
		saveManager.GameVariablesDomo = new List<string>();
		saveManager.ObjsActive = new List<GameObject>();
		saveManager.ObjsDeActive = new List<GameObject>();
		saveManager.UITexts = new List<Text>();

		// Things to use, in a row in front of the player.
		GameObject pickup = Make(PickupName, level.transform, 0f, 1f, 2.5f);
		Box(pickup, new Vector3(1f, 2f, 1f), true);
		WeaponPickup weapon = pickup.AddComponent<WeaponPickup>();
		// The pickup's Mesh is a MeshRenderer added here with no mesh filter beside it.
		weapon.Mesh = pickup.AddComponent<MeshRenderer>();
		weapon.Type = WeaponPickup.WeaponType.Liker;
		weapon.Variable = "liker";

		GameObject mashables = Make("[Placement]Mashables", level.transform);
		GameObject mashObj = Make(MashableName, mashables.transform, 0f, 1.5f, 5f);
		// The box is 3 tall and centred 1.5 up, so its bottom rests on the floor at y 0.
		Box(mashObj, new Vector3(1.5f, 3f, 0.5f), false);
		LikeMashable mash = mashObj.AddComponent<LikeMashable>();
		mash.Amount = 3;
		mash.YouLike = Make("YouLike", mashObj.transform, 0f, 2f, 0f);
		mash.YouLike.SetActive(false);
		// The key names the entry this placement is stored under; the same placement is listed in
		// save.Collectibles.
		LikesPlacement mashPlacement = Placement(mashables, "placement_mashables_domo");
		mashPlacement.isMashablePlacement = true;

		GameObject likesRoot = Make("[Placement]Likes", level.transform);
		// The Like stands at z 4.25, just short of the mashable and save point row at z 5.
		GameObject likeObj = Make(LikeName, likesRoot.transform, -3f, 1f, 4.25f);
		Box(likeObj, new Vector3(1f, 2f, 1f), true);
		likeObj.AddComponent<Animator>();
		Like like = likeObj.AddComponent<Like>();
		like.Particles = Make("Particles", likeObj.transform);
		LikesPlacement likePlacement = Placement(likesRoot, "placement_likes_domo");
		likePlacement.isLikePlacement = true;

		GameObject vending = Make(SavePointName, level.transform, 3f, 1.5f, 5f);
		// The box's front face lies at z 4.75, just past save point 1 at (3, 1, 4) in the screen
		// controller's list.
		Box(vending, new Vector3(2f, 3f, 0.5f), false);
		OBRAZOPlayAnimOnInteract savePoint = vending.AddComponent<OBRAZOPlayAnimOnInteract>();
		savePoint._Animator = vending.AddComponent<Animator>();
		savePoint.isSave = true;
		savePoint.Liker = true;
		savePoint.WWiseEvent = "";
		savePoint.Variable = "domosaved";
		savePoint.Sequence = "";
		savePoint._StartState = "Idle";
		savePoint._State = "Save";
		savePoint._StartSpeed = 1f;
		savePoint._Speed = 1f;
		savePoint._Time = 4.2f;
		// "posdomo" is the same string as scr.posvar, and posvalue 1 selects savepoints[1] and
		// rotationpoints[1].
		savePoint.posstring = "posdomo";
		savePoint.posvalue = 1;
		// 2 is also scr.levelID and boot.scenenumber, and the index of "02Domo" in Program's scene
		// list.
		savePoint.scenenumbernexttothezero = 2;

		GameObject exit = Make(ExitName, level.transform, -7f, 1.5f, 4f);
		// The trigger is 12 deep along z, centred at z 4, so it covers z -2 to 10 at x -7.
		Box(exit, new Vector3(1f, 3f, 12f), true);
		exit.AddComponent<SceneTransition>().Scene = "03Atlantis";

		// The player's inspector fields.
		typeof(EdgeLord).GetField("m_MouseLook", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(player, new MouseLook());
		player.IlluminatiClues = clues;
		player.CardFire = cardFire;
		player.EyeOfDrunk = drunkFilter;
		player.EquipmentChecker = checker;
		// Same order as the dock icons, which is the order the checker fields are assigned below.
		player.Tools = new List<GameObject> { liker.gameObject, katana.gameObject, card.gameObject, pointer.gameObject, rainbow.gameObject, bookmarker.gameObject };
		player.Speed = 2f;
		player.MaxSlope = 45f;
		player.JumpPress = 1f;
		player.JumpHold = 1f;
		player._Target = marker;
		player._Bookmark = bookmark;
		player.Hand = hand;
		player.LikerSprite = likerSprite;
		player.LikesPos = likesPos;
		player.BookmarkerTool = bookmarkerAnimator;
		player.EyeOfTruth = truth;
		player.Reticle = reticle;
		player.PromptDeleteBookmarker = prompt;
		player.Wishes = new List<int>();
		player.HeadAnimator = headAnimator;

		checker.playerequipment = "playerequipment";
		checker._Liker = liker;
		checker._Katana = katana;
		checker._Card = card;
		checker._Pointer = pointer;
		checker._Camera = rainbow;
		checker._Bookmarker = bookmarker;
		checker._Glitchtext = glitchText;
		checker._GlitchCamera = glitchCam;
		checker._NormalCamera = normalCam;
		checker._IlluminatiCamera = illuCam;
		checker.GlitchIcon = glitchIcon;
		checker.CameraIcon = cameraIcon;
		checker.IlluIcon = illuIcon;

		glory.UI = jallavia;

		scr.IlluAnimator = illuAnimator;
		scr.Player = player;
		scr.jallaviaUI = jallavia;
		scr.CampointCtrl = campoints;
		scr.Counter = counter;
		scr.Purchases = purchases;
		scr._ATM = new List<ATM>();
		scr.Stores = new List<Store>();
		scr.DMTGLOBALS = globals;
		scr.TitlerVar = "";
		scr._NCampoints = new List<NegativeCampointController>();
		scr.CanvasGroup = canvas;
		scr.Geocity = glory;
		scr.menulikes = menuLikes;
		scr.menumoney = menuMoney;
		scr.TitleDef = "DOMO PARADISSO";
		scr.TitleDur = 3f;
		scr.TitleFadeSpeed = 0.5f;
		scr.posvar = "posdomo";
		// Index 0 is the spawn point at (0, 1, 0) and index 1 stands in front of the vending
		// machine; rotationpoints must keep the same count.
		scr.savepoints = new List<Vector3> { new Vector3(0f, 1f, 0f), new Vector3(3f, 1f, 4f) };
		scr.rotationpoints = new List<Vector3> { Vector3.zero, Vector3.zero };
		scr.AxisPositions = new List<Vector3>();
		scr.levelID = 2;
		scr.nextscenename = "";

		save.Likes = likePlacement;
		save.SaveManager = saveManager;
		save.Collectibles = new List<LikesPlacement> { likePlacement, mashPlacement };
		save.Player = player;
		save.Stores = new List<Store>();
		save.database = "brokensave";
		save.illusvar = "illusdomo";
		save.isDomo = true;

		// The controls and the bootstrap last, as the bootstrap's Awake prepares everything above.
		Control control = Make("Control", null).AddComponent<Control>();
		// Control receives the ScreenController GameObject, not the ScreenDomoParadisso component
		// on it.
		control.ScreenController = scrObj;
		control.EdgeLord = player;
		GameObject game = Make("Game", null);
		LevelManager levels = game.AddComponent<LevelManager>();
		TheBrokenReality boot = game.AddComponent<TheBrokenReality>();
		boot._Control = control;
		boot._ScreenController = scrObj;
		boot.LvMgr = levels;
		boot.BANKS = new List<string> { "DomoParadisso", "Player" };
		boot.scenenumber = 2;
		// Set only here, after the LevelManager it points at has been created.
		save.LvMgr = levels;
	}

	/// <summary>
	/// Parenting with worldPositionStays false lets the given coordinates be local to the parent;
	/// with no parent they are world coordinates.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static Text Label(string name, Transform parent, string text)
	{
		Text label = Make(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// The collider is centred on the object's origin, so size spans half of each axis on either
	/// side.
	/// </summary>
	static void Box(GameObject go, Vector3 size, bool trigger)
	{
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
	}

	/// <summary>
	/// Needs the MeshRenderer and BoxCollider that CreatePrimitive adds to a cube; on an object
	/// without them GetComponent returns null and the line throws.
	/// </summary>
	static GameObject Hidden(GameObject go, string name, Transform parent)
	{
		go.name = name;
		go.transform.SetParent(parent, false);
		go.GetComponent<MeshRenderer>().enabled = false;
		go.GetComponent<BoxCollider>().enabled = false;
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// The tool's object is left inactive, so every tool starts put away until something switches
	/// it on.
	/// </summary>
	static T Tool<T>(string name, Transform hand) where T : Component
	{
		GameObject go = Make(name, hand);
		T tool = go.AddComponent<T>();
		go.SetActive(false);
		return tool;
	}

	// Added after its children, so their own Awake has run when it reads them.
	static LikesPlacement Placement(GameObject go, string key)
	{
		// IDs starts empty; the key is stored in list_in_ezdata.
		LikesPlacement placement = go.AddComponent<LikesPlacement>();
		placement.IDs = new List<int>();
		placement.list_in_ezdata = key;
		return placement;
	}
}
