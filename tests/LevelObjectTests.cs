/*
 * Exercises level components inside the Domo level or in a bare scene, and checks their effects
 * through object activation, cameras, render settings, posted sound events, dialogue variables and
 * alerts. Each test builds its scene inside a Host.Build callback, either through Level or
 * directly. It then drives the scene with simulated keys and clicks, Dip moves of trigger zones,
 * Host.Run and Host.Step time advances, direct component calls or dialogue sequences sent with
 * Say. Every test ends with NoErrors. PlayerPrefs, RenderSettings, AkSoundEngine.Posted and the
 * DialogueManager lists carry results from the code under test back to the asserts.
 */
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Level objects, hazards and effects, in the Domo level or on their own.</summary>
public class LevelObjectTests : GameTest
{
	/// <summary>
	/// Front and Behind are both at eye height ahead of the player, with Behind farther away. The
	/// tests rely on a click reaching the Front object first, and the Behind one only once the
	/// Front object is gone. Aside at z -9 keeps trigger zones away from the player until Dip
	/// brings them in.
	/// </summary>
	static readonly Vector3 Front = V(0, 1.8f, 1.5f), Behind = V(0, 1.8f, 1.9f), Aside = V(0, 1, -9);

	// The Domo level with the tools saved as owned (0/1 a slot) and the test's own objects, settled.
	static EdgeLord Level(string equipment, System.Action extra = null)
	{
		// This is set before Host.Build, so the value is already stored while the level builds.
		// The laser generator test passes "1,1" and then presses Q; every other Level call passes
		// "1".
		PlayerPrefs.SetString("playerequipment", equipment);
		// The extra callback runs after DomoLevel.Build in the same build step, so test objects
		// can point at DomoLevel.Player.
		Host.Build(() => { DomoLevel.Build(); extra?.Invoke(); });
		// Half a second of settling comes before any test step, so start-up behaviour has already
		// run when the test resumes.
		Host.Run(0.5f);
		return DomoLevel.Player;
	}

	static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	static GameObject At(GameObject go, Vector3 at)
	{
		go.transform.position = at;
		return go;
	}

	/// <summary>
	/// SetParent with false keeps the local transform, so a later At still places the child by
	/// world position. Activation is set last, after parenting.
	/// </summary>
	static GameObject Obj(string name, bool active = true, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent.transform, false);
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// The collider is a unit box scaled by size. For example, a size of 19 centred at y -9.5 gives
	/// a floor whose top is at y 0.
	/// </summary>
	static GameObject Box(string name, Vector3 at, bool trigger = false, float size = 1f)
	{
		GameObject go = At(Obj(name), at);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = Vector3.one * size;
		box.isTrigger = trigger;
		return go;
	}

	// The player uses the drawn tool (the first click draws it).
	static void Click(float wait = 0.3f) { Key(KeyCode.Mouse0, wait); }

	/// <summary>
	/// After the key is held, the host runs for wait seconds so the effect can land. Callers pass
	/// 0.1 where the next assert is time-sensitive.
	/// </summary>
	static void Key(KeyCode key, float wait = 0.3f)
	{
		Host.Hold(key, 1);
		Host.Run(wait);
	}

	// Moves a zone onto the player (or away) for a few physics steps.
	static void Dip(GameObject zone, bool inside)
	{
		// V(0, 1, 0) is where the tests expect the player to stand; x 20 is well clear of it.
		// Water zones are also built at x 20, so "away" matches where they start.
		At(zone, inside ? V(0, 1, 0) : V(20, 1, 0));
		// A tenth of a second gives physics time to report the enter or exit.
		Host.Run(0.1f);
	}

	/// <summary>
	/// GameObject.Find only returns active objects, so this is false for objects that are inactive
	/// or destroyed.
	/// </summary>
	static bool Shown(string name) { return GameObject.Find(name) != null; }

	/// <summary>
	/// Counts live transforms with an exact name, for example spawned copies named "Dust(Clone)".
	/// </summary>
	static int Count(string name) { return Object.FindObjectsOfType<Transform>().Count(t => t.name == name); }

	/// <summary>
	/// The player counts as locked only when the cutscene flag is set and movement and look are
	/// both off.
	/// </summary>
	static bool Locked(EdgeLord p) { return p.isCutscene && !p.ActiveMovement && !p.ActiveLook; }

	/// <summary>
	/// The transform must be within 0.1 degrees of the main camera's rotation, which is how
	/// billboard-style facing is checked.
	/// </summary>
	static bool FacesCamera(Transform t) { return Quaternion.Angle(t.rotation, Camera.main.transform.rotation) < 0.1f; }

	static bool On(GameObject go) { return go.GetComponent<BoxCollider>().enabled; }

	/// <summary>
	/// Every listed event must appear somewhere in Posted; order and extra events are ignored.
	/// </summary>
	static void Posted(params string[] events) { Assert.True(events.All(AkSoundEngine.Posted.Contains)); }

	static void Say(string sequence) { DialogueManager.Instance.PlaySequence(sequence); }

	/// <summary>
	/// Cameras start disabled, so any enabled camera shows that a cut turned it on.
	/// </summary>
	static Camera Cam(string name)
	{
		Camera c = Obj(name).AddComponent<Camera>();
		c.enabled = false;
		return c;
	}

