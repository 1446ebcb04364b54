/*
 * Tests of the HUD drive a built Domo level through Host. Each test builds the scene in Host.Build
 * and moves simulated time on with Host.Run or Host.Step. It presses keys with Host.Hold, then
 * checks HUD texts, colours, slider ranges, active objects, cursor state, and the names recorded
 * in DialogueManager.Alerts and AkSoundEngine.Posted. HudTest holds the shared setup: Level hangs
 * twelve hidden alerts and three hidden books on the HUD so index lookups such as Alerts[11] and
 * Books[2] exist. Each test ends with NoErrors, since a logged exception does not stop the run.
 */
using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The HUD (JallaviaUI and its parts) and the pause menu, on the Domo level the level controller drives.
/// </summary>
public abstract class HudTest : GameTest
{
	/// <summary>
	/// UI and Scr read the level's static references, so they only hold this test's objects after
	/// Level, or DomoLevel.Build inside Host.Build, has run.
	/// </summary>
	protected JallaviaUI UI { get { return DomoLevel.UI; } }
	protected ScreenDomoParadisso Scr { get { return DomoLevel.ScreenController; } }

	// The Domo level, with alerts and books hung on the HUD as a scene would, run until set up.
	protected void Level(bool tutorial = false, bool run = true)
	{
		Host.Build(() =>
		{
			DomoLevel.Build();
			JallaviaUI ui = DomoLevel.UI;
			// Twelve alerts give indices 0 to 11. AlertWithBtn("11") reaches the last one, and
			// "12" lies past the list, which BooksAndUnknownCodesOpenAndCloseTheRightPanel relies
			// on.
			for (int i = 0; i < 12; i++)
			{
				ui.Alerts.Add(Hidden("Alert" + i, ui.transform));
			}
			for (int i = 0; i < 3; i++)
			{
				ui.Books.Add(Hidden("Book" + i, ui.transform));
			}
			// WASDTut is set in the same build callback as the scene, before any time passes, so
			// the tutorial test can time its alert from zero.
			ui.WASDTut = tutorial;
		});
		// With run false the clock stays at zero, so a test can check state left by the build
		// alone (saved likes) or time events from the very start (tutorial, fader).
		if (run)
		{
			Host.Run(0.5f);
		}
	}

	/// <summary>
	/// Parented with worldPositionStays false, so the object takes the HUD's transform as its
	/// frame. It is deactivated so a test sees a panel open by activeSelf turning true.
	/// </summary>
	protected static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Counts exact matches only, so a name recorded twice gives 2; used to check that a rank up or
	/// a sound happened exactly once.
	/// </summary>
	protected static int Count(IEnumerable<string> list, string item) { return list.Count(s => s == item); }

	/// <summary>
	/// Positions within 0.01 units count as equal, since sliding panels move in float steps and
	/// need not land on the exact target vector.
	/// </summary>
	protected static bool Near(Vector3 a, Vector3 b) { return (a - b).magnitude < 0.01f; }
}

public class CredentialHudTests : HudTest
{
	[Fact]
	public void LandingOnARequirementRanksUpOnce()
	{
		Level();
		Scr.DebtDX(-300);
		// Ten likes land exactly on the first requirement, 10. Badge 0 lights, the slider moves to
		// the next step 10..25, the title becomes Liker, and one RANK UP alert and one rank-up
		// sound are expected.
		Scr.JustGiveLikes(10);
		Host.Run(3f);
		JallaviaProgress prog = UI.Prog;
		Assert.Equal(10, Scr._likes);
		Assert.True(UI.BadgesLocal[0].gameObject.activeSelf);
		Assert.False(UI.BadgesLocal[1].gameObject.activeSelf);
		// Minimum, maximum and value are compared as one array, so a single assertion covers the
		// whole slider.
		Assert.Equal(new[] { 10f, 25f, 10f }, new[] { prog.Slide.minValue, prog.Slide.maxValue, prog.Slide.value });
		Assert.Equal("10/25", prog.Count.text);
		Assert.Equal("Liker", prog.Title.text);
		Assert.Equal(1, Count(DialogueManager.Alerts, "RANK UP"));
		Assert.Equal(1, Count(AkSoundEngine.Posted, "play_sx_domoparadisso_socialrank_up"));
		Assert.Equal("300", UI.TextDebt.text);
		NoErrors();
	}

