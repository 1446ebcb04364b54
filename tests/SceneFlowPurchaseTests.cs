using System.Collections.Generic;
using System.Linq;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;
using static SceneFlowTests;

/// <summary>
/// The level controllers' purchases, photos and triangles: ScreenDomoParadisso and ScreenAtlantis fed by the player's
/// card swing, camera shot and triangle zone on the Domo level (example/Level.cs).
/// </summary>
public class SceneFlowPurchaseTests : GameTest
{
	const string CamState = "st_sx_player_equipment_camera_state=";

	// Props for sale stacked in front of the camera, nearest first, so each swing buys the next.
	static List<Prop> Props(params int[] prices)
	{
		return prices.Select((price, i) =>
		{
			GameObject go = new GameObject("Prop" + i);
			go.transform.position = new Vector3(0f, 1.8f, 1.2f + 0.2f * i);
			go.AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.1f);
			Prop p = go.AddComponent<Prop>();
			p.CanPurchase = true;
			p.Price = price;
			return p;
		}).ToList();
	}

	// Equips and draws the tool at key (a Use draws it when the key did not); Use then swings, raises or shoots it.
	static void Ready(KeyCode key)
	{
		Tap(key);
		if (!DomoLevel.Player.isDrawing)
			Tap(KeyCode.Mouse0);
		Host.Run(1.5f);
	}

	static void Use()
	{
		Tap(KeyCode.Mouse0);
		Host.Run(1.5f);
	}

	[Fact]
	public void DomoPurchase_EachSwingTakesThePrice_TheMegaCardAddsIt()
	{
		List<Prop> props = null;
		PlayerPrefs.SetString("playerequipment", "1,1,1,1,1,1");
		LoadDomo(() => props = Props(100, 250));
		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		Assert.False(scr.isMegaCard);
		Ready(KeyCode.Alpha3);
		Use();
		Use();
		Assert.True(props.All(p => p == null));
		Assert.Equal(-350, scr.AccountMoney);
		Assert.Equal("-350", scr.menumoney.text);
		Assert.Equal(-350, scr.jallaviaUI.debtmoney);

		Host.Reset();
		LoadArmed(() => props = Props(100));
		scr = DomoLevel.ScreenController;
		Ready(KeyCode.Alpha3);
		Use();
		Assert.True(props[0] == null);
		Assert.Equal(100, scr.AccountMoney);
		NoErrors();
	}

	// Campoints far ahead of the camera (no collider, so the shot's ray passes them by).
	static void Campoints(int n)
	{
		for (int i = 0; i < n; i++)
			new GameObject("Campoint").AddComponent<Campoint>().transform.position = new Vector3(i - 2f, 1.8f, 20f);
	}

	static void Shoot(int campoints)
	{
		Campoints(campoints);
		Host.Step();
		Use();
		Host.Run(campoints * campoints * 0.2f);
	}

	[Fact]
	public void DomoPhoto_CameraLevelFromTheRoot_LikesAreTheAward_RamsGainsTheRootOnceTheQuestIsOn()
	{
		LoadArmed();
		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		Ready(KeyCode.Alpha5);
		Use();
		Assert.True(DomoLevel.Player.isHoldingCam());
		Shoot(1);
		Assert.Equal(1, scr._likes);
		Assert.Equal(0f, DialogueLua.GetVariable("Rams").AsFloat);
		Send("ActivateCampointQuest");
		Shoot(4);
		Assert.Equal(17, scr._likes);
		Assert.Equal(4, DialogueLua.GetVariable("Rams").AsInt);
		NoErrors();
	}

	[Fact]
	public void DomoPhoto_CameraLevelBandEdges_RamsCarriedOnFromTheSave()
	{
		DialogueLua.SetVariable("Rams", 4);
		PlayerPrefs.SetString("brokensave", PersistentDataManager.GetSaveData());
		LoadArmed(() => DomoLevel.ScreenController.CheckCampointsAquanet = true);
		ScreenDomoParadisso scr = DomoLevel.ScreenController;
		Ready(KeyCode.Alpha5);
		Use();
		foreach ((int n, string state) in new[] { (0, "None"), (2, "st_sx_camera_lvl_1"), (3, "st_sx_camera_lvl_2"), (5, "st_sx_camera_lvl_3") })
		{
			Shoot(n);
			Assert.Equal(CamState + state, AkSoundEngine.States.Last());
		}
		Assert.Equal(38, scr._likes);
		Assert.Equal(14, DialogueLua.GetVariable("Rams").AsInt);
		NoErrors();
	}

	[Fact]
	public void AtlantisPurchase_DebtGrows_EachThousandOverTheLevelRaisesItAndGives5Likes()
	{
		List<Prop> props = null;
		ScreenAtlantis atl = null;
		Register(("03Atlantis", With<ScreenAtlantis>(a =>
		{
			WireAtlantis(atl = a);
			props = Props(999, 1, 999, 1);
			foreach (int tool in new[] { 0, 2 })
				a.Player.Tools[tool].GetComponent<IWeapon>().Acquired = true;
		})));
		Host.LoadScene("03Atlantis");
		Host.Run(0.5f);
		Ready(KeyCode.Alpha3);
		int[] debts = { 999, 1000, 1999, 2000 };
		int[] likes = { 0, 5, 5, 10 };
		for (int i = 0; i < 4; i++)
		{
			Use();
			Assert.True(props[i] == null);
			Assert.Equal(debts[i], atl.jallaviaUI.debtmoney);
			Assert.Equal(likes[i], atl.DMTGLOBALS.Likes);
		}
		NoErrors();
	}
}