	/// <summary>
	/// The first click draws the tool and the second uses it on the Cut box at Front. During the
	/// 2-second cut, the hand camera, UI object and reticle are hidden; afterwards they come back
	/// and the dock shows. Because Once is set, a third click does not replay the cut.
	/// </summary>
	[Fact]
	public void CutToCamAndBackLocksThePlayerForItsSecondsAndPlaysOnceWhenOnce()
	{
		Camera cam = null;
		GameObject ui = null;
		EdgeLord p = Level("1", () =>
		{
			CutToCamAndBack cut = Box("Cut", Front).AddComponent<CutToCamAndBack>();
			cut.Player = DomoLevel.Player.gameObject;
			cut.CutsceneCam = cam = Cam("CutCam");
			cut.UICamera = ui = Obj("UICamera");
			cut.Seconds = 2f;
			cut.Once = true;
		});
		Camera hand = GameObject.Find("HandCam").GetComponent<Camera>();
		Click();
		Click();
		Assert.True(cam.enabled && Locked(p) && !hand.enabled && !ui.activeSelf && !Shown("Reticle"));
		Host.Run(2f);
		Assert.True(!cam.enabled && !Locked(p) && hand.enabled && ui.activeSelf && Shown("Reticle") && DomoLevel.UI.isDockShowing);
		// With Once set, this click must leave the cut camera off and the player out of cutscene.
		Click();
		Assert.False(cam.enabled || p.isCutscene);
		NoErrors();
	}

	/// <summary>
	/// Each of the three cameras must be the only one enabled for its one-second slot. After that,
	/// all are off and the player is unlocked.
	/// </summary>
	[Fact]
	public void CutToCamSeriesHoldsEachCameraForSecondsThenGivesBack()
	{
		List<Camera> cams = new List<Camera>();
		GameObject ui = null;
		EdgeLord p = Level("1", () =>
		{
			CutToCamSeries cut = Box("Series", Front).AddComponent<CutToCamSeries>();
			cut.Player = DomoLevel.Player.gameObject;
			cut.CutsceneCams = cams = new List<Camera> { Cam("C0"), Cam("C1"), Cam("C2") };
			cut.UICamera = ui = Obj("UICamera", false);
			cut.Seconds = 1f;
		});
		// The short waits keep the first check inside the first camera's slot.
		Click(0.1f);
		Click(0.1f);
		for (int i = 0; i < 3; i++)
		{
			// For loop index i, camera j must be enabled exactly when j equals i.
			Assert.True(Locked(p) && !Shown("Reticle") && cams.Select((c, j) => c.enabled == (i == j)).All(x => x));
			Host.Run(1f);
		}
		// The UI object was created inactive and is still inactive afterwards, so the series gives
		// back its earlier state rather than forcing it on.
		Assert.True(cams.All(c => !c.enabled) && !Locked(p) && Shown("Reticle") && !ui.activeSelf);
		NoErrors();
	}

	/// <summary>
	/// Calls both cut components directly, restarting each partway through, and checks that the
	/// cameras and UI still end up restored.
	/// </summary>
	[Fact]
	public void CutAndSeriesPlayedAgainMidwayStillGiveTheCamerasBack()
	{
		CutToCamAndBack cut = null;
		CutToCamSeries series = null;
		GameObject ui = null;
		Level("1", () =>
		{
			cut = Obj("Cut").AddComponent<CutToCamAndBack>();
			cut.Player = DomoLevel.Player.gameObject;
			cut.CutsceneCam = Cam("CutCam");
			cut.UICamera = ui = Obj("UICamera");
			cut.Seconds = 2f;
			series = Obj("Series").AddComponent<CutToCamSeries>();
			series.Player = DomoLevel.Player.gameObject;
			series.CutsceneCams = new List<Camera> { Cam("C0"), Cam("C1") };
			series.UICamera = ui;
			series.Seconds = 1f;
		});
		cut.PlayCamSequence();
		Host.Run(1f);
		// The cut is restarted 1 second into its 2 seconds. The check runs 2.1 seconds after the
		// restart, 3.1 seconds after the first start.
		cut.PlayCamSequence();
		Host.Run(2.1f);
		Assert.True(ui.activeSelf && !cut.CutsceneCam.enabled);
		series.PlayCamSeries();
		Host.Run(1.5f); // on the second camera
		// Restarting during the second camera must switch back to camera 0 within one step.
		series.PlayCamSeries();
		Host.Step();
		Assert.True(series.CutsceneCams[0].enabled && !series.CutsceneCams[1].enabled);
		// 2.1 seconds covers both one-second cameras after the restart.
		Host.Run(2.1f);
		Assert.True(ui.activeSelf && series.CutsceneCams.All(c => !c.enabled));
		NoErrors();
	}

	/// <summary>
	/// Using the lever at Front starts its cut and posts the boost sound. The bridge's z scale
	/// starts growing, reaching 2 after 2 more seconds, and the lever is no longer found. The
	/// Ascend message then places the player exactly on Destiny.
	/// </summary>
	[Fact]
	public void ExtendableBridgeStretchesOnceAndElevatorLiftsThePlayer()
	{
		GameObject bridge = null, top = null;
		EdgeLord p = Level("1", () =>
		{
			ExtendableBridge ext = Box("BridgeLever", Front).AddComponent<ExtendableBridge>();
			ext.Bridge = bridge = Obj("Bridge");
			ext.Cut = Obj("BridgeCut").AddComponent<CutToCamAndBack>();
			ext.Cut.Player = DomoLevel.Player.gameObject;
			ext.Cut.CutsceneCam = Cam("CutCam");
			ext.Cut.Seconds = 2.5f;
			GeocityElevator lift = Obj("Elevator").AddComponent<GeocityElevator>();
			lift.Player = DomoLevel.Player.gameObject;
			lift.Destiny = top = At(Obj("Top"), V(2, 9, 3));
		});
		Click(0.1f);
		Click(0.1f);
		Posted("play_sx_innernet_boostport");
		// A tenth of a second in, the z scale must be partway between 1 and 1.2.
		Assert.True(Locked(p) && bridge.transform.localScale.z > 1f && bridge.transform.localScale.z < 1.2f);
		Host.Run(2f);
		Assert.Equal(2f, bridge.transform.localScale.z, 3);
		Assert.False(Shown("BridgeLever"));
		// Sends Ascend to the object named Elevator through a dialogue sequence.
		Say("SendMessage(Ascend, ,Elevator)");
		Assert.Equal(top.transform.position, p.transform.position);
		NoErrors();
	}