	[Fact]
	public void BadgesFollowTheLikesAcrossTheRanks()
	{
		Level();
		JallaviaProgress prog = UI.Prog;
		// Below the first requirement: a newbie counting to it.
		Scr._likes = 3;
		// One Step is expected to be enough for the HUD to follow a count written straight into
		// _likes, with no give call.
		Host.Step();
		Assert.Equal("Newbie", prog.Title.text);
		Assert.Equal("3/10", prog.Count.text);
		Assert.Equal(10f, prog.Slide.maxValue);
		// Passing two requirements without landing on either lights both, without a rank up.
		Scr._likes = 30;
		Host.Step();
		Assert.True(UI.BadgesLocal[1].gameObject.activeSelf);
		Assert.False(UI.BadgesLocal[2].gameObject.activeSelf);
		Assert.Equal("Follower", prog.Title.text);
		Assert.Equal("30/50", prog.Count.text);
		Assert.Equal(new[] { 25f, 50f }, new[] { prog.Slide.minValue, prog.Slide.maxValue });
		Assert.Empty(DialogueManager.Alerts);
		// The last requirement lights every badge and keeps the range that leads to it.
		Scr._likes = 1000;
		Host.Step();
		Assert.All(UI.BadgesLocal, b => Assert.True(b.gameObject.activeSelf));
		Assert.Equal("Broken Reality", prog.Title.text);
		Assert.Equal("1000/1000", prog.Count.text);
		Assert.Equal(new[] { 700f, 1000f, 1000f }, new[] { prog.Slide.minValue, prog.Slide.maxValue, prog.Slide.value });
		Assert.Equal(1, Count(DialogueManager.Alerts, "RANK UP"));
		NoErrors();
	}

	[Fact]
	public void SavedLikesLightTheBadgesPassedOnLoad()
	{
		// The prefs key is written before the build so the level reads 30 while loading. With run
		// false, the asserts show what the build itself set.
		PlayerPrefs.SetInt("count_likes", 30);
		Level(run: false);
		JallaviaProgress prog = UI.Prog;
		Assert.True(UI.BadgesLocal[1].gameObject.activeSelf);
		Assert.False(UI.BadgesLocal[2].gameObject.activeSelf);
		Assert.Equal("Follower", prog.Title.text);
		Assert.Equal("30/50", prog.Count.text);
		Assert.Equal(new[] { 25f, 50f, 30f }, new[] { prog.Slide.minValue, prog.Slide.maxValue, prog.Slide.value });
		Assert.Empty(DialogueManager.Alerts);
		NoErrors();
	}
}

public class LikesHudTests : HudTest
{
	[Fact]
	public void GivenLikesCountUpAndSlideTheCounterInAndBack()
	{
		Level();
		// The counter's two end positions are read before any likes, because it is expected to
		// slide from A to B and back.
		Vector3 a = UI.PosA.transform.position, b = UI.PosB.transform.position;
		// TB is made red first to show that a gain turns it white again.
		UI.TB.color = Color.red;
		// Three likes are expected to arrive one by one: 1 after a Step, 2 by 0.2 s, all 3 with
		// three "get" sounds by 1.5 s.
		Scr.JustGiveLikes(3);
		Host.Step();
		Assert.Equal(1, Scr._likes);
		Assert.Equal(1, DialogueLua.GetVariable("Likes").AsInt);
		Assert.Equal(Color.white, UI.TB.color);
		Assert.Equal("1", UI.TB.text);
		Host.Run(0.2f);
		Assert.Equal(2, DialogueLua.GetVariable("Likes").AsInt);
		Host.Run(1.3f);
		Assert.Equal(3, Scr._likes);
		Assert.Equal("3", UI.TA.text);
		Assert.Equal(3, Count(AkSoundEngine.Posted, "play_sx_player_equipment_liker_get"));
		// The counter is expected to stay at B for at least 2 s after the count ends, and to be
		// back at A 2.5 s later.
		Assert.True(Near(UI.Likes.transform.position, b));
		Host.Run(2f);
		Assert.True(Near(UI.Likes.transform.position, b));
		Host.Run(2.5f);
		Assert.True(Near(UI.Likes.transform.position, a));
		NoErrors();
	}

