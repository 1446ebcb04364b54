/*
 * Runs the puzzle and minigame components end to end. Each test builds the objects a scene would
 * hold inside Host.Build, then drives them through liker clicks, dialogue sequences, Lua
 * variables, key and axis input and stepped time. It then checks object states, Lua variables,
 * alerts, posted sounds and log lines. Small static helpers create named objects, colliders and
 * gravity-free bodies, place a target in front of the camera, and read back which icons a row
 * shows. Like is only used after Domo, which leaves the camera in place and the liker acquired,
 * and each test ends by calling NoErrors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using ThrowObjects;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Puzzles and minigames: built as a scene holds them, next to the Domo player, and
/// driven by the player's liker, the sequencer, physics and the frame loop.
/// </summary>
public class PuzzleTests : GameTest
{
	/// <summary>
	/// Coordinates are applied as localPosition after parenting, so they are relative to the parent
	/// when one is given and world coordinates otherwise.
	/// </summary>
	static GameObject Obj(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// trigger true turns the collider into a trigger volume; the spy and the blender use it that
	/// way.
	/// </summary>
	static GameObject Box(string name, Transform parent = null, float x = 0f, float y = 0f, float z = 0f, bool trigger = false)
	{
		GameObject go = Obj(name, parent, x, y, z);
		go.AddComponent<BoxCollider>().isTrigger = trigger;
		return go;
	}

	/// <summary>
	/// A 0.3 unit cube with a rigidbody whose gravity is off, so it stays where it is put until a
	/// test moves it or something pushes it. It is always a root object.
	/// </summary>
	static GameObject Body(string name, float x, float y, float z)
	{
		GameObject go = Box(name, null, x, y, z);
		go.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
		go.AddComponent<Rigidbody>().useGravity = false;
		return go;
	}

	/// <summary>
	/// The check is on distance, not per axis: any vector within 0.01 units passes, and the message
	/// prints both vectors.
	/// </summary>
	static void Near(Vector3 want, Vector3 got) { Assert.True(Vector3.Distance(want, got) < 0.01f, want + " != " + got); }

	/// <summary>
	/// Each call makes a new Sprite instance, so Icons lists built from these hold distinct entries
	/// and IndexOf returns a distinct index for each.
	/// </summary>
	static Sprite Icon() { return new Sprite(); }

	static bool Lua(string name) { return DialogueLua.GetVariable(name).AsBool; }

	// The Domo level with the player walked onto the liker pickup (ending near z 4, facing +z);
	// the like-mashable ahead is put away so the view is free.
	static void Domo(Action extra = null)
	{
		// extra runs inside the same Build callback after the level is built, so it can find the
		// EdgeLord, the ScreenDomoParadisso and the liker that the level created.
		Host.Build(() => { DomoLevel.Build(); extra?.Invoke(); });
		// One second to settle, 1.5 s holding forward, then 0.3 s with the axis cleared so the
		// player has stopped before the check below.
		Host.Run(1f);
		Host.SetAxis("Vertical", 1f);
		Host.Run(1.5f);
		Host.ClearAxis("Vertical");
		Host.Run(0.3f);
		// If the walk no longer reaches the pickup, the test fails here rather than at a later
		// Like that would click nothing.
		Assert.True(DomoLevel.Player._liker.Acquired);
		GameObject.Find(DomoLevel.MashableName).SetActive(false);
	}

	/// <summary>
	/// A point d units along the main camera's forward direction, starting from the camera's
	/// position.
	/// </summary>
	static Vector3 Ahead(float d) { return Camera.main.transform.position + Camera.main.transform.forward * d; }

	// Puts the target two units in front of the player's eye and clicks the liker on it.
	static void Like(GameObject target, float distance = 2f)
	{
		// Every call puts its target at the same spot, so a test that likes two objects moves the
		// first one away before the second Like.
		target.transform.position = Ahead(distance);
		// Two steps with the target in place, then Mouse0 held for one frame, then 0.3 s for the
		// result to play out before the caller checks it.
		Host.Step(2);
		Host.Hold(KeyCode.Mouse0, 1);
		Host.Run(0.3f);
	}

	// A DarknetGuardian as the scene holds it: nine key cubes as children, three clue rows, the map,
	// the three triggers, the password objects and the map password.
	static DarknetGuardian Guardian()
	{
		// g is assigned inside the Build callback and read only after Build returns.
		DarknetGuardian g = null;
		Host.Build(() =>
		{
			GameObject root = Obj("Guardian", null, 0f, 0f, 30f);
			// The nine keys sit one unit apart along x under a root at z 30. The tests reach them
			// through g._Keys, index 0 first, and that order matches the order of the saved code
			// entries.
			for (int i = 0; i < 9; i++)
				Box("Key" + i, root.transform, i, 0f, 0f).AddComponent<DarknetKey>();
			g = root.AddComponent<DarknetGuardian>();
			// Four icons, so code values run 0 to 3: the cradle pref below uses the top value, and
			// a key wraps from 3 back to 0.
			g.Icons = new List<Sprite> { Icon(), Icon(), Icon(), Icon() };
			// Each clue row, the map and the password have nine entries, one per key, created as
			// root objects.
			g.Clue1 = Enumerable.Range(0, 9).Select(i => Obj("C1").AddComponent<SpriteRenderer>()).ToList();
			g.Clue2 = Enumerable.Range(0, 9).Select(i => Obj("C2").AddComponent<SpriteRenderer>()).ToList();
			g.Clue3 = Enumerable.Range(0, 9).Select(i => Obj("C3").AddComponent<SpriteRenderer>()).ToList();
			g.Map = Enumerable.Range(0, 9).Select(i => Obj("M").AddComponent<Image>()).ToList();
			g.Triggers = Enumerable.Range(0, 3).Select(i => Obj("Portal" + i)).ToList();
			// Triggers start inactive so the first test can see that only the matching portal is
			// turned on.
			g.Triggers.ForEach(t => t.SetActive(false));
			g.Phishpas = Obj("Phish");
			g.ErrorPas = Obj("Error");
			g.Password = Obj("MapPassword").AddComponent<MapPassword>();
			g.Password.Images = Enumerable.Range(0, 9).Select(i => Obj("P").AddComponent<Image>()).ToList();
			// The password shares the same Icons list instance, so IndexOf on either side gives
			// the same numbers.
			g.Password.Icons = g.Icons;
		});
		return g;
	}

	/// <summary>
	/// Each renderer's sprite is turned into its index in g.Icons; a sprite that is not in the
	/// list, or none, gives -1.
	/// </summary>
	static int[] Shown(IEnumerable<SpriteRenderer> row, DarknetGuardian g) { return row.Select(r => g.Icons.IndexOf(r.sprite)).ToArray(); }

	[Fact]
	public void DarknetKey_TurnedByTheLikerOpensTheMatchingPortal()
	{
		// The plinth code is 1 followed by eight zeros. One like on key 0 takes its ID from 0 to
		// 1, which is expected to complete the code.
		PlayerPrefs.SetString("plinthpass", "1,0,0,0,0,0,0,0,0");
		Domo();
		DarknetGuardian g = Guardian();
		GameObject key = g._Keys[0].gameObject;
		Like(key);
		Assert.Equal(1, g._Keys[0].ID);
		// One turn leaves the key at 90 degrees around z, compared to two decimals.
		Assert.Equal(90f, key.transform.eulerAngles.z, 2);
		Assert.True(Lua("plinthportal"));
		Assert.True(g.Triggers[0].activeSelf);
		// Only the plinth portal opens: the other two triggers stay off and cradleportal stays
		// false.
		Assert.False(g.Triggers[1].activeSelf || g.Triggers[2].activeSelf || Lua("cradleportal"));
		Assert.Contains("play_sx_innernet_victorybell", AkSoundEngine.Posted);
		NoErrors();
	}

	[Fact]
	public void DarknetCodes_RolledOnceKeptShownAndDownloaded()
	{
		// The cradle pref is fixed at all 3s so it can be compared with the labrynth code that is
		// rolled fresh.
		PlayerPrefs.SetString("cradlepass", "3,3,3,3,3,3,3,3,3");
		DarknetGuardian g = Guardian();
		// Plinth and labrynth are rolled (labrynth from its own empty pref, not cradle's), saved and shown.
		Assert.Equal(string.Join(",", g._CodePlinth), PlayerPrefs.GetString("plinthpass"));
		Assert.Equal(string.Join(",", g._CodeLabrynth), PlayerPrefs.GetString("labrynthpass"));
		// With cradle fixed at all 3s, this fails only if labrynth loaded cradle's pref or
		// happened to roll 3 at all nine places.
		Assert.NotEqual(g._CodeCradle, g._CodeLabrynth);
		Assert.Equal(g._CodePlinth, Shown(g.Clue1, g));
		Assert.Equal(g._CodeLabrynth, Shown(g.Clue3, g));
		// The map shows the labrynth code, the same as clue row 3.
		Assert.Equal(g._CodeLabrynth, g.Map.Select(m => g.Icons.IndexOf(m.sprite)));
		List<int> plinth = g._CodePlinth;
		// After Reset the saved plinth code is written back as a pref, and the rebuilt guardian
		// must load it instead of rolling a new one.
		Host.Reset();
		PlayerPrefs.SetString("plinthpass", string.Join(",", plinth));
		g = Guardian();
		Assert.Equal(plinth, g._CodePlinth);
		for (int code = 0; code < 3; code++)
		{
			// DownloadEncryption 0, 1 and 2 pick the plinth, cradle and labrynth codes in that
			// order and paint them on the password images.
			g.DownloadEncryption(code);
			List<int> want = new[] { g._CodePlinth, g._CodeCradle, g._CodeLabrynth }[code];
			Assert.Equal(want, g.Password.Images.Select(m => g.Icons.IndexOf(m.sprite)));
		}
		// A key wraps 3 -> 0, and a press during the 0.1 s turn is ignored.
		DarknetKey key = g._Keys[8];
		// ID is set straight to 3 so that the first turn has to wrap.
		key.ID = 3;
		key.TurnCube();
		key.TurnCube();
		Assert.Equal(0, key.ID);
		// After 0.3 s the turn from the first call is over, so the next TurnCube counts and moves
		// 0 to 1.
		Host.Run(0.3f);
		key.TurnCube();
		Assert.Equal(1, key.ID);
		// The password objects follow PhishPass and ErrorPass.
		DialogueLua.SetVariable("PhishPass", true);
		// One step after each Lua change, because the password objects are checked only after a
		// frame has run.
		Host.Step();
		Assert.True(g.Phishpas.activeSelf);
		Assert.False(g.ErrorPas.activeSelf);
		DialogueLua.SetVariable("PhishPass", false);
		DialogueLua.SetVariable("ErrorPass", true);
		Host.Step();
		Assert.False(g.Phishpas.activeSelf);
		Assert.True(g.ErrorPas.activeSelf);
		NoErrors();
	}

	// The captain's bar game, started as its conversation does it: SendMessage(PrepareGame,,Captain).
	static DrunkMinigame Bar(float timer)
	{
		// The object must be named Captain because the sequence below sends PrepareGame to an
		// object of that name.
		DrunkMinigame bar = null;
		Host.Build(() =>
		{
			bar = Obj("Captain").AddComponent<DrunkMinigame>();
			bar.Timer = timer;
			bar.Text = Obj("Countdown").AddComponent<Text>();
			// The countdown text starts hidden; the round is expected to show it.
			bar.Text.gameObject.SetActive(false);
		});
		// The sequence runs after Build so that the Captain object exists when the message is
		// sent.
		DialogueManager.Instance.PlaySequence("SendMessage(PrepareGame,,Captain)");
		return bar;
	}

	// A drink dropped into a patron's trigger box.
	static GameObject Serve(DrunkPerson patron, int drink)
	{
		// The drink spawns at the patron's own position, inside its box, with gravity off so it
		// stays there.
		GameObject go = Body("Drink", patron.transform.position.x, patron.transform.position.y, patron.transform.position.z);
		go.AddComponent<CruiseDrink>().ID = drink;
		// Three steps so physics can register the drink in the patron's box before the caller
		// checks the result.
		Host.Step(3);
		return go;
	}

	[Fact]
	public void Bar_RightDrinksForEveryPatronImpressTheCaptain()
	{
		DrunkMinigame bar = Bar(12f);
		Assert.True(Lua("captaingame"));
		// PrepareGame spawns three patrons; the test keeps ParentObj to check later that it is
		// destroyed on a win.
		Assert.Equal(3, bar.Drunks.Count);
		GameObject spawned = bar.ParentObj;
		Host.Step(10);
		Assert.True(bar.Text.gameObject.activeSelf);
		Assert.Equal(Color.yellow, bar.Text.color);
		// After ten steps the text reads 12 - 10/60 = 11.83 in F2 format, so each step counts 1/60
		// s off the timer, and the text is yellow while time remains.
		Assert.Equal((12f - 10 / 60f).ToString("F2"), bar.Text.text);
		// A patron served twice counts once.
		for (int i = 0; i < 3; i++)
			Serve(bar.Drunks[0], bar.Drunks[0].WishID);
		Assert.DoesNotContain("IMPRESSIVE", DialogueManager.Alerts);
		foreach (DrunkPerson p in bar.Drunks.Skip(1).ToList())
		{
			GameObject drink = Serve(p, p.WishID);
			// A right drink is consumed: the Unity null check on the reference is true once the
			// object has been destroyed.
			Assert.True(drink == null);
		}
		Assert.Contains("IMPRESSIVE", DialogueManager.Alerts);
		Assert.True(Lua("captainimpressed"));
		Assert.False(Lua("captaingame"));
		Assert.True(spawned == null);
		Assert.False(bar.Text.gameObject.activeSelf);
		// The next round gets 3 s more.
		bar.PrepareGame();
		Host.Step();
		Assert.Equal((15f - 1 / 60f).ToString("F2"), bar.Text.text);
		NoErrors();
	}

	[Fact]
	public void Bar_WrongDrinkOrTimeOutEndsTheRound()
	{
		DrunkMinigame bar = Bar(12f);
		DrunkPerson patron = bar.Drunks[0];
		// WishID + 1 never equals WishID, so this drink is always wrong.
		GameObject wrong = Serve(patron, patron.WishID + 1);
		Assert.Equal(new[] { "TRY AGAIN!" }, DialogueManager.Alerts);
		Assert.False(Lua("captaingame"));
		// A wrong drink is not consumed, and the patron list is emptied.
		Assert.True(wrong != null);
		Assert.Empty(bar.Drunks);
		// A round left to run out turns red past 10 seconds and fails at the timer.
		UnityEngine.Object.Destroy(wrong);
		Host.Step();
		bar.PrepareGame();
		// At 11.5 s the round is past 10 s, so the text is red, but still under the 12 s timer, so
		// captaingame stays true.
		Host.Run(11.5f);
		Assert.Equal(Color.red, bar.Text.color);
		Assert.True(Lua("captaingame"));
		// 0.6 s more takes the total to 12.1 s, past the timer, so the round fails with a second
		// TRY AGAIN!.
		Host.Run(0.6f);
		Assert.Equal(new[] { "TRY AGAIN!", "TRY AGAIN!" }, DialogueManager.Alerts);
		Assert.False(Lua("captaingame") || Lua("captainimpressed"));
		NoErrors();
	}

	[Fact]
	public void Mafia_SpyHopsAboveTheOtherPointUntilThePlayerTouchesIt()
	{
		MafiaMinigame game = null;
		Domo(() =>
		{
			game = Obj("Mafia").AddComponent<MafiaMinigame>();
			// Tolerance 4 and TrigTolTime 1 are the values the timings below depend on.
			game.Tolerance = 4f;
			game.TrigTolTime = 1f;
			// The player is found by the name the level gives it, EdgeLord.
			game.Player = GameObject.Find("EdgeLord");
			game.Spy = Box("Spy", null, 0f, 1f, 20f, true);
			game.Spy.AddComponent<MafiaSpy>();
			game.PointA = Obj("PointA", null, 5f, 0f, 20f);
			game.PointB = Obj("PointB", null, 0f, -1.1f, 6.5f);
			game.InformantsObj = Obj("Informants");
			game.InformantsObj.SetActive(false);
		});
		// The spy is put at z 7, three units ahead of the player who stands near z 4, so it is
		// inside the 4 unit tolerance.
		game.Spy.transform.position = new Vector3(0f, 1f, 7f);
		// At 0.9 s, under the 1 s TrigTolTime, the spy has not moved; by 1.1 s it has moved to
		// PointB's x and z while keeping its own height of 1.
		Host.Run(0.9f);
		Near(new Vector3(0f, 1f, 7f), game.Spy.transform.position);
		Host.Run(0.2f);
		Near(new Vector3(0f, 1f, 6.5f), game.Spy.transform.position);
		// Walking forward for 0.8 s takes the player into the spy's trigger box, which shows the
		// informants and sets mafiatrust.
		Host.SetAxis("Vertical", 1f);
		Host.Run(0.8f);
		Host.ClearAxis("Vertical");
		Assert.True(game.InformantsObj.activeSelf);
		Assert.True(Lua("mafiatrust"));
		// After the touch, two more seconds near the player leave the spy where it was.
		Host.Run(2f);
		Near(new Vector3(0f, 1f, 6.5f), game.Spy.transform.position);
		NoErrors();
	}

	// A kitchen as the scene holds it: ingredients on the table, three pan slots, the dish pass
	// with six dishes, one hungry client, a blender (Pinche) and the bin.
	static WaiterGame Kitchen(int wish)
	{
		// Called from inside the tests' Build callbacks, so all of this exists before the first
		// frame.
		WaiterGame game = Obj("Kitchen").AddComponent<WaiterGame>();
		// IDs are added in the order 0, 3, 6, 1, so Ingredients[3] has ID 1; each ingredient sits
		// at x 20 + id.
		foreach (int id in new[] { 0, 3, 6, 1 })
		{
			GameObject ing = Body("Ingredient" + id, 20f + id, 0f, 0f);
			ing.AddComponent<Holdable>();
			WaiterIngredient w = ing.AddComponent<WaiterIngredient>();
			w.ID = id;
			game.Ingredients.Add(w);
		}
		// Three pan slots at x 30 to 32. Buy places ingredients into them in order: the first two
		// Buys land in slots 0 and 1.
		game.PanSlots = Enumerable.Range(0, 3).Select(i => Obj("Slot" + i, null, 30f + i, 0f, 0f)).ToList();
		game._Dish = Box("Dish", null, 40f, 0f, 0f).AddComponent<Dish>();
		// Six plates under the dish, all hidden until a dish is cooked; the test sees plate 0 for
		// wish 0.
		game._Dish.Dishes = Enumerable.Range(0, 6).Select(i => Obj("Plate" + i, game._Dish.transform)).ToList();
		game._Dish.Dishes.ForEach(d => d.SetActive(false));
		HungryClient client = Box("Client", null, 50f, 0f, 0f).AddComponent<HungryClient>();
		client.Wish = wish;
		// The client sets the Lua variable clientfed when it is fed; the game counts feeds in
		// waiterscore against ScoreToWin.
		client.variable = "clientfed";
		client.Icon = Obj("Wish", client.transform).AddComponent<SpriteRenderer>();
		client.HeartIcon = Obj("Heart", client.transform);
		client.HeartIcon.SetActive(false);
		client.MyFood = Obj("Food", client.transform);
		client.MyFood.SetActive(false);
		game.Clients.Add(client);
		// The blender is a trigger box, so an ingredient dropped into it is seen through physics.
		game.Pinches.Add(Box("Blender", null, 60f, 0f, 0f, true).AddComponent<Pinche>());
		game.Bin = Box("Bin", null, 70f, 0f, 0f).AddComponent<Recyclebin>();
		game.boolvardialogue = "waiterscore";
		game.ScoreToWin = 2;
		// An extra object tagged holder, the same tag the Holder test gives its hand.
		Obj("Hand", null).tag = "holder";
		return game;
	}

	/// <summary>
	/// Six hidden held-item slots under the liker. The slot for the held ID is shown, as Hold[0]
	/// for ID 0 and Hold[2] after SpawnObj(2).
	/// </summary>
	static void Hands(Liker liker) { liker.Hold = Enumerable.Range(0, 6).Select(i => Obj("Held" + i, liker.transform)).ToList(); liker.Hold.ForEach(h => h.SetActive(false)); }

	[Fact]
	public void Waiter_CookedDishCarriedByTheLikerFeedsTheClient()
	{
		WaiterGame game = null;
		Domo(() =>
		{
			game = Kitchen(0);
			// ScoreToWin is lowered to 1 so that one feed finishes the restaurant.
			game.ScoreToWin = 1;
			// The game is handed to the level's screen controller, and the hands go on the liker
			// that the player's first tool carries.
			UnityEngine.Object.FindObjectOfType<ScreenDomoParadisso>().WaiterGame1 = game;
			Hands(UnityEngine.Object.FindObjectOfType<EdgeLord>().Tools[0].GetComponent<Liker>());
		});
		Liker liker = DomoLevel.Player._liker;
		game.Ingredients[0].Buy();
		game.Ingredients[1].Buy();
		Near(game.PanSlots[0].transform.position, game.Ingredients[0].transform.position);
		Near(game.PanSlots[1].transform.position, game.Ingredients[1].transform.position);
		// The third drops into the blender.
		GameObject third = game.Ingredients[2].gameObject;
		third.transform.position = game.Pinches[0].transform.position;
		// The third ingredient is made non-kinematic so it takes part in physics inside the
		// blender's trigger.
		third.GetComponent<Rigidbody>().isKinematic = false;
		Host.Step(3);
		// Ingredients 0, 3 and 6 make the dish ready and show plate 0, which matches the client's
		// wish 0.
		Assert.True(game._Dish.Ready);
		Assert.True(game._Dish.Dishes[0].activeSelf);
		// Liking the ready dish puts it in the liker's hand as ID 0.
		Like(game._Dish.gameObject);
		Assert.Equal(0, liker.HoldingID);
		Assert.True(liker.Hold[0].activeSelf);
		HungryClient client = game.Clients[0];
		// The client is liked from 1.5 units away instead of the default 2.
		Like(client.gameObject, 1.5f);
		Assert.True(client.HeartIcon.activeSelf && client.MyFood.activeSelf);
		Assert.False(client.Icon.gameObject.activeSelf);
		Assert.True(Lua("clientfed"));
		// One feed brings the score to 1, which meets the lowered ScoreToWin, so
		// restaurantcomplete is set and the hand is emptied.
		Assert.Equal(1, DialogueLua.GetVariable("waiterscore").AsInt);
		Assert.True(Lua("restaurantcomplete"));
		Assert.Equal(-1, liker.HoldingID);
		Assert.False(liker.Hold[0].activeSelf);
		NoErrors();
	}

	[Fact]
	public void Waiter_WrongMixResetsThePanAndClientsWinOnce()
	{
		WaiterGame game = null;
		Liker liker = null;
		Host.Build(() =>
		{
			game = Kitchen(1);
			liker = Obj("Liker").AddComponent<Liker>();
			Hands(liker);
		});
		// The score starts at 1, so one more feed reaches the ScoreToWin of 2 set in Kitchen.
		DialogueLua.SetVariable("waiterscore", 1);
		// There is no Domo here, so Prepare is called directly.
		game.Prepare();
		List<WaiterIngredient> ings = game.Ingredients;
		// The resting position of ingredient ID 1, which the pan reset must return it to.
		Vector3 home = ings[3].transform.position;
		// IDs 0, 3 and 1 make no dish. The ingredient stays in slot 2 at 0.5 s and is home by 1.1
		// s, and a Buy at 0.5 s leaves it in place.
		ings[0].Buy();
		ings[1].Buy();
		ings[3].Buy();
		Assert.False(game._Dish.Ready);
		Host.Run(0.5f);
		ings[3].Buy();
		Near(game.PanSlots[2].transform.position, ings[3].transform.position);
		Host.Run(0.6f);
		Near(home, ings[3].transform.position);
		// With the pan emptied, the next Buy puts the ingredient in slot 0.
		ings[3].Buy();
		Near(game.PanSlots[0].transform.position, ings[3].transform.position);
		// The bin empties the pan and the liker's hands.
		liker.SpawnObj(2);
		game.Bin.DispatchBin();
		Assert.Equal(-1, liker.HoldingID);
		Assert.False(liker.Hold[2].activeSelf);
		Host.Run(1.1f);
		Near(home, ings[3].transform.position);
		// The client wants item 1 only, once.
		HungryClient client = game.Clients[0];
		// Item 0 is not the wish, so nothing changes. Item 1 given twice raises the score only
		// once, from 1 to 2.
		client.GiveItem(0);
		Assert.False(client.HeartIcon.activeSelf || Lua("restaurantcomplete"));
		client.GiveItem(1);
		client.GiveItem(1);
		Assert.Equal(2, DialogueLua.GetVariable("waiterscore").AsInt);
		Assert.True(Lua("restaurantcomplete"));
		NoErrors();
	}

	[Fact]
	public void Holder_TakesPullsDropsAndThrowsIntoTheTrashCan()
	{
		Holder holder = null;
		GameObject near = null, far = null;
		Host.Build(() =>
		{
			GameObject hand = Obj("Hand");
			hand.tag = "holder";
			holder = hand.AddComponent<Holder>();
			holder.canPull = true;
			// The can sits 1.5 units ahead and is recyclable; the crate sits 10 units ahead,
			// beyond the take distance.
			near = Body("Can", 0f, 0f, 1.5f);
			near.AddComponent<Holdable>();
			near.AddComponent<Prop>().Reeciclable = true;
			far = Body("Crate", 0f, 0f, 10f);
			far.AddComponent<Holdable>();
			far.AddComponent<Prop>();
			// The trash can at z 12, scaled to 4 by 4, is where the throw below sends the crate
			// past and the can into.
			GameObject can = Box("TrashCan", null, 0f, 0f, 12f);
			can.AddComponent<GeocityTrashCan>();
			can.transform.localScale = new Vector3(4f, 4f, 1f);
			// The floor's top is at -0.65 + 0.5 = -0.15, level with the bottom of the 0.3 unit
			// bodies resting at y 0.
			Box("Floor", null, 0f, -0.65f, 0f).transform.localScale = new Vector3(50f, 1f, 50f);
		});
		// One frame of Mouse1 takes the nearby can: it becomes a child of the hand and kinematic;
		// E then drops it back to a free body.
		Host.Hold(KeyCode.Mouse1, 1);
		Host.Step(2);
		Assert.Equal(holder.transform, near.transform.parent);
		Assert.True(near.GetComponent<Rigidbody>().isKinematic);
		Host.Hold(KeyCode.E, 1);
		Host.Step(2);
		Assert.Null(near.transform.parent);
		Assert.False(near.GetComponent<Rigidbody>().isKinematic);
		// The can is moved up and out of reach so the next take goes to the far crate.
		near.transform.position = new Vector3(0f, 5f, 0f);
		// Pulled from afar, then taken once within reach.
		Host.Hold(KeyCode.Mouse1, 1);
		Host.Step();
		// The crate is out of reach, so it is pulled; after 1 s it has arrived and is held.
		Assert.True(far.GetComponent<Holdable>().isPulling);
		Host.Run(1f);
		Assert.Equal(holder.transform, far.transform.parent);
		// Mouse0 throws the held crate forward faster than 10 units per second along z.
		Host.Hold(KeyCode.Mouse0, 1);
		Host.Step(2);
		Assert.Null(far.transform.parent);
		Assert.True(far.GetComponent<Rigidbody>().velocity.z > 10f);
		Host.Run(1f);
		Assert.True(far.transform.position.z > 10f);
		// A recyclable prop thrown into the trash can is recycled; the other one stays.
		far.transform.position = new Vector3(3f, 0f, 10f);
		near.GetComponent<Rigidbody>().velocity = Vector3.zero;
		near.transform.position = new Vector3(0f, 0f, 1.5f);
		Host.Run(0.5f);
		Host.Hold(KeyCode.Mouse1, 1);
		Host.Step(2);
		Host.Hold(KeyCode.Mouse0, 1);
		Host.Run(1.5f);
		// The recyclable can is destroyed after landing in the trash can; the crate, which is not
		// recyclable, still exists.
		Assert.True(near == null);
		Assert.True(far != null);
		NoErrors();
	}

	[Fact]
	public void Store_StreakOfTheShownItemCashesOutItsTitleAsLikes()
	{
		Store store = null;
		List<Prop> props = new List<Prop>();
		Domo(() =>
		{
			store = Obj("Store").AddComponent<Store>();
			foreach (string n in new[] { "Cup", "Cup", "Cup", "Hat", "Hat", "Hat" })
			{
				// Six purchasable props, three Cups then three Hats, at x 0 to 5 under the store.
				Prop p = Box(n, store.transform, props.Count, 0f, 40f).AddComponent<Prop>();
				p.CanPurchase = true;
				p.PurchaseName = n;
				props.Add(p);
				store.Items.Add(p.gameObject);
			}
			store.Objective = Obj("Objective").AddComponent<ObjectiveStore>();
			store._Slider = Obj("Slider").AddComponent<Slider>();
			store.Fill = Obj("Fill").AddComponent<Image>();
			store._Text = Obj("Combo").AddComponent<Text>();
			store.Frame = Obj("Frame");
			ScreenDomoParadisso scr = UnityEngine.Object.FindObjectOfType<ScreenDomoParadisso>();
			// The store is added to the screen controller's list.
			scr.Stores.Add(store);
		});
		// pick(true) returns the first prop still present whose name matches the objective shown
		// in Son, and pick(false) returns the first that does not; purchased props can be
		// destroyed, hence the null check.
		Func<bool, Prop> pick = same => props.First(p => p != null && p.CanPurchase && (p.PurchaseName == store.Objective.Son.GetComponent<Prop>().PurchaseName) == same);
		store.StartTheShite(); // listens to the same items once
		// The first purchase starts the streak at combo 0 and shows the frame with an objective.
		props[0].Purchase();
		Assert.Equal(0, store.Combo);
		Assert.True(store.Frame.activeSelf && store.Objective.Son != null);
		// Each match raises the combo and reward: one match gives x1 and reward 1.
		pick(true).Purchase();
		Assert.Equal("x1", store._Text.text);
		Assert.Equal(1, store.Reward);
		// A purchase that misses the objective ends the streak, cashes the title and hides the
		// frame.
		pick(false).Purchase();
		Assert.Equal("BASIC SHOPPER", DialogueManager.Alerts.Last());
		Assert.Equal(-1, store.Combo);
		Assert.False(store.Frame.activeSelf);
		Host.Run(0.5f);
		// The reward of 1 shows in the level's UI text after 0.5 s.
		Assert.Equal("1", DomoLevel.UI.TB.text);
		// A streak left to run out ends after 100 steps of 0.1 s without a title (reward 0).
		props.First(p => p != null && p.CanPurchase).Purchase();
		// At 9.5 s the combo is still 0, and by 12 s it is -1. The alert count stays at 2, which
		// the test reads as no title for a streak that ran out.
		Host.Run(9.5f);
		Assert.Equal(0, store.Combo);
		Host.Run(2.5f);
		Assert.Equal(-1, store.Combo);
		Assert.Equal(2, DialogueManager.Alerts.Count);
		// The emptied store removes itself.
		props.Where(p => p != null && p.CanPurchase).ToList().ForEach(p => p.Purchase());
		Host.Run(1f);
		Assert.True(store == null);
		NoErrors();
	}

	[Fact]
	public void CruiseShop_StocksPackage0AndWinsAtCombo14()
	{
		CruiseShop shop = null;
		Host.Build(() =>
		{
			shop = Obj("CruiseShop").AddComponent<CruiseShop>();
			shop._Store = Obj("Store").AddComponent<Store>();
			// The store is given a reference back to the shop.
			shop._Store.Cruiseshop = shop;
			shop._Store.Objective = Obj("Objective").AddComponent<ObjectiveStore>();
			shop._Store._Slider = Obj("Slider").AddComponent<Slider>();
			shop._Store.Fill = Obj("Fill").AddComponent<Image>();
			shop._Store._Text = Obj("Combo").AddComponent<Text>();
			shop._Store.Frame = Obj("Frame");
			shop.WinTrigger = Obj("Win");
			shop.WinTrigger.SetActive(false);
		});
		// GameStart fills the store with 16 items.
		shop.GameStart();
		Store store = shop._Store;
		Assert.Equal(16, store.Items.Count);
		// The first purchase starts the streak at combo 0. The loop then buys the first item
		// matching the current objective 14 times, which brings the combo to 14.
		store.Items[0].GetComponent<Prop>().Purchase();
		for (int i = 0; i < 14; i++)
			store.Items.First(g => g.GetComponent<Prop>().PurchaseName == store.Objective.Son.GetComponent<Prop>().PurchaseName).GetComponent<Prop>().Purchase();
		Assert.True(shop.WinTrigger.activeSelf);
		// Reaching 14 turns on the win trigger and raises exactly one alert.
		Assert.Equal(new[] { "FLORAL SHOPPER" }, DialogueManager.Alerts);
		NoErrors();
	}

	/// <summary>
	/// All doors sit at z 50 with a Time of 0.5 s; the tests wait 0.6 s or more before checking a
	/// move.
	/// </summary>
	static OBRAZODoor Door(string name, float x)
	{
		OBRAZODoor d = Obj(name, null, x, 0f, 50f).AddComponent<OBRAZODoor>();
		d.Time = 0.5f;
		return d;
	}

	[Fact]
	public void TimedSwitches_AllLitAtOnceByTheLikerSolveThePuzzle()
	{
		TimedSwitchCtrl ctrl = null;
		// Materials with no shader, compared only by reference.
		Material on = new Material((Shader)null), off = new Material((Shader)null);
		Domo(() =>
		{
			ctrl = Obj("Switches").AddComponent<TimedSwitchCtrl>();
			for (int i = 0; i < 2; i++)
			{
				// Both switches are children of the controller, which fills ctrl.Switches; the
				// test never assigns that list itself.
				TimedSwitch t = Box("Switch" + i, ctrl.transform, 0f, 0f, 60f).AddComponent<TimedSwitch>();
				t.Mesh = t.gameObject.AddComponent<MeshRenderer>();
				t.On = on;
				t.Off = off;
				t.Timer = 2f;
			}
			ctrl.ActivateObj = Obj("Reward");
			ctrl.ActivateObj.SetActive(false);
		});
		TimedSwitch a = ctrl.Switches[0], b = ctrl.Switches[1];
		Like(a.gameObject);
		Assert.True(a.Hit);
		Assert.Equal(on, a.Mesh.sharedMaterial);
		// a is moved out of the spot in front of the camera, where the later Like will put b.
		a.transform.position = Vector3.zero;
		// After its 2 s Timer the switch turns off again and goes back to the Off material.
		Host.Run(2f);
		Assert.False(a.Hit);
		Assert.Equal(off, a.Mesh.sharedMaterial);
		// a is hit directly so that it is lit when b is liked, and both lit at once activates the
		// reward.
		a.IWasHit();
		Like(b.gameObject);
		Assert.True(ctrl.ActivateObj.activeSelf);
		// Once solved, both switches are made inactive, and they are still lit 3 s later, past
		// their 2 s timer.
		Assert.False(a.Active || b.Active);
		Host.Run(3f);
		Assert.True(a.Hit && b.Hit);
		NoErrors();
	}

	[Fact]
	public void SwitchAB_SwapsTheDoorGroupsAndTheTimerRestoresThem()
	{
		SwitchAB sw = null, other = null;
		OBRAZODoor a = null, b = null;
		Domo(() =>
		{
			a = Door("DoorA", -5f);
			b = Door("DoorB", 5f);
			other = Obj("Other").AddComponent<SwitchAB>();
			sw = Box("Lever").AddComponent<SwitchAB>();
			sw.A = new List<OBRAZODoor> { a };
			sw.B = new List<OBRAZODoor> { b };
			// Both start in the first state; the lever's dependent is the other switch, which
			// flips with it.
			sw._first_state = other._first_state = true;
			sw.Dependent = other;
			sw.Timer = 1f;
			sw._Animator = sw.gameObject.AddComponent<Animator>();
		});
		// The like plays LeverOn and flips the dependent's state.
		Like(sw.gameObject);
		Assert.Equal("LeverOn", sw._Animator.CurrentState);
		Assert.False(other._first_state);
		Host.Run(0.6f);
		// After 0.6 s door B has risen by 1 and door A has not moved.
		Near(new Vector3(5f, 1f, 50f), b.transform.position);
		Near(new Vector3(-5f, 0f, 50f), a.transform.position);
		// A second click followed by 2.5 s leaves A raised by 1 and B back at its start. By then
		// the dependent's state is true again and the lever is off.
		sw.Clicked();
		Host.Run(2.5f);
		Near(new Vector3(-5f, 1f, 50f), a.transform.position);
		Near(new Vector3(5f, 0f, 50f), b.transform.position);
		Assert.True(other._first_state && !sw._activated);
		Assert.Equal("LeverOff", sw._Animator.CurrentState);
		NoErrors();
	}

	[Fact]
	public void OBRAZODoor_TogglesReturnsInformsAndSinksOnce()
	{
		OBRAZOSwitch sw = null;
		OBRAZODoor door = null, ret = null, slider = null;
		Host.Build(() =>
		{
			door = Door("Door", 0f);
			// isDoor with yoffsetsecret 2: the button below raises it by 1, then sinks it to 2
			// below its start.
			door.isDoor = true;
			door.yoffsetsecret = 2;
			sw = Obj("Button").AddComponent<OBRAZOSwitch>();
			sw.SwitchDerivative = door.gameObject;
			ret = Door("Return", 10f);
			ret.isReturn = true;
			// The return door goes back to its start on its own and sends a sequencer message.
			ret.InformSequencer = true;
			slider = Door("Slider", 20f);
		});
		// A door that is not isDoor toggles on each activation.
		slider.OnActive();
		Host.Run(0.6f);
		Near(new Vector3(20f, 1f, 50f), slider.transform.position);
		slider.OnActive();
		Host.Run(0.6f);
		Near(new Vector3(20f, 0f, 50f), slider.transform.position);
		// The first press raises the door by 1, and the second sends it to y -2.
		sw.OnActive();
		Host.Run(0.6f);
		Near(new Vector3(0f, 1f, 50f), door.transform.position);
		sw.OnActive();
		Host.Run(0.6f);
		Near(new Vector3(0f, -2f, 50f), door.transform.position);
		// Two more presses leave it at -2: once sunk, it does not move again.
		sw.OnActive();
		Host.Run(0.6f);
		sw.OnActive();
		Host.Run(0.6f);
		Near(new Vector3(0f, -2f, 50f), door.transform.position);
		// The return door sends End after 0.6 s and is back at its start 0.6 s later.
		ret.OnActive();
		Host.Run(0.6f);
		Assert.Equal(new[] { "End" }, DialogueManager.SequencerMessages);
		Host.Run(0.6f);
		Near(new Vector3(10f, 0f, 50f), ret.transform.position);
		// Die destroys the door; one step lets the destruction happen.
		door.Die();
		Host.Step();
		Assert.True(door == null);
		NoErrors();
	}

	[Fact]
	public void Levercita_OpensTheDoorOnceTheWeedsAreCut()
	{
		Levercita lever = null;
		WeedMotorCtrl weeds = null;
		OBRAZOObjCounterAndActive counter = null;
		Material lit = new Material((Shader)null);
		Domo(() =>
		{
			GameObject player = GameObject.Find("EdgeLord");
			lever = Box("Lever").AddComponent<Levercita>();
			lever.Animator = lever.gameObject.AddComponent<Animator>();
			lever.isActivator = true;
			// The lever gets a single-camera cut and a two-camera series, each lasting 1 s and
			// told who the player is.
			lever._Camera = Obj("Cut").AddComponent<CutToCamAndBack>();
			lever._Camera.Player = player;
			lever._Camera.CutsceneCam = Obj("CutCam").AddComponent<Camera>();
			lever._Camera.Seconds = 1f;
			lever._Cameras = Obj("Series").AddComponent<CutToCamSeries>();
			lever._Cameras.Player = player;
			lever._Cameras.CutsceneCams = new List<Camera> { Obj("S0").AddComponent<Camera>(), Obj("S1").AddComponent<Camera>() };
			lever._Cameras.Seconds = 1f;
			lever.Door = Door("FanDoor", 0f);
			weeds = Obj("Weeds").AddComponent<WeedMotorCtrl>();
			weeds.levercita = lever;
			weeds.mat = lit;
			weeds.MotorWeeds = Enumerable.Range(0, 2).Select(i => Obj("Weed" + i).AddComponent<MotorWeed>()).ToList();
			weeds.Spheres = Enumerable.Range(0, 2).Select(i => Obj("Sphere" + i).AddComponent<MeshRenderer>()).ToList();
			counter = Obj("Counter").AddComponent<OBRAZOObjCounterAndActive>();
			// The counter's list holds both weeds plus one extra object that is never destroyed.
			counter.ICanDie = weeds.MotorWeeds.Select(w => w.gameObject).Concat(new[] { Obj("NotAWeed") }).ToList();
		});
		// The first like plays LeverOn, and 1 s later the player is in a cutscene.
		Like(lever.gameObject);
		Assert.Equal("LeverOn", lever.Animator.CurrentState);
		Host.Run(1f);
		Assert.True(DomoLevel.Player.isCutscene);
		// Liking again while the weeds still stand leaves the lever on.
		Like(lever.gameObject);
		Assert.Equal("LeverOn", lever.Animator.CurrentState);
		// 8 s lets the cutscenes run out; fanscleared is still false.
		Host.Run(8f);
		Assert.False(Lua("fanscleared"));
		// Each slashed weed paints its sphere with the lit material. The log line appears only
		// after the second weed, which also sets PuzzleClear.
		weeds.MotorWeeds[0].Slashed();
		Assert.Equal(lit, weeds.Spheres[0].sharedMaterial);
		Assert.DoesNotContain("Finished Destroying", Host.Log);
		weeds.MotorWeeds[1].Slashed();
		Assert.True(lever.PuzzleClear);
		Assert.Contains("Finished Destroying", Host.Log);
		// With the puzzle clear, Leversear switches the lever off. Within 1.6 s fanscleared is
		// set, the door has risen by 1 and the cutscene camera is enabled.
		lever.Leversear();
		Assert.Equal("LeverOff", lever.Animator.CurrentState);
		Host.Run(1.6f);
		Assert.True(Lua("fanscleared"));
		Near(new Vector3(0f, 1f, 50f), lever.Door.transform.position);
		Assert.True(lever._Camera.CutsceneCam.enabled);
		// A lever pulled once stays put.
		Levercita once = Obj("Once").AddComponent<Levercita>();
		once.Animator = once.gameObject.AddComponent<Animator>();
		once.Once = true;
		once.Leversear();
		once.Leversear();
		Assert.Equal("LeverOn", once.Animator.CurrentState);
		NoErrors();
	}

	[Fact]
	public void Rotator_AlternatesSpinsWithIndicatorLeverAndCubeOnce()
	{
		RotatorController ctrl = null;
		Material on = new Material((Shader)null), off = new Material((Shader)null);
		Domo(() =>
		{
			ctrl = Box("RotLever").AddComponent<RotatorController>();
			ctrl.Rotator = Obj("Ring").AddComponent<Rotator>();
			// A clockwise spin turns y by 30 and a counter spin by 10, at Speed 0.1.
			ctrl.Rotator.ClockwiseRot = new Vector3(0f, 30f, 0f);
			ctrl.Rotator.CounterRot = new Vector3(0f, 10f, 0f);
			ctrl.Rotator.Speed = 0.1f;
			ctrl.Rotator.OldObj = Obj("Old");
			ctrl.Rotator.NewObj = Obj("New");
			ctrl.Indicator = Obj("Indicator");
			ctrl.Indicator.AddComponent<MeshRenderer>();
			ctrl.On = on;
			ctrl.Off = off;
			ctrl._Animator = ctrl.gameObject.AddComponent<Animator>();
			ctrl.OffTime = 0.2f;
			ctrl.CutSceneCube = Obj("Cube");
			ctrl.CutSceneCube.SetActive(false);
			ctrl.CubeOnce = true;
		});
		Transform ring = ctrl.Rotator.transform;
		// The like shows the cube and NewObj and starts the spin; the lever goes to LeverOff with
		// the indicator Off.
		Like(ctrl.gameObject);
		Assert.True(ctrl.CutSceneCube.activeSelf && ctrl.Rotator.Spinning && ctrl.Rotator.NewObj.activeSelf);
		Assert.Equal("LeverOff", ctrl._Animator.CurrentState);
		Assert.Equal(off, ctrl.Indicator.GetComponent<MeshRenderer>().sharedMaterial);
		// The call made while the ring is still spinning does not add a second 30 degree turn: y
		// ends at 30, with spinning stopped and NewObj hidden.
		ctrl.ActivateRotator();
		Host.Run(1f);
		Assert.Equal(30f, ring.eulerAngles.y, 1);
		Assert.False(ctrl.Rotator.Spinning || ctrl.Rotator.NewObj.activeSelf);
		// The cube is hidden by hand. The next activation spins the other way, 30 - 10 = 20, turns
		// the indicator on, and does not show the cube again because CubeOnce is set.
		ctrl.CutSceneCube.SetActive(false);
		ctrl.ActivateRotator();
		Host.Run(1f);
		Assert.Equal(20f, ring.eulerAngles.y, 1);
		Assert.Equal(on, ctrl.Indicator.GetComponent<MeshRenderer>().sharedMaterial);
		Assert.False(ctrl.CutSceneCube.activeSelf);
		// The aquanet lever flips between its two states, with a 1 s cooldown.
		AquanetLever aqua = Box("Aqua").AddComponent<AquanetLever>();
		aqua.Anim = aqua.gameObject.AddComponent<Animator>();
		aqua.State1 = "Up";
		aqua.State2 = "Down";
		// The like flips the lever to Up. The call right after falls in the 1 s cooldown and
		// changes nothing, and after 1 s the next call flips it to Down.
		Like(aqua.gameObject);
		aqua.LeverActivate();
		Assert.Equal("Up", aqua.Anim.CurrentState);
		Host.Run(1f);
		aqua.LeverActivate();
		Assert.Equal("Down", aqua.Anim.CurrentState);
		NoErrors();
	}

	[Fact]
	public void Constellation_SeenPointsDrawTheLineAndOpenTheTemple()
	{
		LinerGroup group = null;
		Material lit = new Material((Shader)null);
		Host.Build(() =>
		{
			group = Obj("Stars").AddComponent<LinerGroup>();
			group.gameObject.AddComponent<LineRenderer>();
			for (int i = 0; i < 2; i++)
			{
				// Two stars at x 0 and 1, each with a hidden Glow child that is shown when the
				// star is seen.
				LinerPoint p = Obj("Star" + i, null, i, 5f, 0f).AddComponent<LinerPoint>();
				p.gameObject.AddComponent<MeshRenderer>();
				p.On = lit;
				Obj("Glow", p.transform).SetActive(false);
				group.Points.Add(p);
			}
			group.templevar = "templeopen";
			group.Door = Door("TempleDoor", 0f);
			group.ActivateObj = Obj("On");
			group.ActivateObj.SetActive(false);
			group.DeActivateObj = Obj("Off");
			group.KeyItem = Obj("Key");
			group.KeyItem.SetActive(false);
			group.Incrementon = Obj("Incrementon");
		});
		LineRenderer line = group.GetComponent<LineRenderer>();
		LinerPoint second = group.Points[1];
		// Seeing the same star twice adds only one line position.
		second.Seen();
		second.Seen();
		Assert.Equal(1, line.positionCount);
		Assert.Equal(second.transform.position, line.GetPosition(0));
		Assert.Equal(lit, second.GetComponent<MeshRenderer>().sharedMaterial);
		Assert.True(second.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Lua("templeopen"));
		// The second distinct star completes the group: two positions, templeopen set, a sound
		// posted, ActivateObj and KeyItem shown and DeActivateObj hidden.
		group.Points[0].Seen();
		Assert.Equal(2, line.positionCount);
		Assert.True(Lua("templeopen"));
		Assert.Contains("play_sx_aquanet_constellations", AkSoundEngine.Posted);
		Assert.True(group.ActivateObj.activeSelf && group.KeyItem.activeSelf && !group.DeActivateObj.activeSelf);
		Host.Run(1f);
		// Within 1 s Incrementon is destroyed and the door has risen by 1.
		Assert.True(group.Incrementon == null);
		Near(new Vector3(0f, 1f, 50f), group.Door.transform.position);
		NoErrors();
	}

	[Fact]
	public void GlitchBabies_GrabbedByTheLikerUntilTheEncryption()
	{
		GlitchBabies babies = null;
		Domo(() =>
		{
			babies = Obj("Babies").AddComponent<GlitchBabies>();
			for (int i = 0; i < 13; i++)
			{
				// Thirteen babies in a row at z 80.
				GlitchBaby b = Box("Baby" + i, null, i, 0f, 80f).AddComponent<GlitchBaby>();
				b.referencedis = b.gameObject;
				babies.Babies.Add(b);
			}
		});
		GlitchBaby first = babies.Babies[0];
		// A liked baby adds 1 to Babies, raises an alert, is moved past x 900 and leaves an
		// explosion object in the scene.
		Like(first.gameObject);
		Assert.Equal(1, DialogueLua.GetVariable("Babies").AsInt);
		Assert.Equal("CHILD RESCUED", DialogueManager.Alerts.Last());
		Assert.True(first.transform.position.x > 900f);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<GameObject>(), g => g.name.StartsWith("Chest Explosion"));
		// Babies 2 to 12 are grabbed directly; twelve rescued are not enough, and the thirteenth
		// brings the Encryption Aqcuired alert.
		babies.Babies.Skip(1).Take(11).ToList().ForEach(b => b.Grab());
		Assert.DoesNotContain("Encryption Aqcuired", DialogueManager.Alerts);
		babies.Babies[12].Grab();
		Assert.Equal("Encryption Aqcuired", DialogueManager.Alerts.Last());
		NoErrors();
	}

	[Fact]
	public void HapinessNPC_LastWishMakesItHappy()
	{
		HapinessNPC npc = null;
		Domo(() =>
		{
			npc = Box("Robot").AddComponent<HapinessNPC>();
			// The NPC also carries a HungryClient with wish 1, flagged isHapinnessNPC; its only
			// wish ID is 1.
			HungryClient c = npc.gameObject.AddComponent<HungryClient>();
			c.Wish = 1;
			c.isHapinnessNPC = true;
			c.Icon = Obj("Wish", npc.transform).AddComponent<SpriteRenderer>();
			c.HeartIcon = Obj("Heart", npc.transform);
			npc.WishIDs = new List<int> { 1 };
			npc.Variable = "robothappy";
			npc.Icon = Obj("Mood", npc.transform);
			npc.Icon.AddComponent<SpriteRenderer>();
			npc.Happy = Icon();
			npc._Animator = npc.gameObject.AddComponent<Animator>();
			npc.Trigger = Obj("Next");
			npc.Trigger.SetActive(false);
			Hands(UnityEngine.Object.FindObjectOfType<EdgeLord>().Tools[0].GetComponent<Liker>());
		});
		// The liker holds item 1 before the like, so the like hands over the last wish.
		DomoLevel.Player._liker.SpawnObj(1);
		Like(npc.gameObject);
		Assert.True(Lua("robothappy"));
		// At 1 s the robot dances and shows the Happy sprite, but the trigger turns on only
		// between 1 s and 3 s.
		Host.Run(1f);
		Assert.Equal("RobDance", npc._Animator.CurrentState);
		Assert.Equal(npc.Happy, npc.Icon.GetComponent<SpriteRenderer>().sprite);
		Assert.False(npc.Trigger.activeSelf);
		Host.Run(2f);
		Assert.True(npc.Trigger.activeSelf);
		NoErrors();
	}

	[Fact]
	public void Glory_PickpocketsAndJobsPay()
	{
		// The extra step creates the Victims parent that the victims below are put under.
		Domo(() => Obj("Victims"));
		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		Glory glory = scr.Geocity;
		glory.GeoLuxVar = "luxopen";
		glory.GeoLuxAlert = "LUXURY OPEN";
		// Seven victims, the first liked through the liker and the rest by calling Liked, and each
		// is then liked a second time.
		for (int i = 0; i < 7; i++)
		{
			PickpocketVictim v = Box("Victim" + i, GameObject.Find("Victims").transform).AddComponent<PickpocketVictim>();
			if (i == 0)
				Like(v.gameObject);
			else
				v.Liked();
			v.Liked();
		}
		// Fourteen likes give six Intel Acquired alerts and end with QUEST COMPLETE; the quest is
		// marked success and the Victims parent is destroyed.
		Assert.Equal(6, DialogueManager.Alerts.Count(a => a == "Intel Acquired"));
		Assert.Equal("QUEST COMPLETE", DialogueManager.Alerts.Last());
		Assert.Equal("success", DialogueLua.GetQuestField("Gather Intel", "State").AsString);
		Assert.Null(GameObject.Find("Victims"));
		// Jobs from dialogue: Chunk (a third of the saved balance) twice, the debt cleared, then 200,000.
		PlayerPrefs.SetInt("money", -30000);
		scr.AccountMoney = -30000;
		Host.Step();
		for (int i = 0; i < 4; i++)
			DialogueManager.Instance.PlaySequence("SendMessage(JobComplete,,ScreenController)");
		// Skip(8) leaves out the alerts raised earlier in this test.
		Assert.Equal(new[] { "+$10000", "+$10000", "+$10000", "+$200,000" }, DialogueManager.Alerts.Skip(8));
		Assert.Equal(200001, scr.AccountMoney);
		// A legal job of 100000 does not open the luxury area. After the pref is set to 10000, a
		// job of 0 does, setting luxopen and raising GeoLuxAlert.
		glory.LegalJobCompleted(100000);
		Assert.False(glory.Lux);
		PlayerPrefs.SetInt("money", 10000);
		Host.Step();
		glory.LegalJobCompleted(0);
		Assert.True(Lua("luxopen"));
		Assert.Equal("LUXURY OPEN", DialogueManager.Alerts.Last());
		NoErrors();
	}
}