	/// <summary>
	/// The wall sits on the player with its collider and renderer off, and Rate and Delay are both
	/// 1.
	/// </summary>
	[Fact]
	public void LaserWallBlinksAfterItsDelayAndSendsThePlayerToItsPad()
	{
		GameObject wall = null;
		EdgeLord p = Level("1", () =>
		{
			wall = Box("Laser", V(0, 1, 0), true);
			wall.AddComponent<MeshRenderer>().enabled = wall.GetComponent<BoxCollider>().enabled = false;
			LaserWall laser = wall.AddComponent<LaserWall>();
			laser.Rate = laser.Delay = 1f;
			laser.TeleportPad = At(Obj("Pad"), V(5, 0, 5));
		});
		// The waits add up to 1.4, 1.6 and 2.6 seconds. At 1.4 the wall is still off and the
		// player is at x 0. At 1.6 it is on and the player has been moved to the pad at x 5. At
		// 2.6 it is off again, and the player stays at the pad.
		float[] waits = { 1.4f, 0.2f, 1f };
		for (int i = 0; i < 3; i++)
		{
			Host.Run(waits[i]);
			Assert.True(On(wall) == (i == 1) && wall.GetComponent<MeshRenderer>().enabled == (i == 1));
			Assert.Equal(i == 0 ? 0f : 5f, p.transform.position.x, 2);
		}
		Assert.Equal(5f, p.transform.position.z, 2);
		NoErrors();
	}

	[Fact]
	public void LaserGeneratorBrokenByTheKatanaExplodesAndSwitchesItsWallsOff()
	{
		LaserGenerator gen = null;
		Level("1,1", () =>
		{
			gen = Box("Generator", Front).AddComponent<LaserGenerator>();
			gen.On = Obj("On");
			gen.Off = Obj("Off", false);
			LaserWall laser = Box("Laser", V(9, 1, 9)).AddComponent<LaserWall>();
			laser.gameObject.AddComponent<MeshRenderer>();
			laser.Rate = 0.5f;
			gen.LaserWalls = new List<LaserWall> { laser };
		});
		// The click draws the tool, Q switches to the second owned tool, and the next click
		// strikes the generator at Front.
		Click();
		Key(KeyCode.Q);
		Click();
		// The explosion is spawned exactly at the generator's position.
		Assert.Equal(Front, GameObject.Find("Chest Explosion(Clone)").transform.position);
		// Breaking the generator swaps On for Off, and the listed wall named Laser is no longer
		// found.
		Assert.True(gen.Off.activeSelf && !gen.On.activeSelf && !Shown("Laser"));
		Posted("play_sx_aquanet_wavemachine_break", "stop_sx_aquanet_wavemachine_loop");
		NoErrors();
	}

	/// <summary>
	/// Builds a bare scene without the level. The crate starts inside the 2-unit Blast trigger and
	/// without gravity, so any x speed it has comes from the blast.
	/// </summary>
	[Fact]
	public void ExplosionPushesBodiesAndDustSpawnsOnlyOnFastHits()
	{
		Rigidbody pushed = null;
		Host.Build(() =>
		{
			Box("Floor", V(0, -9.5f, 0), false, 19f);
			Box("Blast", V(-5, 5, 0), true, 2f).AddComponent<Explosion>();
			pushed = Box("Crate", V(-4.5f, 5, 0)).AddComponent<Rigidbody>();
			pushed.useGravity = false;
			GameObject dust = At(Obj("Dust"), V(0, 50, 0));
			foreach (float x in new[] { 3f, 6f })
			{
				// The rock at x 3 starts with its bottom 2.5 above the floor top, so under default
				// gravity it lands after about 0.71 seconds. The rock at x 6 starts 0.01 above the
				// floor, so its contact is slow.
				OnCollisionDust d = Box("Rock", V(x, x == 3 ? 3 : 0.51f, 0)).AddComponent<OnCollisionDust>();
				d.gameObject.AddComponent<Rigidbody>();
				d.onCollisionCreateObject = dust;
				d.onCollisionTimeExistion = 0.5f;
			}
		});
		Host.Run(0.1f);
		Assert.True(pushed.velocity.x > 0f && pushed.transform.position.x > -4.5f);
		// By 0.75 seconds only the falling rock's dust exists, and it sits at x 3.
		Host.Run(0.65f);
		Assert.Equal(1, Count("Dust(Clone)"));
		Assert.Equal(3f, GameObject.Find("Dust(Clone)").transform.position.x, 2);
		// With onCollisionTimeExistion at 0.5, the dust is gone half a second later.
		Host.Run(0.5f);
		Assert.Equal(0, Count("Dust(Clone)"));
		NoErrors();
	}

	// A water zone off to the side; the Head carries the fall filter.
	static OBRAZOWater Water(string name)
	{
		GameObject head = GameObject.Find("Head");
		// The filter is added only if it is missing, and it starts disabled. Several water zones
		// therefore share one filter on Head, and an enabled filter shows that some water turned
		// it on.
		if (head.GetComponent<CameraFilterPack_Distortion_Dream2>() == null)
			head.AddComponent<CameraFilterPack_Distortion_Dream2>().enabled = false;
		OBRAZOWater w = Box(name, V(20, 1, 0), true, 3f).AddComponent<OBRAZOWater>();
		w.fuckwcam = true;
		return w;
	}