	[Fact]
	public void TakenLikesCountDownInRed()
	{
		Level();
		int decreased = 0;
		// The handler counts OnDecreaseLike events; taking two likes from 10 should raise it
		// twice.
		UI.OnDecreaseLike += s => decreased++;
		// Going from 10 to 8, the first like goes on the first Step and the text turns red. The
		// second goes between 0.4 and 0.6 s later.
		UI.TakeLikes(2, 10);
		Host.Step();
		Assert.Equal(9, DialogueLua.GetVariable("Likes").AsInt);
		Assert.Equal(Color.red, UI.TB.color);
		Host.Run(0.4f);
		Assert.Equal(9, DialogueLua.GetVariable("Likes").AsInt);
		Host.Run(0.2f);
		Assert.Equal(8, DialogueLua.GetVariable("Likes").AsInt);
		Assert.Equal(2, decreased);
		// Giving none gives nothing.
		UI.GiveLikes(0, 8);
		Host.Run(1f);
		Assert.Equal(8, DialogueLua.GetVariable("Likes").AsInt);
		NoErrors();
	}
}

public class MoneyHudTests : HudTest
{
	[Fact]
	public void DebtShowsRedAndRecycledPayGreenWhileThePanelSlides()
	{
		Level();
		// X and Y are the debt panel's two end positions. After a change the panel is at Y by 1.5
		// s and back at X 4 s later.
		Vector3 x = UI.PosX.transform.position, y = UI.PosY.transform.position;
		// The debt is expected to show at once, with no Step: text "-1,500" with a thousands
		// separator, red, and the buy sound posted.
		Scr.DebtDX(-1500);
		Assert.Equal("-1,500", UI.DebtTxt.text);
		Assert.Equal(Color.red, UI.DebtTxt.color);
		Assert.Contains("play_sx_player_equipment_creditcard_buy", AkSoundEngine.Posted);
		Host.Run(1.5f);
		Assert.True(Near(UI.Debt.transform.position, y));
		Host.Run(4f);
		Assert.True(Near(UI.Debt.transform.position, x));
		// Recycling 1505 against a balance of -1500 leaves 5, shown zero-padded as "005" in green,
		// and the panel slides to Y again.
		UI.RecycleMethodWormHole(1505);
		Assert.Equal(5, Scr.AccountMoney);
		Assert.Equal("005", UI.DebtTxt.text);
		Assert.Equal(Color.green, UI.DebtTxt.color);
		Host.Run(1.5f);
		Assert.True(Near(UI.Debt.transform.position, y));
		NoErrors();
	}
}

public class AlertHudTests : HudTest
{
	[Fact]
	public void AnAlertFreesTheCursorUntilAccepted()
	{
		Level();
		// The sequence sends code "03" to AlertWithBtn, which opens alert index 3. The cursor
		// stays free and the player inactive until BtnPressed.
		DialogueManager.Instance.PlaySequence("SendMessage(AlertWithBtn, 03, 2DUI)");
		Assert.True(UI.Alerts[3].activeSelf);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		Assert.True(Cursor.visible);
		Assert.False(DomoLevel.Player.Active);
		UI.BtnPressed();
		Assert.False(UI.Alerts[3].activeSelf);
		Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
		Assert.True(DomoLevel.Player.Active);
		NoErrors();
	}

	[Fact]
	public void BooksAndUnknownCodesOpenAndCloseTheRightPanel()
	{
		Level();
		int shown = 0, accepted = 0;
		UI.OnAlertShow += s => shown++;
		UI.OnAcceptAlert += s => accepted++;
		UI.ShowBook(2);
		Assert.True(UI.Books[2].activeSelf);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		UI.BtnPressed();
		Assert.False(UI.Books[2].activeSelf);
		// Code "11" opens the last alert. Code "12" has no alert of its own, and the test expects
		// it to open alert 11 too.
		UI.AlertWithBtn("11");
		UI.BtnPressed();
		UI.AlertWithBtn("12");
		Assert.True(UI.Alerts[11].activeSelf);
		UI.BtnPressed();
		Assert.False(UI.Alerts[11].activeSelf);
		// Three shows and three accepts: the book, code 11 and code 12.
		Assert.Equal(new[] { 3, 3 }, new[] { shown, accepted });
		NoErrors();
	}

