/*
 * Drives the EdgeLord player through scripted key, axis and physics steps on the Domo level and
 * checks what its movement, tools, pickups, interactives and trigger zones leave behind.
 * PlayerTest.Level builds the level and any test objects in one Host.Build pass, stores the player
 * in P, marks owned tool slots as acquired and then runs half a second. Tests then press keys with
 * Tap, draw a slot with Draw, and aim the camera ray with UseOn by moving a target to (0,1.8,1.5).
 * Zone creates trigger boxes parked at x 60, and Enter and Leave move them onto or off the player.
 * Objects waiting their turn are parked at x 40 and beyond, out of the ray.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

/// <summary>
/// The player EdgeLord and its tools, on the Domo level (example/Level.cs) wired as a scene wires it.
/// The player stands at (0,1,0) facing +z; the liker pickup's trigger starts at z 2, so things put at
/// z 1.5 are what the camera ray meets first.
/// </summary>
public abstract class PlayerTest : GameTest
{
	/// <summary>
	/// Set by Level from DomoLevel.Player; null until Level (or HookLevel) has run.
	/// </summary>
	protected EdgeLord P;

	// The level plus what the test adds in the same scene pass; then owned tools, run until set up.
	protected void Level(Action extra = null, params int[] owned)
	{
		// Running extra inside the same Build callback makes the test's objects exist alongside
		// the level before any of it updates; a null extra is skipped by ?.Invoke.
		Host.Build(() => { DomoLevel.Build(); extra?.Invoke(); });
		P = DomoLevel.Player;
		foreach (int i in owned)
		{
			// Each owned value indexes P.Tools directly, so a slot past the end throws; flags are
			// set before the half-second run so the player's first updates already see these tools
			// as owned.
			P.Tools[i].GetComponent<IWeapon>().Acquired = true;
		}
		Host.Run(0.5f);
	}

	/// <summary>
	/// Makes a named object at (x,y,z) with a cubic BoxCollider of edge size; no Rigidbody is
	/// added, so callers that need one add it themselves.
	/// </summary>
	protected static GameObject Thing(string name, float x, float y, float z, bool trigger = false, float size = 1f)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return go;
	}

	// A thing right in front of the camera, nearer than the pickup.
	protected static GameObject Ahead(string name) { return Thing(name, 0f, 1.8f, 1.5f, false, 0.5f); }

	/// <summary>
	/// Holds the key for one frame and then steps two, so the press lands in one update and the
	/// release in the next before the caller continues.
	/// </summary>
	protected static void Tap(KeyCode key) { Host.Hold(key, 1); Host.Step(2); }

	// Draws (first tap of Use) the tool at slot, then lets the input lockout pass.
	protected void Draw(int slot)
	{
		// If the player is not drawn yet, a Mouse0 tap draws the selected tool, because the first
		// Use only draws; a tool already out is left as it is.
		P.EquipTool(slot);
		if (!P.isDrawing)
		{
			Tap(KeyCode.Mouse0);
		}
		Host.Run(0.25f);
	}

	// Puts target where the camera ray meets it, uses the drawn tool, waits out the swing and the lockout.
	protected void UseOn(GameObject target, float wait = 0.25f)
	{
		// This spot sits in front of the camera and nearer than the pickup's trigger at z 2, so
		// the ray meets the target first; the Step lets physics see the move before Use casts the
		// ray.
		target.transform.position = new Vector3(0f, 1.8f, 1.5f);
		Host.Step();
		P.Use();
		Host.Run(wait);
		// Use may have destroyed the target; Unity's overloaded == reports a destroyed object as
		// null, so only a surviving target is moved.
		if (target != null)
		{
			// Moving it to x 40 clears the ray so the next UseOn meets its own target and not this
			// one.
			target.transform.position = new Vector3(40f, 1.8f, 0f);
		}
	}

	protected static Animator Hand { get { return DomoLevel.Player.Hand.GetComponent<Animator>(); } }

	/// <summary>
	/// Counts exact matches, for example Count(["a","b","a"], "a") is 2.
	/// </summary>
	protected static int Count(IEnumerable<string> list, string item) { return list.Count(s => s == item); }

	/// <summary>
	/// The comparison is strict, so two points exactly eps apart are not near.
	/// </summary>
	protected static bool Near(Vector3 a, Vector3 b, float eps = 0.01f) { return (a - b).magnitude < eps; }

	// Puts the zone on the player for a few physics steps (enter, stay), or away from it (exit).
	protected void Enter(GameObject zone) { zone.transform.position = P.transform.position; Host.Step(3); }

	/// <summary>
	/// x 60 is where Zone creates zones, far from the player, so the next steps see the trigger
	/// exit.
	/// </summary>
	protected void Leave(GameObject zone) { zone.transform.position = new Vector3(60f, 1f, 0f); Host.Step(3); }

	/// <summary>
	/// A unit trigger box parked at (60,1,0), away from the player until Enter moves it.
	/// </summary>
	protected static GameObject Zone(string name) { return Thing(name, 60f, 1f, 0f, true); }
}

/// <summary>
/// Movement checks share one level, so each step starts where the previous one left the player.
/// </summary>
public class MovePlayerTests : PlayerTest
{
	[Fact]
	public void WalksLooksJumpsAndRidesDoors()
	{
		Level();
		Host.Hold(KeyCode.W, 5);
		Host.Step(5);
		float z = P.transform.position.z;
		// A total of 0.8 over 4 steps is 0.2 per step, which puts Speed at 2.
		Assert.Equal(0.8f, z, 3); // Speed/10 on each of the 4 physics steps
		Host.SetAxis("Mouse X", 45f); // 90 degrees a frame
		Host.Step();
		Host.ClearAxis("Mouse X");
		Host.Hold(KeyCode.D, 5);
		Host.Step(5);
		// After the 90-degree right turn the player faces +x, so D strafes toward -z and z drops
		// by more than 0.5.
		Assert.True(P.transform.position.z < z - 0.5f);
		// While the rotation set by DMTroncoRotateXd holds, mouse X does not turn the player, so
		// yaw stays at 180.
		P.DMTroncoRotateXd(new Vector3(0f, 180f, 0f));
		Host.SetAxis("Mouse X", 45f);
		Host.Step();
		Assert.Equal(180f, P.transform.eulerAngles.y, 1);
		// Once RestaurarADios releases it, the Mouse X axis, still set, turns again: 180 + 90 =
		// 270.
		P.RestaurarADios();
		Host.Step();
		Host.ClearAxis("Mouse X");
		Assert.Equal(270f, P.transform.eulerAngles.y, 1);
		// The unit box at y 0.5 has its top at y 1, and the player is put just above it at x 40,
		// clear of the floor.
		GameObject lift = Thing("Lift", 40f, 0.5f, 0f); // a door below carries the player
		lift.AddComponent<OBRAZODoor>();
		P.transform.position = new Vector3(40f, 2.05f, 0f);
		Host.Step();
		Assert.Same(lift.transform, P.transform.parent);
		// Moved without a Step: as the lift's child, the player goes up with it, 2.05 + 1 = 3.05.
		lift.transform.position += Vector3.up;
		Assert.Equal(3.05f, P.transform.position.y, 1);
		// Back on the floor at the origin and off the lift, one step is enough to clear the
		// parent.
		P.transform.position = new Vector3(0f, 1f, 0f);
		Host.Step();
		Assert.Null(P.transform.parent);
		// Mouse Y tilts the camera up, and a direct MovePlayer call then moves the player along
		// that pitch, so y rises by more than 0.1.
		P.ThreeDimensionalMovement = true; // forward follows the camera's pitch
		Host.SetAxis("Mouse Y", 22.5f);
		Host.Step();
		Host.ClearAxis("Mouse Y");
		Vector3 before = P.transform.position;
		P.MovePlayer(0);
		Assert.True(P.transform.position.y - before.y > 0.1f);
		P.ThreeDimensionalMovement = false;
		// A second of settling lets the player land before Space is held; 0.3 s later it is above
		// y 1.5.
		Host.Run(1f);
		Host.Hold(KeyCode.Space, 10);
		Host.Run(0.3f);
		Assert.True(P.transform.position.y > 1.5f);
		NoErrors();
	}

	[Fact]
	public void GroundSteeperThanMaxSlopeTurnsJumpingOff()
	{
		Level();
		// Scaling y by 0.05 makes the 4-unit box a 0.2-unit-thick plate; it sits at x 40, off the
		// floor, so only the ramp is under the dropped player.
		GameObject ramp = Thing("Ramp", 40f, 0f, 0f, false, 4f); // off the floor, under the player in the air
		ramp.transform.localScale = new Vector3(1f, 0.05f, 1f);
		CharacterMotor motor = P.GetComponent<CharacterMotor>();
		// Each tilt is checked against the other side of the rule: jumping stays enabled only
		// while the tilt is within MaxSlope, whatever MaxSlope is.
		foreach (float tilt in new[] { 50f, 40f })
		{
			ramp.transform.rotation = Quaternion.Euler(0f, 0f, tilt);
			P.transform.position = new Vector3(40f, 6f, 0f);
			Host.Step();
			Assert.Equal(tilt <= P.MaxSlope, motor.jumping.enabled);
		}
		NoErrors();
	}
}

public class ToolPlayerTests : PlayerTest
{
	[Fact]
	public void DrawCycleAndHolsterReachTheDock()
	{
		// Slots 0, 1 and 4 are owned; 2, 3 and 5 are not.
		Level(null, 0, 1, 4);
		Animator dock = DomoLevel.UI._Dock.GetComponent<Animator>();
		// With nothing drawn, Mouse0 draws the selected slot 0 and the dock's Index moves off 0.
		Tap(KeyCode.Mouse0);
		Assert.True(P.isDrawing);
		Assert.Equal("Draw", Hand.CurrentState);
		Assert.True(P.Tools[0].activeSelf);
		Assert.Equal(1, dock.GetInteger("Index"));
		// Q cycles forward through owned slots only, and Z backward.
		Tap(KeyCode.Q);
		Assert.Equal(1, P.EquipmentID);
		Tap(KeyCode.Q);
		Assert.Equal(4, P.EquipmentID); // 2 and 3 not owned
		Tap(KeyCode.Q);
		Assert.Equal(0, P.EquipmentID);
		Tap(KeyCode.Z);
		Assert.Equal(4, P.EquipmentID); // wraps back to the last owned
		// X holsters: the hand plays Holst and the dock's Index returns to 0.
		Tap(KeyCode.X);
		Assert.False(P.isDrawing);
		Assert.Equal("Holst", Hand.CurrentState);
		Assert.Equal(0, dock.GetInteger("Index"));
		Tap(KeyCode.Q); // draws again instead of cycling
		Assert.True(P.isDrawing);
		Assert.Equal(4, P.EquipmentID);
		NoErrors();
	}

	[Fact]
	public void EquipToolSearchesForwardsBackwardsAndFallsBackToTheLiker()
	{
		// The liker (slot 0) starts unowned, so EquipTool(1) ends on 0 even though 1 is owned.
		Level(null, 1, 4);
		P.EquipTool(1);
		Assert.Equal(0, P.EquipmentID); // nothing without the liker
		P._liker.Acquired = true;
		// Forward search from 2: slots 2 and 3 are unowned, so it lands on 4.
		P.EquipTool(2);
		Assert.Equal(4, P.EquipmentID);
		// Slot 5 is unowned and nothing follows it, so selection falls back to 0.
		P.EquipTool(5);
		Assert.Equal(0, P.EquipmentID);
		// Backward search from 3 passes unowned 3 and 2 and stops on 1.
		P.EquipTool(3, true);
		Assert.Equal(1, P.EquipmentID);
		P.EquipTool(-1);
		Assert.Equal(0, P.EquipmentID); // wraps to 5, not owned, falls back
		// Backward from -1 wraps to 5, which is unowned, and then steps back to 4.
		P.EquipTool(-1, true);
		Assert.Equal(4, P.EquipmentID);
		// With slot 1 no longer owned, the backward search from 3 reaches the liker, and only the
		// liker's object stays active.
		P.Tools[1].GetComponent<IWeapon>().Acquired = false;
		P.EquipTool(3, true);
		Assert.Equal(0, P.EquipmentID);
		Assert.True(P.Tools[0].activeSelf);
		Assert.Equal(1, P.Tools.Count(t => t.activeSelf));
		// GoodbyeBrokenReality clears Acquired on every tool, the liker included.
		P.GoodbyeBrokenReality();
		Assert.All(P.Tools, t => Assert.False(t.GetComponent<IWeapon>().Acquired));
		NoErrors();
	}

	[Fact]
	public void EachUseLocksInteractionForItsToolsTime()
	{
		// Every slot is owned so the loop can draw each one; times[slot] is the lockout each Use
		// is expected to set.
		Level(null, 0, 1, 2, 3, 4, 5);
		float[] times = { 0.2f, 0.2f, 0.2f, 0.1f, 1f, 0.75f };
		foreach (int slot in new[] { 0, 1, 2, 3, 5, 4 }) // the raised camera blocks changing tools
		{
			Draw(slot);
			P.Use();
			Assert.False(P.CanInteract);
			// The lock must still hold 0.04 s before its time and be gone 0.02 s after; for slot 4
			// that is locked at 0.96 and free by 1.02.
			Host.Run(times[slot] - 0.04f);
			Assert.False(P.CanInteract);
			Host.Run(0.06f);
			Assert.True(P.CanInteract, "slot " + slot);
		}
		// AltUse with slot 4 still out locks for about half a second: locked at 0.46, free by
		// 0.52.
		P.AltUse();
		Host.Run(0.46f);
		Assert.False(P.CanInteract);
		Host.Run(0.06f);
		Assert.True(P.CanInteract);
		NoErrors();
	}

}

public class PickupPlayerTests : PlayerTest
{
	[Fact]
	public void WalkingIntoThePickupGrantsAndDrawsTheLiker()
	{
		Level();
		// The variable starts true so that its being false afterwards shows the pickup wrote it.
		DialogueLua.SetVariable("liker", true);
		// Twelve frames of W carry the player from z 0 into the pickup's trigger at z 2.
		Host.Hold(KeyCode.W, 12);
		Host.Run(0.4f);
		Assert.Equal(new[] { "GOT LIKER" }, DialogueManager.Alerts);
		Assert.False(DialogueLua.GetVariable("liker").AsBool);
		Assert.Contains("Play_sx_player_equipment_liker_fanfare", AkSoundEngine.Posted);
		// The pickup records the liker as owned in EquipmentChecker, removes itself and leaves the
		// liker drawn with the dock updated.
		Assert.Equal(1, P.EquipmentChecker.Equipment[0]);
		Assert.Null(GameObject.Find(DomoLevel.PickupName));
		Assert.True(P.isDrawing);
		Assert.True(P.Tools[0].activeSelf);
		Assert.Equal(1, DomoLevel.UI._Dock.GetComponent<Animator>().GetInteger("Index"));
		NoErrors();
	}

	[Fact]
	public void LikedPickupsGrantToolsAndUpgrades()
	{
		// The katana pickup sits in the ray; the card starts at x 20, out of it, until it is moved
		// in. Slots 0 and 2 are owned.
		WeaponPickup katana = null, card = null;
		Level(() =>
		{
			katana = Ahead("[Pickup]Katana").AddComponent<WeaponPickup>();
			katana.Type = WeaponPickup.WeaponType.Katana;
			katana.Variable = "katana";
			card = Thing("[Pickup]Platinum", 20f, 1.8f, 1.5f, false, 0.5f).AddComponent<WeaponPickup>();
			card.Type = WeaponPickup.WeaponType.BulletTime;
			card.Variable = "platinum";
		}, 0, 2);
		// Liking the katana pickup grants it and switches to it, so EquipmentID becomes 1.
		Draw(0);
		P.Use();
		Host.Step();
		Assert.Contains("GOT KATANA", DialogueManager.Alerts);
		Assert.Equal(1, P.EquipmentID);
		Assert.Equal(1, P.EquipmentChecker.Equipment[1]);
		Assert.Null(GameObject.Find("[Pickup]Katana"));
		// Draw(0) brings the liker back before the card pickup is liked; granting the platinum
		// upgrade sets the card's slow mode and switches to slot 2.
		card.transform.position = new Vector3(0f, 1.8f, 1.5f);
		Draw(0);
		P.Use();
		Host.Step();
		Assert.Contains("GOT PLATINUM CARD", DialogueManager.Alerts);
		Assert.True(P._card.isSlow);
		Assert.True(DomoLevel.ScreenController.isMegaCard);
		Assert.Equal(1, P.EquipmentChecker.Equipment[7]);
		Assert.Equal(2, P.EquipmentID);
		NoErrors();
	}

}

public class LikerPlayerTests : PlayerTest
{
	[Fact]
	public void LikerHandsTheClickToEachInteractive()
	{
		// Every interactive is parked at x 40 to 48, out of the ray, until UseOn brings it in.
		GameObject chest = null, dish = null, client = null, npc = null, book = null;
		List<GameObject> held = new List<GameObject>();
		Level(() =>
		{
			chest = Thing("Chest", 40f, 1f, 0f);
			chest.AddComponent<RarChest>().Likes = 3;
			dish = Thing("Dish", 42f, 1f, 0f);
			dish.AddComponent<Dish>().Dishes = new List<GameObject> { new GameObject("D0"), new GameObject("D1") };
			client = Thing("Client", 44f, 1f, 0f);
			HungryClient hungry = client.AddComponent<HungryClient>();
			hungry.Wish = 1;
			hungry.variable = "fed";
			hungry.Icon = new GameObject("Icon").AddComponent<SpriteRenderer>();
			hungry.HeartIcon = new GameObject("Heart");
			npc = Thing("Npc", 46f, 1f, 0f);
			HapinessNPC happy = npc.AddComponent<HapinessNPC>();
			happy.WishIDs = new List<int> { 5, 6 };
			happy.Variable = "happy";
			happy.Icon = new GameObject("NpcIcon");
			happy.Icon.AddComponent<SpriteRenderer>();
			book = Thing("Book", 48f, 1f, 0f);
			book.AddComponent<Book>().ID = 1;
			// Two inactive entries each in Books and Alerts let Book ID 1 index Books[1]; two Held
			// objects do the same for HoldingID.
			DomoLevel.UI.Books.AddRange(new[] { new GameObject("Book0"), new GameObject("Book1") });
			DomoLevel.UI.Alerts.AddRange(new[] { new GameObject("Alert0"), new GameObject("Alert1") });
			foreach (GameObject go in DomoLevel.UI.Books.Concat(DomoLevel.UI.Alerts))
			{
				go.SetActive(false);
			}
			for (int i = 0; i < 2; i++)
			{
				held.Add(new GameObject("Held" + i));
			}
		}, 0);
		P._liker.Hold = held;
		Draw(0);
		// 0.8 s is waited here instead of the default, and the chest's 3 likes then show in
		// ScreenController._likes.
		UseOn(chest, 0.8f);
		Assert.Equal(3, DomoLevel.ScreenController._likes);
		// After SpawnDish(1), liking the dish makes the liker hold item 1, showing held[1].
		dish.GetComponent<Dish>().SpawnDish(1);
		UseOn(dish);
		Assert.Equal(1, P._liker.HoldingID);
		Assert.True(held[1].activeSelf);
		// The client's Wish 1 matches the held item, so it is fed, shows its heart, and the
		// liker's hand empties (HoldingID -1).
		UseOn(client);
		Assert.True(DialogueLua.GetVariable("fed").AsBool);
		Assert.True(client.GetComponent<HungryClient>().HeartIcon.activeSelf);
		Assert.Equal(-1, P._liker.HoldingID);
		// Wishes 5 and 6 are added to match the NPC's WishIDs, which are emptied once it is liked.
		P.AddWish(5);
		P.AddWish(6);
		UseOn(npc);
		Assert.True(DialogueLua.GetVariable("happy").AsBool);
		Assert.Empty(npc.GetComponent<HapinessNPC>().WishIDs);
		Assert.Equal(-1, P._liker.HoldingID);
		UseOn(book);
		Assert.True(DomoLevel.UI.Books[1].activeSelf);
		Assert.False(P.Active); // the book shows as an alert
		NoErrors();
	}

	[Fact]
	public void LikedSceneTransitionSavesTheLevelAndMainResumes()
	{
		GameObject main = null, axis = null;
		// Level number 3 is saved before the level is built, so the Main transition has a saved
		// level to return to.
		Dalralia.DataManager.Prefs.EzPrefs.Save(3, "levenumber");
		Level(() =>
		{
			main = Thing("ToMain", 40f, 1f, 0f);
			main.AddComponent<SceneTransition>().Scene = "Main";
			axis = Thing("ToAxis", 42f, 1f, 0f);
			axis.AddComponent<SceneTransition>().Scene = "04Axis";
		}, 0);
		Draw(0);
		// Liking the Main transition names the next scene, turns the object off and leaves
		// levenumber at 3.
		UseOn(main, 0.05f);
		Assert.Equal("03Atlantis", P.NEXTSCENE);
		Assert.False(main.activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("levenumber"));
		// Waits out the lockout so the second use counts; the 04Axis transition saves 4 and, after
		// 4 s, becomes the active scene.
		Host.Run(0.25f);
		UseOn(axis, 0.05f);
		Assert.Equal(4, PlayerPrefs.GetInt("levenumber"));
		Host.Run(4f);
		Assert.Equal("04Axis", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		NoErrors();
	}
}

public class KatanaPlayerTests : PlayerTest
{
	/// <summary>
	/// A kinematic Rigidbody keeps the piece from falling while it waits at x 40; vandal adds
	/// Vandalizable.
	/// </summary>
	static GameObject Breakable(string name, bool vandal)
	{
		GameObject go = Thing(name, 40f, 1.8f, 0f, false, 0.5f);
		go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<FracturedObject>();
		if (vandal)
		{
			go.AddComponent<Vandalizable>();
		}
		return go;
	}

	[Fact]
	public void VandalMilestonesCountOnlyVandalizableBreaks()
	{
		List<GameObject> things = new List<GameObject>();
		// Twenty-five breakables, all Vandalizable except index 3.
		Level(() => { for (int i = 0; i < 25; i++) things.Add(Breakable("Thing" + i, i != 3)); }, 0, 1);
		Draw(1);
		foreach (GameObject thing in things)
		{
			thing.transform.position = new Vector3(0f, 1.8f, 1.5f);
			Host.Step();
			// Sending the hand's event directly skips Use and its lockout, so each piece breaks in
			// a single step.
			P.Hand.SendMessage("DispatchKatanaed"); // the swing's event, as the hand's Animator sends it
		}
		Assert.Equal(new[] { "MESSAGE DELIVERED", "MESSAGE REAFFIRMED", "ENOUGH", "LEAVE THIS ONE", "RESPECT+" }, DialogueManager.Alerts);
		Assert.Equal(1, Count(AkSoundEngine.Posted, "play_sx_elements_brokenglass"));
		Assert.Equal(4, Count(AkSoundEngine.Posted, "play_sx_questadded"));
		// Every piece, vandalizable or not, breaks exactly once and loses its collider, and after
		// 5.2 s each has added one like: 25 in all.
		Assert.All(things, t => Assert.True(t.GetComponent<FracturedObject>().Explosions == 1 && !t.GetComponent<BoxCollider>().enabled));
		Host.Run(5.2f);
		Assert.Equal(25, DomoLevel.ScreenController._likes);
		NoErrors();
	}

	[Fact]
	public void SwingSlicesVandalizesAndBreaksWhatItReaches()
	{
		// The four targets start at x 40 to 48 and are brought into the ray one at a time by UseOn
		// with the katana drawn.
		GameObject slice = null, vandal = null, laser = null, weed = null;
		LaserGenerator gen = null;
		Level(() =>
		{
			slice = Thing("Slice", 40f, 1.8f, 0f, false, 0.5f);
			slice.AddComponent<Prop>().CanSlice = true;
			vandal = Thing("Poster", 42f, 1.8f, 0f, false, 0.5f);
			vandal.AddComponent<Prop>().Vandalizable = true;
			laser = Thing("Generator", 44f, 1.8f, 0f, false, 0.5f);
			gen = laser.AddComponent<LaserGenerator>();
			gen.On = new GameObject("On");
			gen.Off = new GameObject("Off");
			gen.Off.SetActive(false);
			GameObject wall = Thing("Wall", 46f, 1f, 0f, true);
			wall.AddComponent<LaserWall>().TeleportPad = new GameObject("Pad");
			gen.LaserWalls = new List<LaserWall> { wall.GetComponent<LaserWall>() };
			weed = Thing("Weed", 48f, 1.8f, 0f, false, 0.5f);
			weed.AddComponent<MotorWeed>();
		}, 0, 1);
		Draw(1);
		foreach (GameObject go in new[] { slice, vandal, laser, weed })
		{
			UseOn(go);
		}
		// A sliceable Prop is destroyed, so Unity's == reports it as null.
		Assert.True(slice == null);
		Assert.False(vandal.GetComponent<Prop>().Vandalizable);
		// Cutting the generator swaps On for Off and deactivates the laser walls it lists.
		Assert.True(gen.Off.activeSelf);
		Assert.False(gen.On.activeSelf);
		Assert.False(gen.LaserWalls[0].gameObject.activeSelf);
		Assert.True(weed.GetComponent<MotorWeed>().Dead);
		Assert.False(weed.activeSelf);
		NoErrors();
	}
}

public class CardPlayerTests : PlayerTest
{
	[Fact]
	public void CardBuysAPropAndPunchesAnATM()
	{
		// The lamp sits in the ray with price 100; the ATM waits at x 40 with 2 likes.
		GameObject prop = null, atm = null;
		Level(() =>
		{
			prop = Ahead("Lamp");
			Prop p = prop.AddComponent<Prop>();
			p.CanPurchase = true;
			p.Price = 100;
			atm = Thing("ATM", 40f, 1.8f, 0f, false, 0.5f);
			atm.AddComponent<ATM>().Likes = 2;
		}, 0, 2);
		int money = DomoLevel.ScreenController.AccountMoney;
		Draw(2);
		// Right after the tap the hand is in CreditCarded and the lamp still exists; the purchase
		// completes over the next 0.25 s.
		Tap(KeyCode.Mouse0);
		Assert.Equal("CreditCarded", Hand.CurrentState);
		Assert.True(prop != null);
		Host.Run(0.25f);
		Assert.True(prop == null);
		Assert.Equal(100, P.JustBought);
		// The purchase takes exactly the price from AccountMoney, 100 here, and JustBought records
		// it.
		Assert.Equal(money - 100, DomoLevel.ScreenController.AccountMoney);
		Assert.Contains("play_sx_player_equipment_creditcard_buy", AkSoundEngine.Posted);
		UseOn(atm);
		// Punching the ATM moves one like from it to the player: 2 becomes 1 and _likes becomes 1.
		Assert.Equal(1, atm.GetComponent<ATM>().Likes);
		Assert.Equal(1, DomoLevel.ScreenController._likes);
		NoErrors();
	}

	[Fact]
	public void CardBuysOnlyWhatItAllowsAndCovers()
	{
		// Three refusals: a price above the account, a Prop without CanPurchase, and an ATM with
		// no likes set.
		GameObject dear = null, closed = null, empty = null;
		Level(() =>
		{
			dear = Thing("Dear", 40f, 1.8f, 0f, false, 0.5f);
			Prop d = dear.AddComponent<Prop>();
			d.CanPurchase = true;
			d.Price = 3001;
			closed = Thing("Closed", 42f, 1.8f, 0f, false, 0.5f);
			closed.AddComponent<Prop>().Price = 1;
			empty = Thing("EmptyATM", 44f, 1.8f, 0f, false, 0.5f);
			empty.AddComponent<ATM>();
		}, 0, 2);
		Draw(2);
		foreach (GameObject go in new[] { dear, closed, empty })
		{
			UseOn(go);
			// Each target survives its use, so nothing was bought or taken.
			Assert.True(go != null);
		}
		Assert.Equal(0, P.JustBought);
		Assert.Equal(0, DomoLevel.ScreenController._likes);
		Assert.DoesNotContain("play_sx_player_equipment_creditcard_buy", AkSoundEngine.Posted);
		NoErrors();
	}

	[Fact]
	public void PlatinumAltUseRunsDrunkThenFireAndCannotRestart()
	{
		Level(null, 0, 2);
		// Setting isSlow directly stands for the platinum upgrade granted by the card pickup.
		P._card.isSlow = true;
		Draw(2);
		// Mouse1 is the card's alt use: it slows time to 0.3 and shows the drunk effect first.
		Host.Hold(KeyCode.Mouse1, 1);
		Host.Step();
		Assert.Equal(0.3f, Time.timeScale, 3);
		Assert.True(P.EyeOfDrunk.gameObject.activeSelf);
		Assert.False(P.CardFire.activeSelf);
		// 2.9 / 0.3 is about 9.67 s of host time; at 0.3 speed, 0.5 more host seconds adds about
		// 0.15 s, so the drunk phase ends between 2.9 and 3.05 s.
		Host.Run(2.9f / 0.3f); // 2.9 s of slowed time
		Assert.True(P.EyeOfDrunk.gameObject.activeSelf);
		Host.Run(0.5f);
		Assert.False(P.EyeOfDrunk.gameObject.activeSelf);
		Assert.True(P.CardFire.activeSelf);
		Assert.Equal(1f, Time.timeScale, 3);
		P.AltUse(); // within the 10 s: no restart
		Host.Step();
		Assert.Equal(1f, Time.timeScale, 3);
		Assert.False(P.EyeOfDrunk.gameObject.activeSelf);
		// The fire phase holds through 6.6 more seconds and is gone 0.5 s later; only then does
		// AltUse start the drunk phase again.
		Host.Run(6.6f);
		Assert.True(P.CardFire.activeSelf);
		Host.Run(0.5f);
		Assert.False(P.CardFire.activeSelf);
		P.AltUse();
		Host.Step();
		Assert.True(P.EyeOfDrunk.gameObject.activeSelf);
		NoErrors();
	}
}

public class PointerPlayerTests : PlayerTest
{
	/// <summary>
	/// Set by HookLevel's build callback and moved around by the tests.
	/// </summary>
	GameObject hook, near, plain;

	// Behind the player: a hookable Prop 7.5 away, a hookable one too near (1.7) and a plain Prop.
	void HookLevel()
	{
		// The hook is 8 units behind the player, and near and plain wait off to the side; slots 0
		// and 3 are owned.
		Level(() =>
		{
			hook = Thing("Hook", 0f, 1.8f, -8f);
			Prop p = hook.AddComponent<Prop>();
			p.CanHookshot = true;
			p.HookHoldTime = 0.5f;
			near = Thing("Near", 40f, 1.8f, 0f);
			near.AddComponent<Prop>().CanHookshot = true;
			plain = Thing("Plain", 42f, 1.8f, 0f);
			plain.AddComponent<Prop>();
		}, 0, 3);
		// Turning 180 and then releasing the rotation leaves the camera facing -z, toward the
		// hook.
		P.DMTroncoRotateXd(new Vector3(0f, 180f, 0f));
		P.RestaurarADios();
		Draw(3);
	}

	CharacterMotor Motor { get { return P.GetComponent<CharacterMotor>(); } }

	[Fact]
	public void UsePullsThePlayerToTheMarkedProp()
	{
		HookLevel();
		Assert.True(P._Target.activeSelf);
		// The marker sits on the hook's near face: a unit box centred at z -8 has that face at z
		// -7.5.
		Assert.True(Near(P._Target.transform.position, new Vector3(0f, 1.8f, -7.5f)));
		Tap(KeyCode.Mouse0);
		Assert.False(P._Target.activeSelf);
		Assert.Equal(0f, Motor.movement.gravity);
		Assert.Equal("Hookshoted", Hand.CurrentState);
		// Within 0.1 s the pull widens the field of view past 65.
		Host.Run(0.1f);
		Assert.True(Camera.main.fieldOfView > 65f);
		Host.Run(0.2f);
		// Past z -6.5 the player has reached the hook and stays held with gravity off and movement
		// disabled.
		Assert.True(P.transform.position.z < -6.5f);
		Assert.Equal(0f, Motor.movement.gravity);
		Assert.False(P.ActiveMovement);
		// The hold lasts the Prop's HookHoldTime from arrival, long before the 3 s fallback.
		Host.Run(0.6f);
		Assert.Equal(25f, Motor.movement.gravity);
		Assert.True(P.ActiveMovement);
		NoErrors();
	}

	[Fact]
	public void MarkerOnlyOnAHookablePropInRangeAndFallbackEndsAStuckPull()
	{
		HookLevel();
		Vector3 start = P.transform.position;
		// The hook is moved out of the ray so the near and plain Props are the only candidates.
		hook.transform.position = new Vector3(40f, 1.8f, 3f);
		foreach (GameObject go in new[] { near, plain })
		{
			// near goes to z -2, too close to hook, and plain to z -8, hookable by distance but
			// not flagged; neither shows the marker nor pulls.
			go.transform.position = new Vector3(0f, 1.8f, go == near ? -2f : -8f);
			Host.Step();
			Assert.False(P._Target.activeSelf);
			P.Use();
			Host.Run(0.15f);
			Assert.Equal(20f, Motor.movement.gravity); // the motor's own, never hooked
			go.transform.position = new Vector3(44f, 1.8f, 0f);
		}
		Assert.True(Near(P.transform.position, start, 0.05f));
		hook.transform.position = new Vector3(0f, 1.8f, -8f);
		Host.Step();
		P.Use();
		Host.Step();
		// The pull has started but its target leaves, so only the fallback can end it: gravity is
		// still 0 at about 2.8 s and back to 25 by about 3.05 s.
		hook.transform.position = new Vector3(40f, 1.8f, 3f); // gone before the player gets there
		Host.Run(2.8f);
		Assert.Equal(0f, Motor.movement.gravity);
		Host.Run(0.25f);
		Assert.Equal(25f, Motor.movement.gravity);
		NoErrors();
	}
}

public class CameraPlayerTests : PlayerTest
{
	[Fact]
	public void RaiseShootAndLowerTheCamera()
	{
		GameObject point = null;
		// The Campoint sits in the ray; slots 0 and 4 are owned.
		Level(() => { point = Ahead("Campoint"); point.AddComponent<Campoint>(); }, 0, 4);
		Animator dock = DomoLevel.UI._Dock.GetComponent<Animator>();
		Draw(4);
		// Mouse0 raises the camera: after 0.35 s its UI shows, the dock's Index is 0 and the
		// Selector is off.
		Tap(KeyCode.Mouse0);
		Assert.Equal("CamPrep", Hand.CurrentState);
		Host.Run(0.35f);
		Assert.True(P.isHoldingCam());
		Assert.True(DomoLevel.UI.CameraUI.activeSelf);
		Assert.Equal(0, dock.GetInteger("Index"));
		Assert.False(P.GetComponent<Selector>().enabled);
		// One second waits out the raise's lockout before the shot, which marks the Campoint as
		// taken.
		Host.Run(1f);
		Tap(KeyCode.Mouse0);
		Assert.Contains("play_sx_player_equipment_camera_shoot", AkSoundEngine.Posted);
		Assert.True(point.GetComponent<Campoint>().Taken);
		Host.Run(1f);
		// Mouse1 lowers it, and after 0.35 s the UI hides and the dock's Index returns to 1.
		Tap(KeyCode.Mouse1);
		Assert.Equal("CamHolst", Hand.CurrentState);
		Host.Run(0.35f);
		Assert.False(P.isHoldingCam());
		Assert.False(DomoLevel.UI.CameraUI.activeSelf);
		Assert.Equal(1, dock.GetInteger("Index"));
		NoErrors();
	}

	[Fact]
	public void ChangeWeaponWhileRaisedTogglesTheLensAndALensShotRevealsLinerPoints()
	{
		GameObject point = null, eye = null;
		int seen = 0;
		Level(() =>
		{
			point = Ahead("LinerPoint");
			point.AddComponent<LinerPoint>();
			eye = Thing("Eye", 40f, 1.8f, 0f, false, 0.5f);
			// The eye waits at x 40 and, with Destroy set, is expected to disappear when shot.
			eye.AddComponent<EyeOfTruthObj>().Destroy = true;
		}, 0, 4);
		point.GetComponent<LinerPoint>().OnSeen += s => seen++;
		// These two flags make the player own the lens.
		P._rainbow_cam.isEye = true;
		P._rainbow_cam.isilluminatilens = true;
		Draw(4);
		P.Use();
		// 1.05 s covers the 1 s lockout after raising, so the Q that follows is handled.
		Host.Run(1.05f);
		// With the camera raised, Q toggles the lens instead of cycling tools: EquipmentID stays 4
		// and FilterID goes to 1.
		Tap(KeyCode.Q);
		Assert.Equal(4, P.EquipmentID);
		Assert.Equal(1, P._rainbow_cam.FilterID);
		Assert.True(P.isTruthing);
		Assert.True(P.EyeOfTruth.activeSelf);
		Assert.True(P.IlluminatiClues.activeSelf);
		Assert.Equal(Color.red, P.Reticle.color);
		Assert.Equal(0.15f, P.Reticle.transform.localScale.x, 3);
		Assert.Contains("play_sx_aquanet_glitchlense_loop", AkSoundEngine.Posted);
		Assert.Equal(0, seen);
		// A lens shot raises OnSeen on the LinerPoint in the ray during the Use call itself, with
		// no step needed.
		P.Use();
		Assert.Equal(1, seen);
		Host.Run(0.15f);
		// A second Q turns the lens off, and the reticle turns white again.
		Tap(KeyCode.Q);
		Assert.False(P.EyeOfTruth.activeSelf);
		Assert.False(P.IlluminatiClues.activeSelf);
		Assert.Equal(Color.white, P.Reticle.color);
		point.transform.position = new Vector3(44f, 0f, 0f);
		eye.transform.position = new Vector3(0f, 1.8f, 1.5f);
		Host.Step();
		P.Use(); // a plain shot with the lens owned
		Assert.False(eye.activeSelf);
		Host.Run(0.15f);
		Tap(KeyCode.Q);
		// The Q just before turns the lens back on; lowering with Mouse1 then clears it and resets
		// FilterID to 0.
		Tap(KeyCode.Mouse1); // lowering with the lens on turns it off
		Host.Run(0.35f);
		Assert.False(P.EyeOfTruth.activeSelf);
		Assert.Equal(0, P._rainbow_cam.FilterID);
		NoErrors();
	}
}

public class BookmarkPlayerTests : PlayerTest
{
	[Fact]
	public void BookmarkAndReturn()
	{
		// Slots 0 and 5 are owned; drawing slot 5 shows the delete prompt.
		Level(null, 0, 5);
		Draw(5);
		Assert.True(P.PromptDeleteBookmarker.activeSelf);
		// The first use places the bookmark under the Floor object at the player's spot (0,1,0).
		Tap(KeyCode.Mouse0);
		Assert.True(P._Bookmark.activeSelf);
		Assert.Equal("Floor", P._Bookmark.transform.parent.name);
		Assert.True(Near(P._Bookmark.transform.position, new Vector3(0f, 1f, 0f)));
		Assert.Equal("Add", P.BookmarkerTool.CurrentState);
		// Strafing and turning 90 degrees move the player away; the second use returns it near x
		// 0, resets yaw to 0 and hides the bookmark.
		Host.Hold(KeyCode.D, 5);
		P.DMTroncoRotateXd(new Vector3(0f, 90f, 0f));
		P.RestaurarADios();
		Host.Run(0.8f);
		Tap(KeyCode.Mouse0);
		Assert.True(P.transform.position.x < 0.2f && P.transform.position.y > 2.5f);
		Assert.Equal(0f, P.transform.eulerAngles.y, 1);
		Assert.False(P._Bookmark.activeSelf);
		Assert.Equal("Del", P.BookmarkerTool.CurrentState);
		NoErrors();
	}

	[Fact]
	public void AltUseAndExpiryDeleteTheBookmark()
	{
		Level(null, 0, 5);
		Draw(5);
		P.Use();
		Host.Run(0.8f);
		// AltUse deletes the bookmark at once; 0.55 s passes before the next placement.
		P.AltUse();
		Assert.False(P._Bookmark.activeSelf);
		Host.Run(0.55f);
		P.Use();
		Host.Run(0.8f);
		Assert.True(P._Bookmark.activeSelf);
		try
		{
			// Five-second frames and fixed steps run game time quickly: the bookmark is still
			// there after 11 steps (55 s) and gone after 13 (65 s).
			Host.FrameTime = 5f;
			Time.fixedDeltaTime = 5f;
			Host.Step(11);
			Assert.True(P._Bookmark.activeSelf);
			Host.Step(2);
			Assert.False(P._Bookmark.activeSelf);
		}
		finally
		{
			// Restored in finally so the defaults of 60 frames a second and 0.02 fixed step hold
			// even if an assertion above fails.
			Host.FrameTime = 1f / 60f;
			Time.fixedDeltaTime = 0.02f;
		}
		// Switching to the liker hides the bookmarker's delete prompt.
		P.EquipTool(0);
		Host.Step();
		Assert.False(P.PromptDeleteBookmarker.activeSelf);
		NoErrors();
	}
}

public class ZonePlayerTests : PlayerTest
{
	[Fact]
	public void ZonesDoTheirPartInTheCodesOrder()
	{
		GameObject water = null, title = null, both = null, train = null, glitch = null, rot = null;
		Level(() =>
		{
			water = Zone("Water");
			OBRAZOWater ow = water.AddComponent<OBRAZOWater>();
			// Entering the water caps fall speed at 5 and stops the player; after TimeUntilMove
			// (0.5 s) Speed is 2 and the cap 25.
			ow.NewMaxFall = 5f;
			ow.TimeUntilMove = 0.5f;
			title = Zone("Title");
			Titler t = title.AddComponent<Titler>();
			t.Title = "THE MALL";
			t.Duration = 1f;
			both = Zone("Both"); // a title that also says PickAndDestroy: only the title counts
			both.AddComponent<Titler>().Title = "BOTH";
			both.AddComponent<PickAndDestroy>();
			glitch = Zone("Glitch");
			glitch.AddComponent<OBRAZOGlitchABit>();
			rot = Zone("Rot");
			rot.AddComponent<RotEvalu>();
		}, 0);
		Enter(water);
		Assert.Equal(5f, P.GetComponent<CharacterMotor>().movement.maxFallSpeed);
		Assert.Equal(0f, P.Speed);
		Host.Run(0.5f);
		Assert.Equal(2f, P.Speed);
		Assert.Equal(25f, P.GetComponent<CharacterMotor>().movement.maxFallSpeed);
		Leave(water);
		// The title zone becomes the player's current Titler, moves itself past x 900 and sets the
		// dialogue variable title.
		Enter(title);
		Assert.Same(title.GetComponent<Titler>(), P._Titler);
		Assert.True(title.transform.position.x > 900f);
		Assert.True(DialogueLua.GetVariable("title").AsBool);
		// A zone with both a Titler and a PickAndDestroy is not destroyed, but its title replaces
		// the current one.
		Enter(both);
		Assert.True(both != null);
		Assert.Equal("BOTH", P._Titler.Title);
		Enter(glitch);
		Assert.True(Camera.main.GetComponent<CameraFilterPack_FX_Glitch1>().enabled);
		Leave(glitch);
		Assert.False(Camera.main.GetComponent<CameraFilterPack_FX_Glitch1>().enabled);
		// The rot zone records the player's yaw on entry, 90 here.
		P.DMTroncoRotateXd(new Vector3(0f, 90f, 0f));
		Enter(rot);
		Assert.Equal(90f, rot.GetComponent<RotEvalu>().XX, 1);
		NoErrors();
	}

	[Fact]
	public void TeleportTriangleAndBookmarkZones()
	{
		GameObject portal = null, laser = null, tri1 = null, tri2 = null, del = null, act = null;
		Level(() =>
		{
			portal = Zone("Portal");
			// The portal sends the player to its Destiny at (5,1,8) and sets yaw to its Rotation
			// of 270.
			Portal p = portal.AddComponent<Portal>();
			p.Destiny = new GameObject("Destiny");
			p.Destiny.transform.position = new Vector3(5f, 1f, 8f);
			p.Rotation = new Vector3(0f, 270f, 0f);
			laser = Zone("Laser");
			// The laser wall teleports the player to its pad's x of -5; the portal and the laser
			// each post the teleporter sound once.
			laser.AddComponent<LaserWall>().TeleportPad = new GameObject("Pad");
			laser.GetComponent<LaserWall>().TeleportPad.transform.position = new Vector3(-5f, 0f, 8f);
			act = new GameObject("Revealed");
			act.SetActive(false);
			tri1 = Zone("Tri1");
			tri1.AddComponent<IlluminatiTriangle>().ObjToAct = act;
			tri2 = Zone("Tri2");
			tri2.AddComponent<IlluminatiTriangle>();
			del = Zone("Del");
			del.AddComponent<Bookmarkdelete>();
		}, 0, 5);
		Enter(portal);
		Assert.True(Near(P.transform.position, new Vector3(5f, 1f, 8f), 0.1f));
		Assert.Equal(270f, P.transform.eulerAngles.y, 1);
		Enter(laser);
		Assert.Equal(-5f, P.transform.position.x, 1);
		Assert.Equal(2, Count(AkSoundEngine.Posted, "play_sx_ui_genericteleporter"));
		// A second passes first; the first triangle then counts, reveals ObjToAct, removes itself
		// and raises an alert.
		Host.Run(1f);
		Enter(tri1);
		Assert.Equal(1, DialogueLua.GetVariable("levelillus").AsInt);
		Assert.True(act.activeSelf);
		Assert.True(tri1 == null);
		Assert.Contains("TRIANGLE FOUND", DialogueManager.Alerts);
		// A second triangle within 2 s does not count; after leaving and waiting 2 s it raises
		// levelillus to 2.
		Enter(tri2); // within the 2 s guard
		Assert.Equal(1, DialogueLua.GetVariable("levelillus").AsInt);
		Leave(tri2);
		Host.Run(2f);
		Enter(tri2);
		Assert.Equal(2, DialogueLua.GetVariable("levelillus").AsInt);
		// A bookmark is placed and then deleted by the Bookmarkdelete zone.
		Draw(5);
		P.Use();
		Host.Step();
		Assert.True(P._Bookmark.activeSelf);
		Enter(del);
		Assert.False(P._Bookmark.activeSelf);
		NoErrors();
	}

	[Fact]
	public void SceneTransitionZoneSavesAndLeaves()
	{
		GameObject domo = null, end = null;
		Level(() =>
		{
			domo = Zone("ToDomo");
			domo.AddComponent<SceneTransition>().Scene = "02Domo";
			end = Zone("ToEnd");
			end.AddComponent<SceneTransition>().Scene = "000End";
		}, 0);
		// Entering the 02Domo transition saves posdomo and levenumber and leaves brokensave unset.
		Enter(domo);
		Assert.Equal(11, PlayerPrefs.GetInt("posdomo"));
		Assert.Equal(2, PlayerPrefs.GetInt("levenumber"));
		Assert.False(PlayerPrefs.HasKey("brokensave"));
		Leave(domo);
		// The 000End transition sets brokensave, and 4 s later its scene is active.
		Enter(end);
		Assert.True(PlayerPrefs.HasKey("brokensave"));
		Host.Run(4f);
		Assert.Equal("000End", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
		NoErrors();
	}
}

public class TalkPlayerTests : PlayerTest
{
	[Fact]
	public void TalkLocksThePlayerAndFreesItAfter()
	{
		Level(null, 0);
		Draw(0);
		GameObject reticle = GameObject.Find("Reticle");
		// Starting a talk hides the reticle and turns off movement, interaction and the head
		// animator.
		P.OnDispatchStartTalk();
		Assert.False(reticle.activeSelf);
		Assert.False(P.ActiveMovement);
		Assert.False(P.CanInteract);
		Assert.False(P.HeadAnimator.enabled);
		// Holding W for 0.3 s leaves z at 0, and the hand is holstered.
		Host.Hold(KeyCode.W, 5);
		Host.Run(0.3f);
		Assert.Equal(0f, P.transform.position.z, 2);
		Assert.Equal("Holst", Hand.CurrentState);
		// The camera is moved off its rest height so the finish can be seen to restore it to y
		// 0.8.
		Camera.main.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0f, 0.3f, 0f);
		P.OnDispatchFinishTalk();
		P.FinishTalkCool();
		Assert.True(reticle.activeSelf);
		Assert.True(P.ActiveMovement);
		Assert.True(Near(Camera.main.GetComponent<RectTransform>().anchoredPosition3D, new Vector3(0f, 0.8f, 0f)));
		// The Selector stays off for about 2 s after the talk ends: still off at 1.9 s, on by 2.1
		// s.
		Host.Run(1.9f);
		Assert.False(P.GetComponent<Selector>().enabled);
		Host.Run(0.2f);
		Assert.True(P.GetComponent<Selector>().enabled);
		NoErrors();
	}
}

public class CruiseKeyPlayerTests : PlayerTest
{
	[Fact]
	public void LikedKeysCountAndOpenTheQuarterDoor()
	{
		// The keys wait at x 40 and 42; the door at x 3, 3 units from the player, tracks the
		// player within a tolerance of 5 and needs 2 keys.
		GameObject k1 = null, k2 = null;
		QuarterDoor door = null;
		Level(() =>
		{
			k1 = Thing("Key1", 40f, 1.8f, 0f, false, 0.5f);
			k1.AddComponent<CruiseKey>();
			k2 = Thing("Key2", 42f, 1.8f, 0f, false, 0.5f);
			k2.AddComponent<CruiseKey>();
			door = new GameObject("Door").AddComponent<QuarterDoor>();
			door.transform.position = new Vector3(3f, 1f, 0f);
			door.Relative = GameObject.Find("EdgeLord");
			door._Animator = door.gameObject.AddComponent<Animator>();
			door.Tolerance = 5f;
			door.StateCloser = "Near";
			door.StateFarther = "Far";
			door.KeysReq = 2;
		}, 0);
		Draw(0);
		foreach (GameObject key in new[] { k1, k2 })
		{
			// The door's Animator has no state until both keys are held.
			Assert.Null(door._Animator.CurrentState);
			UseOn(key);
			Assert.True(key == null);
		}
		// Each liked key is removed, alerts once and posts the key sound once, so CruiseKeys
		// reaches 2.
		Assert.Equal(new[] { "GOT KEY 7001", "GOT KEY 7002" }, DialogueManager.Alerts);
		Assert.Equal(2, Count(AkSoundEngine.Posted, "play_sx_cruise_keyget"));
		Assert.Equal(2, P.CruiseKeys);
		Assert.Equal("Near", door._Animator.CurrentState);
		// At x 9 the door is 9 units away, past the tolerance of 5, so it switches to Far.
		door.transform.position = new Vector3(9f, 1f, 0f);
		Host.Step();
		Assert.Equal("Far", door._Animator.CurrentState);
		// With likesreq set to 1 the door stays Far even back at 3 units.
		door.likesreq = 1;
		door.transform.position = new Vector3(3f, 1f, 0f);
		Host.Step();
		Assert.Equal("Far", door._Animator.CurrentState);
		NoErrors();
	}
}