	/// <summary>
	/// Counts how many times the Head animator played the "OnWater" state.
	/// </summary>
	static int Falls() { return GameObject.Find("Head").GetComponent<Animator>().PlayedStates.Count(s => s == "OnWater"); }

	[Fact]
	public void AquanetWaterPlaysTheFallOnTheFirstEntryOnlyEvenAcrossRuns()
	{
		// A unique temp path is passed to Host.Reset on both runs. The test expects what the first
		// run records to carry over to the second run.
		string file = System.IO.Path.GetTempPath() + System.Guid.NewGuid();
		try
		{
			for (int run = 0; run < 2; run++)
			{
				Host.Reset(file);
				OBRAZOWater w = null;
				Level("1", () => (w = Water("Pool")).AquanetWater = true);
				Dip(w.gameObject, true);
				Dip(w.gameObject, false);
				Dip(w.gameObject, true);
				// The first run shows one fall despite two entries; the second run shows none.
				Assert.Equal(run == 0 ? 1 : 0, Falls());
				Assert.Equal(run == 0, GameObject.Find("Head").GetComponent<CameraFilterPack_Distortion_Dream2>().enabled);
				NoErrors();
			}
		}
		finally
		{
			// The file is deleted in a finally block, so it is removed even when an assert fails.
			System.IO.File.Delete(file);
		}
	}

	/// <summary>
	/// Both waters, including the OnlyOnce one, swap map, occlusion and fog on every entry and
	/// exit. The two fog zones then set different densities.
	/// </summary>
	[Fact]
	public void WaterSwapsMapOcclusionAndFogEachTimeAndFogZonesSetTheDensity()
	{
		OBRAZOWater plain = null, once = null;
		Sprite a = new Sprite(), b = new Sprite();
		GameObject thick = null, thin = null;
		Level("1", () =>
		{
			plain = Water("Plain");
			once = Water("Once");
			once.OnlyOnce = true;
			foreach (OBRAZOWater w in new[] { plain, once })
			{
				w.Map = Obj("Map").AddComponent<Image>();
				w.MapIn = a;
				w.MapOut = b;
				w.FuckOcclusion = true;
			}
			WaterController c = Obj("Waters").AddComponent<WaterController>();
			c.Waters = new List<OBRAZOWater> { plain, once };
			c.InFogmode = WaterController.OBRAZOFogMode.Exponential;
			c.InDensity = 0.05f;
			c.InFog = Color.blue;
			c.OutFog = Color.white;
			c.OutFogmode = WaterController.OBRAZOFogMode.Linear;
			c.OutStart = 10f;
			c.OutEnd = 50f;
			(thick = Box("Thick", Aside, true)).AddComponent<FogActivator>().Activate = true;
			(thin = Box("Thin", Aside, true)).AddComponent<FogActivator>();
		});
		AmplifyOcclusionEffect occlusion = Camera.main.GetComponent<AmplifyOcclusionEffect>();
		// The visit order is plain, once, plain, once, so each water is entered twice.
		foreach (OBRAZOWater w in new[] { plain, once, plain, once })
		{
			Dip(w.gameObject, true);
			Assert.True(w.Map.sprite == a && occlusion.enabled && RenderSettings.fogMode == FogMode.Exponential);
			Assert.True(RenderSettings.fogColor == Color.blue && RenderSettings.fogDensity == 0.05f);
			Dip(w.gameObject, false);
			Assert.True(w.Map.sprite == b && !occlusion.enabled && RenderSettings.fogMode == FogMode.Linear && RenderSettings.fogColor == Color.white);
			Assert.True(RenderSettings.fogStartDistance == 10f && RenderSettings.fogEndDistance == 50f);
		}
		// Three falls over four entries: two from the plain water and one from the OnlyOnce water.
		Assert.Equal(3, Falls());
		// The zone without Activate gives density 0.001 with fog off; the one with Activate gives
		// 0.01 with fog on.
		Dip(thin, true);
		Assert.True(RenderSettings.fogDensity == 0.001f && !RenderSettings.fog);
		Dip(thick, true);
		Assert.True(RenderSettings.fogDensity == 0.01f && RenderSettings.fog);
		NoErrors();
	}

	/// <summary>
	/// Builds a bare scene whose floor top is at y 0, with a trigger can at the bottom. The crate
	/// lands first and must not count. The resource package lands later and completes the delivery.
	/// A separate lift trigger re-parents a rider while it is inside.
	/// </summary>
	[Fact]
	public void TrashCanTakesOnlyAPackageAndCarrierTriggerGivesThePlayerBack()
	{
		GeocityTrashCan can = null;
		GameObject music = null, kill = null, rider = null, home = null, lift = null;
		Host.Build(() =>
		{
			Box("Floor", V(0, -19.5f, 0), false, 39f);
			Obj("OBRAZOAudio").AddComponent<OBRAZOPlayAudio>();
			Obj("Hands").tag = "holder";
			can = Box("Can", V(0, 0.5f, 0), true).AddComponent<GeocityTrashCan>();
			can.BlazeRunner = true;
			can.Musicw = music = Obj("Music", false);
			can.Killthis = kill = Obj("Chaifu");
			Box("Crate", V(0, 2, 0)).AddComponent<Rigidbody>();
			Object.Instantiate(Resources.Load("package", typeof(GameObject)), V(0, 8, 0), Quaternion.identity);
			rider = At(Obj("Player", true, home = Obj("Street")), V(10, 1, 0));
			rider.AddComponent<CharacterController>();
			(lift = Box("Lift", V(10, 1, 20), true, 3f)).AddComponent<OBRAZOSetParentOnTrigger>();
		});
		Host.Run(0.5f);
		// After 0.5 seconds only the crate can have reached the can, and no alert exists yet.
		Assert.Empty(DialogueManager.Alerts);
		Host.Run(1f);
		Assert.Equal(new[] { "PACKAGE DELIVERED" }, DialogueManager.Alerts);
		// can compares equal to null after Unity destroys it.
		Assert.True(music.activeSelf && !kill.activeSelf && can == null && DialogueLua.GetVariable("packagedelivered").AsBool);
		Assert.Equal(new[] { "stop_mx_geocity_chaifuquest", "play_sx_questadded" }, AkSoundEngine.Posted);
		// Moving the lift onto the rider and raising it 5 must carry the rider from y 1 to y 6,
		// which shows the rider is parented to the lift.
		lift.transform.position = V(10, 1, 0);
		Host.Run(0.1f);
		lift.transform.position += Vector3.up * 5f;
		Assert.Equal(6f, rider.transform.position.y, 3);
		// Moving the rider out of the lift trigger puts its parent back to Street.
		rider.transform.position = V(30, 1, 0);
		Host.Run(0.1f);
		Assert.Same(home.transform, rider.transform.parent);
		NoErrors();
	}