	[Fact]
	public void TheTutorialAlertOpensThreeSecondsIn()
	{
		Level(tutorial: true, run: false);
		// The alert is still closed at 2.9 s and open by 3.1 s.
		Host.Run(2.9f);
		Assert.False(UI.Alerts[1].activeSelf);
		Host.Run(0.2f);
		Assert.True(UI.Alerts[1].activeSelf);
		Assert.Equal(CursorLockMode.None, Cursor.lockState);
		NoErrors();
	}
}

public class PauseHudTests : HudTest
{
	TabCtrl Tabs { get { return UI.TabCtrl; } }

	/// <summary>
	/// A tab counts as shown when the Image on its object is enabled.
	/// </summary>
	bool Shown(int tab) { return Tabs._Tabs[tab].GetComponent<Image>().enabled; }

	void Tap(KeyCode key)
	{
		// The key is held through Host.Hold and then one step is run, so the press is handled
		// before the next assertion.
		Host.Hold(key, 1);
		Host.Step();
	}

	[Fact]
	public void PausingShowsTheTabsAndTheQuestLogTab()
	{
		Level();
		Assert.False(UI.PauseController.activeSelf);
		Tap(KeyCode.Tab);
		Assert.True(UI.PauseController.activeSelf);
		Assert.True(Shown(0));
		Assert.True(GameObject.Find("MapPanel").activeSelf);
		// Two right presses from tab 0 reach tab 2. GameObject.Find only returns active objects,
		// so the Null check below means the map panel is hidden.
		Tap(KeyCode.RightArrow);
		Tap(KeyCode.RightArrow);
		Assert.Equal(2, Tabs.Index);
		Assert.True(UI.QuestLog.IsOpen);
		Assert.False(Shown(0) || Shown(1));
		Assert.Null(GameObject.Find("MapPanel"));
		Tap(KeyCode.Tab);
		Assert.False(UI.PauseController.activeSelf);
		Assert.False(UI.QuestLog.IsOpen);
		NoErrors();
	}

	[Fact]
	public void TabsWrapBothWaysAndButtonsSelectTheirTab()
	{
		Level();
		UI.ShowPauseMenu();
		Host.Step();
		// Left from tab 0 wraps to tab 2, and right from tab 2 wraps to tab 0.
		Tap(KeyCode.LeftArrow);
		Assert.Equal(2, Tabs.Index);
		Assert.True(UI.QuestLog.IsOpen);
		Tap(KeyCode.RightArrow);
		Assert.Equal(0, Tabs.Index);
		Assert.False(UI.QuestLog.IsOpen);
		Tabs._Tabs[2].DispatchPressed();
		Assert.Equal(2, Tabs.Index);
		Assert.True(UI.QuestLog.IsOpen);
		Tabs._Tabs[1].DispatchPressed();
		Assert.True(Shown(1));
		Assert.False(Shown(2));
		Assert.False(UI.QuestLog.IsOpen);
		Assert.True(GameObject.Find("EquipmentPanel").activeSelf);
		// The pause menu opened on tab 2 opens the quest log; hiding it closes it.
		Tabs._Tabs[2].DispatchPressed();
		UI.HidePauseMenu();
		Assert.False(UI.QuestLog.IsOpen);
		UI.ShowPauseMenu();
		Assert.True(UI.QuestLog.IsOpen);
		NoErrors();
	}

	[Fact]
	public void TabsIgnoreKeysAndPressesUntilPrepared()
	{
		// With run false the tabs are not yet prepared, so both a browse and a button press leave
		// Index at 0.
		Level(run: false);
		Tabs.BrowseRight();
		Tabs._Tabs[1].DispatchPressed();
		Assert.Equal(0, Tabs.Index);
		Assert.False(UI.QuestLog.IsOpen);
		NoErrors();
	}
}