	/// <summary>
	/// The Active trigger shows its target and stays at x 0 where Dip left it. The other one hides
	/// its target and ends at x 1000.
	/// </summary>
	[Fact]
	public void CrossTriggersSetTheirTargetsOnceMovedAwayAndBypasSetsItsVariable()
	{
		GameObject on = null, off = null, keep = null, move = null;
		Level("1", () =>
		{
			OBRAZOCrossAndActive k = (keep = Box("CrossKeep", Aside, true)).AddComponent<OBRAZOCrossAndActive>();
			k.Target = on = Obj("Shown", false);
			k.Active = true;
			OBRAZOCrossAndActive m = (move = Box("CrossMove", Aside, true)).AddComponent<OBRAZOCrossAndActive>();
			m.Target = off = Obj("Hidden");
			m.sendtoshit = true;
			RotEvalu rot = Obj("Rot").AddComponent<RotEvalu>();
			rot.Variable = "swimdone";
			rot.Alert = "GOT SWIM";
		});
		Dip(keep, true);
		Dip(move, true);
		Assert.True(on.activeSelf && !off.activeSelf && keep.transform.position.x == 0f && move.transform.position.x == 1000f);
		// Bypas on Rot sets the dialogue variable, raises its alert and posts the fanfare as the
		// last sound event.
		Say("SendMessage(Bypas, ,Rot)");
		Assert.True(DialogueLua.GetVariable("swimdone").AsBool && DialogueManager.Alerts.Last() == "GOT SWIM");
		Assert.Equal("sx_cruise_gotswimfanfare", AkSoundEngine.Posted.Last());
		NoErrors();
	}

	/// <summary>
	/// Non-zero likes and money before the wipe make the reset to 0 visible.
	/// </summary>
	[Fact]
	public void ActivationOnInteractSwapsObjectsAndCanWipeTheSaveAndQuit()
	{
		GameObject shown = null, hidden = null;
		Level("1", () =>
		{
			OBRAZOActivationOnInteract a = Box("Switch", Front).AddComponent<OBRAZOActivationOnInteract>();
			a.ActiveObj = shown = Obj("Shown", false);
			a.DeActiveObj = hidden = Obj("Hidden");
			a.DeActiveSelf = true;
			OBRAZOActivationOnInteract wipe = Box("Wipe", Behind).AddComponent<OBRAZOActivationOnInteract>();
			wipe.isdeletion = wipe.isquit = true;
			DomoLevel.ScreenController.LikeScore = Obj("LikeScore").AddComponent<Text>();
		});
		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		scr._likes = 40;
		scr.AccountMoney = 300;
		// The first click draws the tool, and the second uses the Switch. The switch hides itself,
		// so the third click reaches Wipe at Behind.
		Click();
		Click();
		Assert.True(shown.activeSelf && !hidden.activeSelf && !Shown("Switch") && !Host.QuitRequested);
		Click();
		Assert.True(!PlayerPrefs.HasKey("playerequipment") && scr._likes == 0 && scr.AccountMoney == 0);
		// The Wipe object is still shown after wiping and requesting quit.
		Assert.True(scr.LikeScore.text == "0" && scr.menulikes.text == "0" && Host.QuitRequested && Shown("Wipe"));
		NoErrors();
	}

	/// <summary>
	/// The first click draws the tool and the second uses the machine, with a 0.1-second wait. The
	/// save alert arrives later, and the animator goes back to Idle at speed 1 once _Time of 5
	/// seconds has passed.
	/// </summary>
	[Fact]
	public void PlayAnimOnInteractSavePointSavesAlertsLaterAndResets()
	{
		Animator anim = null;
		GameObject door = null;
		Level("1", () =>
		{
			OBRAZOPlayAnimOnInteract v = Box("Vending", Front).AddComponent<OBRAZOPlayAnimOnInteract>();
			v._Animator = anim = v.gameObject.AddComponent<Animator>();
			v.Liker = v.isSave = true;
			v.WWiseEvent = "play_sx_vending";
			v.Variable = "geosaved";
			v.Sequence = "SetActive(Door, false)";
			v._StartState = "Idle";
			v._StartSpeed = 1f;
			v._State = "Save";
			v._Speed = 2f;
			v._Time = 5f;
			v.posstring = "posgeocity";
			v.posvalue = 3;
			v.scenenumbernexttothezero = 6;
			door = Obj("Door");
		});
		Click();
		Click(0.1f);
		Assert.True(anim.CurrentState == "Save" && anim.speed == 2f && !door.activeSelf && DialogueLua.GetVariable("geosaved").AsBool);
		Assert.True(PlayerPrefs.GetInt("levenumber") == 6 && PlayerPrefs.GetInt("posgeocity") == 3);
		Posted("play_sx_vending", "play_sx_UI_vendingsave");
		// The sequences are checked in exact order: the configured sequence first, then the two
		// save messages.
		Assert.Equal(new[] { "SetActive(Door, false)", "SendMessage(SaveLocals, ,DMTGLOBALS)", "SendMessage(SaveBrokenReality, ,ScreenController)" }, DialogueManager.Sequences);
		Assert.DoesNotContain("PROGRESS SAVED", DialogueManager.Alerts);
		// At 4.3 seconds since use, the alert is present and the Save state still plays. At 5.1
		// seconds the start state and speed are back.
		Host.Run(4.2f);
		Assert.True(DialogueManager.Alerts.Contains("PROGRESS SAVED") && anim.CurrentState == "Save");
		Host.Run(0.8f);
		Assert.True(anim.CurrentState == "Idle" && anim.speed == 1f);
		NoErrors();
	}

	/// <summary>
	/// The lamp's speed is checked right after settling and must fall in [0.3, 1.4).
	/// </summary>
	[Fact]
	public void AnimateOnTriggersAndSceneCalledMotions()
	{
		Animator gate = null, lamp = null, glow = null;
		GameObject plate = null, walk = null, pole = null;
		Level("1", () =>
		{
			OBRAZOPlayAnimOnTrigger t = (plate = Box("Plate", Aside, true)).AddComponent<OBRAZOPlayAnimOnTrigger>();
			t._Animator = gate = Obj("Gate").AddComponent<Animator>();
			t._State = "Open";
			OBRAZOPlayAnimOnInteract w = (walk = Box("Walkway", Aside, true)).AddComponent<OBRAZOPlayAnimOnInteract>();
			w.isTrigger = true;
			w._Animator = glow = walk.AddComponent<Animator>();
			w._State = "Glow";
			w.Variable = "walked";
			w.WWiseEvent = w.Sequence = "";
			OBRAZOSetAnimSpeed s = Obj("Lamp").AddComponent<OBRAZOSetAnimSpeed>();
			lamp = s.gameObject.AddComponent<Animator>();
			s.scanAnimator = s._onStart = true;
			s._State = "Sway";
			Obj("Sign").AddComponent<OBRAZOPunchScale>();
			Obj("Secret").AddComponent<OBRAZOSaveSensitive>();
			OBRAZOPingPongPos pp = (pole = Obj("Pole")).AddComponent<OBRAZOPingPongPos>();
			pp.PosA = At(Obj("A"), V(0, 5, 2));
			pp.PosB = At(Obj("B"), V(0, 5, -2));
			pp.Time = 1f;
			Obj("Exit").AddComponent<OBRAZOFuckOuttaHere>().LvMgr = Object.FindObjectOfType<LevelManager>();
		});
		Assert.True(lamp.CurrentState == "Sway" && lamp.speed >= 0.3f && lamp.speed < 1.4f);
		Dip(plate, true);
		Dip(walk, true);
		Assert.True(gate.CurrentState == "Open" && glow.CurrentState == "Glow" && DialogueLua.GetVariable("walked").AsBool);
		// The pole moves between z 2 and z -2 with a Time of 1. If it is already on the positive
		// side, the first wait is shortened to 0.3 seconds; each check allows 0.15 of error.
		foreach (float z in new[] { 2f, -2f, 2f })
		{
			Host.Run(z == 2f && pole.transform.position.z > 0f ? 0.3f : 1f);
			Assert.Equal(z, pole.transform.position.z, 0.15);
		}
		// Sends GoAway to Secret twice; the asserts that follow expect Secret at 2000 on all three
		// axes.
		Say("SendMessage(Punch, ,Sign); SendMessage(GoAway, ,Secret); SendMessage(GoAway, ,Secret)");
		Host.Run(0.1f);
		Assert.True(GameObject.Find("Sign").transform.localScale.x > 1.1f);
		Host.Run(1f);
		Assert.Equal(Vector3.one, GameObject.Find("Sign").transform.localScale);
		Assert.Equal(V(2000, 2000, 2000), GameObject.Find("Secret").transform.position);
		// One step after Ending reaches Exit, the active scene must be "01Menu".
		Say("SendMessage(Ending, ,Exit)");
		Host.Step();
		Assert.Equal("01Menu", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		NoErrors();
	}

	/// <summary>
	/// The controller's range is 10 and each wall's is 4, checked from where the player starts.
	/// </summary>
	[Fact]
	public void NearbyWallModulesAndLightsShowGlitchZonesGlitchAndTheHookWidensTheView()
	{
		Renderer[] modules = null;
		OBRAZOLight near = null, far = null;
		GameObject glitch = null;
		Level("1", () =>
		{
			Obj("Walls").AddComponent<InvisibleWallController>().distance = 10f;
			GameObject a = At(Obj("WallA"), V(0, 1, 5)), b = At(Obj("WallB"), V(0, 1, 30));
			a.AddComponent<InvisibleWall>().distance = b.AddComponent<InvisibleWall>().distance = 4f;
			modules = new Renderer[] { At(Obj("NearA", true, a), V(0, 1, 2)).AddComponent<MeshRenderer>(),
				At(Obj("SpriteA", true, a), V(0, 1, 3)).AddComponent<SpriteRenderer>(),
				At(Obj("FarA", true, a), V(0, 1, 8)).AddComponent<MeshRenderer>(),
				At(Obj("NearB", true, b), V(0, 1, 1)).AddComponent<MeshRenderer>() };
			// The two near modules start disabled, and the sprite's animator too, so enabling them
			// shows the walls turned them on.
			modules[0].enabled = modules[1].enabled = false;
			modules[1].gameObject.AddComponent<Animator>().enabled = false;
			foreach (Renderer m in modules)
				m.gameObject.AddComponent<WallModule>();
			// The lamp at z 3 starts dark and must light up within MaxRange 5. The lamp at z -20
			// starts lit and must go dark.
			foreach (float z in new[] { 3f, -20f })
			{
				OBRAZOLight l = At(Obj("Lamp" + z), V(0, 1, z)).AddComponent<OBRAZOLight>();
				l.gameObject.AddComponent<Light>().enabled = z < 0f;
				l.gameObject.AddComponent<ParticleSystem>().enableEmission = z < 0f;
				l.Obj = Obj("Glow" + z, z < 0f, l.gameObject);
				l.Relative = DomoLevel.Player.gameObject;
				l.MaxRange = 5f;
				(z > 0f ? ref near : ref far) = l;
			}
			(glitch = Box("Glitchy", Aside, true)).AddComponent<OBRAZOGlitchABit>();
		});
		// Under the wall at z 5, modules at z 2 and 3 turn on and the one at z 8 stays off.
		// Everything under the wall at z 30 stays off.
		Assert.True(modules[0].enabled && modules[1].enabled && modules[1].GetComponent<Animator>().enabled && !modules[2].enabled && !modules[3].enabled);
		Assert.True(near.GetComponent<Light>().enabled && near.Obj.activeSelf && near.GetComponent<ParticleSystem>().enableEmission);
		Assert.False(far.GetComponent<Light>().enabled || far.Obj.activeSelf || far.GetComponent<ParticleSystem>().enableEmission);
		Camera cam = Camera.main;
		CameraFilterPack_FX_Glitch1 filter = cam.GetComponent<CameraFilterPack_FX_Glitch1>();
		Dip(glitch, true);
		Assert.True(filter.enabled);
		// Destroying the zone while the player is inside must still turn the glitch filter off
		// after one step.
		Object.Destroy(glitch);
		Host.Step();
		Assert.False(filter.enabled);
		Host.Run(1f);
		Assert.Equal(60f, cam.fieldOfView);
		// Over 24 steps the view must peak at exactly 80 and already be on its way back. After 0.3
		// seconds more it is back at 60.
		cam.GetComponent<FOVLerper>().CorHook();
		float widest = 0f;
		for (int i = 0; i < 24; i++, Host.Step())
			widest = Mathf.Max(widest, cam.fieldOfView);
		Assert.True(widest == 80f && cam.fieldOfView < 80f && cam.fieldOfView > 60f);
		Host.Run(0.3f);
		Assert.Equal(60f, cam.fieldOfView);
		NoErrors();
	}

	/// <summary>
	/// Builds a bare scene with its own main camera turned to (10, 70, 0), so any billboard facing
	/// is measurably different from the default.
	/// </summary>
	[Fact]
	public void SceneDressingMovesHidesFacesAndRecolours()
	{
		GameObject mover = null, later = null, now = null, board = null, held = null;
		SpriteRenderer sr = null;
		Renderer paint = null;
		Sprite[] sprites = { new Sprite(), new Sprite() };
		Host.Build(() =>
		{
			GameObject cam = Obj("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.rotation = Quaternion.Euler(10f, 70f, 0f);
			DestroyAnything d = (mover = Obj("Mover")).AddComponent<DestroyAnything>();
			d.onStart = true;
			d.timer = 0.5f;
			d.translation = Vector3.right;
			(later = Obj("Later")).AddComponent<UnactiveSpawn>().time = 0.3f;
			(now = Obj("Now")).AddComponent<UnactiveSpawn>();
			(board = Obj("Board")).AddComponent<OBRAZOSpriteToBillboard>();
			(held = Obj("Held")).AddComponent<HolderOffsetter>();
			GameObject walkers = Obj("Walkers");
			walkers.AddComponent<WhiteWalkers>();
			for (int i = 0; i < 6; i++)
				Obj("Walker", true, walkers).AddComponent<SWS.navMove>().startPoint = -1;
			Obj("Sign", true, walkers);
			paint = Obj("Paint").AddComponent<MeshRenderer>();
			paint.sharedMaterial = new Material((Shader)null);
			paint.gameObject.AddComponent<Dalralia.Examples.SetMaterialColor>().Color = Color.red;
			Dalralia.Examples.SpriteChanger ch = Obj("Flip").AddComponent<Dalralia.Examples.SpriteChanger>();
			ch.sprites = sprites;
			ch.delay = 0.5f;
			sr = ch.GetComponent<SpriteRenderer>();
		});
		int[] starts = Object.FindObjectsOfType<SWS.navMove>().Select(n => n.startPoint).ToArray();
		Assert.True(starts.All(s => s >= 0 && s < 50) && starts.Distinct().Count() > 1);
		// At 0.05 seconds, Later is still shown because its time is 0.3. Now has hidden itself at
		// once, and the sprite is still unset because the delay is 0.5.
		Host.Run(0.05f);
		Assert.True(later.activeSelf && !now.activeSelf && sr.sprite == null && FacesCamera(board.transform));
		Assert.True(held.transform.localPosition == V(0, 0, 2) && paint.material.color == Color.red);
		// At 0.45 seconds the mover has reached x 4 and Later is hidden.
		Host.Run(0.4f);
		Assert.Equal(4f, mover.transform.position.x, 3);
		Assert.True(!later.activeSelf && sr.sprite == null);
		// The waits add up to 0.65, 1.25 and 1.85 seconds. By the first check the mover is
		// destroyed, and the sprite is expected to alternate between sprite 0 and sprite 1 across
		// the three checks.
		float[] waits = { 0.2f, 0.6f, 0.6f };
		for (int i = 0; i < 3; i++)
		{
			Host.Run(waits[i]);
			Assert.True(mover == null && sr.sprite == sprites[i % 2]);
		}
		NoErrors();
	}

	[Fact]
	public void PickedLikeGoesToTheHandLayerAndMashablesSpendClicks()
	{
		GameObject like = null, grand = null, youLike = null, spawn = null;
		LikeMashable once = null, twice = null, trail = null;
		int mashes = 0;
		EdgeLord p = Level("1", () =>
		{
			// The like comes from the level. The grandchild mesh shows that only that depth is
			// moved to layer 8.
			like = GameObject.Find(DomoLevel.LikeName);
			grand = Obj("Mesh", true, Obj("Heart", true, like));
			(once = Box("MashOnce", Front).AddComponent<LikeMashable>()).DestroyOnDeplete = true;
			twice = Box("MashTwice", Behind).AddComponent<LikeMashable>();
			twice.Amount = 2;
			twice.YouLike = youLike = Obj("YouLike", false);
			twice.SpawnPoint = spawn = At(Obj("Spout"), V(0, 4, 2));
			(trail = Obj("Trail").AddComponent<LikeMashable>()).isTrail = true;
		});
		twice.OnMash += m => mashes++;
		// Bringing the like onto the player picks it up. It records ID 1, switches off its
		// particles and collider, sets the animator Index to 1, faces the camera and sits on
		// LikesPos.
		Dip(like, true);
		Assert.True(GameObject.Find("[Placement]Likes").GetComponent<LikesPlacement>().IDs[0] == 1 && like.GetComponent<Like>().justgrabbed);
		Assert.True(!like.transform.Find("Particles").gameObject.activeSelf && !On(like) && like.GetComponent<Animator>().GetInteger("Index") == 1);
		Assert.True(grand.layer == 8 && grand.transform.parent.gameObject.layer == 0 && like.layer == 0 && FacesCamera(like.transform));
		Assert.True(like.transform.parent == p.LikesPos.transform && like.transform.position == p.LikesPos.transform.position);
		like.SendMessage("Die");
		Host.Step();
		// The first click draws the tool, and the second mashes MashOnce. Its single mash destroys
		// it and spawns one MashLike.
		Click();
		Click();
		Assert.True(like == null && once == null && Count("MashLike(Clone)") == 1);
		// The first mash on MashTwice spawns at Spout, moves the masher off Behind and raises
		// OnMash once.
		Click(0.1f);
		Assert.True(twice.Amount == 1 && mashes == 1 && Count("MashLike(Clone)") == 2 && !youLike.activeSelf);
		Assert.Equal(spawn.transform.position, Object.FindObjectsOfType<Transform>().Last(t => t.name == "MashLike(Clone)").position);
		Assert.NotEqual(Behind, twice.transform.position);
		Host.Run(0.2f);
		// The second mash empties MashTwice and shows YouLike. It stays alive because
		// DestroyOnDeplete was left off.
		Click();
		Assert.True(twice.Amount == 0 && mashes == 2 && youLike.activeSelf && twice != null);
		Posted("play_sx_domoparadisso_UI_youlikethis");
		// A click on the emptied masher raises no further OnMash. Calling Liked on the trail
		// spawns the third MashLike.
		Click();
		trail.Liked();
		Assert.True(mashes == 2 && trail.Amount == 1 && Count("MashLike(Clone)") == 3);
		NoErrors();
	}

	[Fact]
	public void SoundCuesPostTheirEventsAndGumZonesRest()
	{
		GameObject zone = null, quiet = null, gum = null;
		Level("1", () =>
		{
			DMTPLAYWISE z = (zone = Box("Zone", Aside, true)).AddComponent<DMTPLAYWISE>();
			z.wwiseenter = "play_sx_zone";
			z.wwiseexit = "stop_sx_zone";
			DMTPLAYWISE q = (quiet = Box("Quiet", Aside, true)).AddComponent<DMTPLAYWISE>();
			q.wwiseenter = q.wwiseexit = "";
			(gum = Box("Gum", Aside, true)).AddComponent<NoValeChicleWwise>();
		});
		// Clearing Posted leaves only this test's events to compare.
		AkSoundEngine.Posted.Clear();
		// The loop enters and leaves Zone, then Quiet. Quiet has empty event names, so only Zone's
		// two events appear.
		for (int i = 0; i < 4; i++)
			Dip(i < 2 ? zone : quiet, i % 2 == 0);
		Assert.Equal(new[] { "play_sx_zone", "stop_sx_zone" }, AkSoundEngine.Posted);
		Dip(gum, true);
		Dip(gum, false);
		// The gum collider is still off 3.2 seconds after leaving and back on 0.2 seconds later.
		Host.Run(3.2f);
		Assert.False(On(gum));
		Host.Run(0.2f);
		Assert.True(On(gum));
		AkSoundEngine.Posted.Clear();
		// The three messages must post these six events in this exact order.
		Say("SendMessage(DMTMXDomoWaves, ,OBRAZOAudio); SendMessage(OBRAZOStopStory1, ,OBRAZOAudio); SendMessage(DMTMXDomoHighPlace, ,OBRAZOAudio)");
		Assert.Equal(new[] { "stop_sx_domoparadisso_amb_entrancetunnel", "play_sx_domoparadisso_amb_waves", "stop_sx_domoparadisso_amb_dogestory",
			"stop_mx_domo_dogestory", "stop_sx_domo_killmusic", "play_sx_domoparadisso_amb_mountain" }, AkSoundEngine.Posted);
		NoErrors();
	}
}