public class DockHudTests : HudTest
{
	[Fact]
	public void TheDockShowsHidesAndGrowsTheChosenIcon()
	{
		Level();
		Animator animator = UI._Dock.GetComponent<Animator>();
		List<OBRAZOEquipmentButton> icons = UI._Dock._EquipmentButtons;
		UI.ShowDock();
		Assert.Equal(1, animator.GetInteger("Index"));
		Assert.True(UI.isDockShowing);
		// Only icons 2 and 4 are added, so icon 3 is expected to stay inactive.
		UI.AddIconToDock(2);
		UI.AddIconToDock(4);
		Assert.True(icons[2].gameObject.activeSelf);
		Assert.False(icons[3].gameObject.activeSelf);
		// Icon 2 is expected to reach scale 1.5 within 0.5 s. Choosing icon 4 afterwards returns
		// icon 2 to scale one.
		UI.UpdateDockIcon(2);
		Host.Run(0.5f);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), icons[2].transform.localScale);
		icons[4].DispatchPressed();
		Host.Run(0.5f);
		Assert.Equal(4, UI._Dock.Chosen);
		Assert.Equal(Vector3.one, icons[2].transform.localScale);
		// The chosen icon is locked: a shrink call leaves it large.
		icons[4].DeDance();
		Host.Run(0.5f);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), icons[4].transform.localScale);
		// An icon outside the dock throws before any icon changes.
		Assert.Throws<System.ArgumentOutOfRangeException>(() => UI.UpdateDockIcon(6));
		Assert.Equal(4, UI._Dock.Chosen);
		NoErrors();
	}
}

public class FadeHudTests : HudTest
{
	[Fact]
	public void ATitleFadesInForItsDurationThenOut()
	{
		Level();
		Text text = UI.Title.Title;
		// Traced by the asserts: alpha is about half at 1 s, near full at 2 s, about half again at
		// 3 s and zero by 4.2 s.
		UI.ShowTitle("DOMO", 2f, 0.5f);
		Assert.Equal("DOMO", text.text);
		Host.Run(1f);
		float mid = text.color.a;
		Host.Run(1f);
		Assert.True(mid > 0.4f && mid < 0.6f);
		Assert.True(text.color.a > 0.9f);
		Host.Run(1f);
		Assert.True(text.color.a > 0.4f && text.color.a < 0.6f);
		Host.Run(1.2f);
		Assert.Equal(0f, text.color.a);
		// A slower title after a faded one still fades in.
		UI.ShowTitle("SLOW", 1f, 0.05f);
		Host.Run(0.5f);
		Assert.True(text.color.a > 0f);
		Host.Run(1.5f);
		// A new title cancels the fade-out the last one had pending.
		UI.ShowTitle("A", 1f, 0.5f);
		Host.Run(0.8f);
		UI.ShowTitle("B", 1f, 0.5f);
		Host.Run(0.5f);
		float rising = text.color.a;
		Host.Run(0.3f);
		Assert.True(text.color.a > rising);
		Assert.Equal("B", text.text);
		NoErrors();
	}

	[Fact]
	public void TheLevelsFaderTellsOnceAfterAWhile()
	{
		// With run false the fader is timed from zero. Its first fade-in is reported once, between
		// 3 and 4 s.
		Level(run: false);
		FadeInOut fader = Scr.GetComponent<FadeInOut>();
		int ins = 0, outs = 0;
		fader.OnFinishedFadeIn += s => ins++;
		fader.OnFinishedFadeOut += s => outs++;
		Host.Run(3f);
		Assert.Equal(0, ins);
		Host.Run(1f);
		Assert.Equal(1, ins);
		// Matches the string GUI.DrawTexture records for a texture named Black when the GUI
		// colour's alpha is 0.
		Assert.Contains("[texture Black, alpha 0.00]", Host.GuiLabels);
		// Fading in again from clear waits 0.2 s before it tells.
		fader.FadeIn();
		Host.Run(0.15f);
		Assert.Equal(1, ins);
		Host.Run(0.1f);
		Assert.Equal(2, ins);
		// The fade-out is reported between 3 and 5 s, and the fade-in count stays at 2.
		fader.FadeOut();
		Host.Run(3f);
		Assert.Equal(0, outs);
		Host.Run(2f);
		Assert.Equal(new[] { 2, 1 }, new[] { ins, outs });
		NoErrors();
	}
}

public class SmallHudTests : HudTest
{
	[Fact]
	public void UpperCaseAndPingPongColourText()
	{
		Text caps = null, blink = null;
		Host.Build(() =>
		{
			caps = new GameObject("Caps").AddComponent<Text>();
			caps.text = "hola";
			// DMTMAYUSCULASAHUEVO is expected to upper-case the text every frame, including text
			// set after the first frame.
			caps.gameObject.AddComponent<DMTMAYUSCULASAHUEVO>();
			blink = new GameObject("Blink").AddComponent<Text>();
			OBRAZOPingPongTextColor pingPong = blink.gameObject.AddComponent<OBRAZOPingPongTextColor>();
			pingPong.Color1 = Color.black;
			pingPong.Color2 = Color.white;
		});
		Host.Step();
		Assert.Equal("HOLA", caps.text);
		caps.text = "adios";
		Host.Step();
		Assert.Equal("ADIOS", caps.text);
		// Running 1.5 minus the current time puts the clock at exactly 1.5 s. At 1.5 of the 3 s
		// blend, red lies halfway between black's 0 and white's 1.
		Host.Run(1.5f - Time.time);
		Assert.True(Mathf.Abs(blink.color.r - 0.5f) < 0.05f);
		// Past the second colour at 3 s it blends back: at 3.75 s it is three quarters there.
		Host.Run(2.25f);
		Assert.True(Mathf.Abs(blink.color.r - 0.75f) < 0.05f);
		NoErrors();
	}

	[Fact]
	public void WalkingIntoAMapAreaMovesThePointerAndSwapsTheMap()
	{
		Sprite plaza = new Sprite();
		MapController map = null;
		Host.Build(() =>
		{
			DomoLevel.Build();
			GameObject pointer = new GameObject("MapPointer");
			pointer.AddComponent<RectTransform>();
			map = new GameObject("Map").AddComponent<MapController>();
			map.Pointer = pointer;
			map.Url = new GameObject("Url").AddComponent<Text>();
			GameObject zone = new GameObject("Plaza");
			zone.transform.SetParent(map.transform, false);
			// The zone is a 2 by 2 by 1 trigger at (0, 1, -2). Holding S is expected to carry the
			// player into it within 1.5 s.
			zone.transform.position = new Vector3(0f, 1f, -2f);
			BoxCollider box = zone.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(2f, 2f, 1f);
			MapArea area = zone.AddComponent<MapArea>();
			// MapCoordinate is expected to become the pointer's anchoredPosition, and Url and
			// ToSet the map's text and image sprite.
			area.MapCoordinate = new Vector3(40f, -20f, 0f);
			area.Url = "www.plaza.domo";
			area.Map = new GameObject("MapImage").AddComponent<Image>();
			area.ToSet = plaza;
			// The nested area is a grandchild of the map and has only a Url; activating it must
			// leave the plaza's text in place.
			GameObject nested = new GameObject("Nested");
			nested.transform.SetParent(zone.transform, false);
			MapArea deeper = nested.AddComponent<MapArea>();
			deeper.Url = "www.deeper.domo";
		});
		Host.Run(0.5f);
		Host.Hold(KeyCode.S, 60);
		Host.Run(1.5f);
		Assert.Equal("www.plaza.domo", map.Url.text);
		Assert.Equal(new Vector2(40f, -20f), map.Pointer.GetComponent<RectTransform>().anchoredPosition);
		Assert.Same(plaza, GameObject.Find("MapImage").GetComponent<Image>().sprite);
		// Only the map's own children move the pointer.
		GameObject.Find("Nested").GetComponent<MapArea>().AreaActivate();
		Assert.Equal("www.plaza.domo", map.Url.text);
		NoErrors();
	}

	[Fact]
	public void APasswordShowsItsCodesIcons()
	{
		List<Sprite> icons = Enumerable.Range(0, 4).Select(i => new Sprite()).ToList();
		MapPassword password = null;
		Host.Build(() =>
		{
			password = new GameObject("Password").AddComponent<MapPassword>();
			password.Icons = icons;
			password.Images = Enumerable.Range(0, 3).Select(i => new GameObject("Glyph" + i).AddComponent<Image>()).ToList();
		});
		// Four codes fill three images, so the images get icons 3, 0 and 3 and the fourth code is
		// not shown. The repeated code 3 gives the same sprite twice.
		password.InjectInfo(new List<int> { 3, 0, 3, 1 });
		Assert.Equal(new[] { icons[3], icons[0], icons[3] }, password.Images.Select(i => i.sprite));
		NoErrors();
	}
}
