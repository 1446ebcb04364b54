using System.Reflection;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using Xunit;

/// <summary>
/// SimpleFPController on a body of its own (as a scene without EdgeLord holds it), walking off a
/// 10-unit floor whose top is y 0.
/// </summary>
public class WalkerPlayerZoneTests : PlayerTest
{
	[Fact]
	public void SimpleFPControllerWalksJumpsAndFalls()
	{
		GameObject body = null;
		Host.Build(() =>
		{
			Thing("Floor", 0f, -0.5f, 0f).GetComponent<BoxCollider>().size = new Vector3(10f, 1f, 10f);
			body = new GameObject("Walker");
			body.transform.position = new Vector3(0f, 1.2f, 0f);
			SimpleFPController c = body.AddComponent<SimpleFPController>(); // brings its CharacterController
			foreach ((string f, object v) in new (string, object)[] { ("m_IsWalking", true), ("m_WalkSpeed", 5f), ("m_RunSpeed", 10f),
				("m_JumpSpeed", 10f), ("m_StickToGroundForce", 10f), ("m_GravityMultiplier", 2f), ("m_StepInterval", 5f) })
			{
				typeof(SimpleFPController).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, v);
			}
			GameObject cam = new GameObject("Main Camera");
			cam.tag = "MainCamera";
			cam.AddComponent<Camera>();
			cam.transform.SetParent(body.transform, false);
			cam.transform.localPosition = new Vector3(0f, 0.8f, 0f);
		});
		Host.Run(0.5f);
		Assert.Equal(1f, body.transform.position.y, 2); // fell onto the floor
		Host.SetAxis("Vertical", 1f);
		Host.Run(0.5f);
		Host.ClearAxis("Vertical");
		Assert.Equal(2.5f, body.transform.position.z, 1); // walk speed 5, along the body's forward
		Host.SetAxis("Mouse X", 45f); // turns the body 90 degrees to the right
		Host.Step();
		Host.ClearAxis("Mouse X");
		Assert.Equal(90f, body.transform.eulerAngles.y, 1);
		Host.Hold(KeyCode.Space, 1);
		Host.Run(0.3f);
		Assert.True(body.transform.position.y > 2f);
		Host.Run(1f);
		Assert.Equal(1f, body.transform.position.y, 2); // landed
		Host.SetAxis("Vertical", 1f); // forward is now +x: off the edge at x 5
		Host.Run(2f);
		Host.ClearAxis("Vertical");
		Assert.True(body.transform.position.x > 5.5f);
		Assert.Equal(2.5f, body.transform.position.z, 1);
		Assert.True(body.transform.position.y < -2f);
		NoErrors();
	}
}

/// <summary>
/// EdgeLord's trigger zones on the Domo level not covered by ZonePlayerTests (its Zone/Enter/Leave helpers).
/// </summary>
public class ZonePlayerZoneTests : PlayerTest
{
	[Fact]
	public void GumTrainMapCameraAndEndZones()
	{
		GameObject gum = null, train = null, area = null, keep = null, reset = null, end = null, rot = null, glitch = null;
		MapController map = null;
		Level(() =>
		{
			gum = Zone("Gum");
			gum.AddComponent<NoValeChicleWwise>();
			gum.AddComponent<DMTPLAYWISE>().wwiseenter = "play_gum";
			train = Zone("Train");
			train.AddComponent<TrainParent>();
			map = new GameObject("Map").AddComponent<MapController>();
			map.Pointer = new GameObject("MapPointer");
			map.Pointer.AddComponent<RectTransform>();
			map.Url = new GameObject("Url").AddComponent<UnityEngine.UI.Text>();
			area = Zone("Area");
			area.transform.SetParent(map.transform, true);
			MapArea a = area.AddComponent<MapArea>();
			a.MapCoordinate = new Vector3(10f, 20f, 0f);
			a.Url = "www.domo.paradisso";
			keep = Zone("Keep");
			keep.AddComponent<CameraReseterTrigger>().On = true;
			reset = Zone("Reset");
			reset.AddComponent<CameraReseterTrigger>();
			end = Zone("End");
			rot = Zone("Rot");
			rot.AddComponent<RotEvalu>();
			glitch = Zone("Glitch");
			glitch.AddComponent<OBRAZOGlitchABit>();
		}, 0);
		Enter(gum); // the gum's box rests 3.5 s: staying inside plays its sound once per rest
		Assert.False(gum.GetComponent<BoxCollider>().enabled);
		Host.Run(3.3f);
		Assert.Equal(1, Count(AkSoundEngine.Posted, "play_gum"));
		Host.Run(0.3f);
		Assert.Equal(2, Count(AkSoundEngine.Posted, "play_gum"));
		Leave(gum);
		Enter(area);
		Assert.Equal(new Vector2(10f, 20f), map.Pointer.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal("www.domo.paradisso", map.Url.text);
		P.TurnHeadAnimator();
		Enter(keep);
		Assert.True(Camera.main.GetComponent<Animator>().enabled);
		Enter(reset);
		Assert.False(Camera.main.GetComponent<Animator>().enabled);
		Host.SetAxis("Mouse Y", 10f); // the camera pitches 20 degrees up
		Host.Step();
		Host.ClearAxis("Mouse Y");
		Enter(rot);
		Assert.Equal(340f, rot.GetComponent<RotEvalu>().XY, 1);
		Enter(glitch);
		Camera.main.GetComponent<CameraFilterPack_FX_Glitch1>().enabled = false;
		Host.Step(2);
		Assert.True(Camera.main.GetComponent<CameraFilterPack_FX_Glitch1>().enabled); // staying turns it back on
		Leave(glitch);
		// Train parenting holds while nothing solid lies below (else the floor check resets it).
		train.transform.position = new Vector3(40f, 30f, 0f);
		P.transform.position = train.transform.position;
		Host.Step(2);
		Assert.Same(train.transform, P.transform.parent);
		float y = P.transform.position.y;
		train.transform.position += new Vector3(0f, 5f, 0f);
		Assert.Equal(y + 5f, P.transform.position.y, 2);
		P.transform.position = new Vector3(50f, 30f, 0f); // out of the train, still over nothing
		Host.Step(2);
		Assert.Null(P.transform.parent);
		P.transform.position = new Vector3(0f, 1f, 0f);
		Host.Step(2);
		int ended = 0;
		P.OnEndedScene += s => ended++;
		Enter(end);
		Assert.Equal(1, ended);
		Host.Run(4f);
		Assert.Contains("DomoParadisso", AkBankManager.Unloaded); // the faded-out exit left the level
		NoErrors();
	}

	static Animator Anim(GameObject zone) { return zone.AddComponent<Animator>(); }

	[Fact]
	public void ActivatorPassAndAnimationZones()
	{
		GameObject act = null, both = null, pass = null, anim = null, lever = null, onTrigger = null;
		GameObject lamp = new GameObject("Lamp"), gate = new GameObject("Gate"), wall = new GameObject("Wall");
		Level(() =>
		{
			act = Zone("Activator");
			OBRAZOActivator a = act.AddComponent<OBRAZOActivator>();
			a.ActOnCol = true;
			a.Seconds = 1f;
			a.Objs.Add(lamp);
			both = Zone("Both"); // an activator left to the liker comes first: its ActivateOnPass never runs
			both.AddComponent<OBRAZOActivator>().Objs.Add(gate);
			both.AddComponent<ActivateOnPass>().Actor = gate;
			both.GetComponent<ActivateOnPass>().Activate = true;
			pass = Zone("Pass");
			pass.AddComponent<ActivateOnPass>().Actor = wall;
			anim = Zone("Anim");
			OBRAZOPlayAnimOnInteract i = anim.AddComponent<OBRAZOPlayAnimOnInteract>();
			i.isTrigger = true;
			i._Animator = Anim(anim);
			i._State = "Open";
			i.WWiseEvent = "play_open";
			i.Variable = "opened";
			i.Sequence = "";
			lever = Zone("Lever"); // interact-only: the trigger animation below it is never reached
			i = lever.AddComponent<OBRAZOPlayAnimOnInteract>();
			i._Animator = Anim(lever);
			i._State = "Pull";
			lever.AddComponent<OBRAZOPlayAnimOnTrigger>()._Animator = i._Animator;
			lever.GetComponent<OBRAZOPlayAnimOnTrigger>()._State = "Pull";
			onTrigger = Zone("OnTrigger");
			OBRAZOPlayAnimOnTrigger t = onTrigger.AddComponent<OBRAZOPlayAnimOnTrigger>();
			t._Animator = Anim(onTrigger);
			t._State = "Spin";
			lamp.SetActive(false);
			gate.SetActive(false);
		}, 0);
		Enter(act);
		Assert.True(lamp.activeSelf);
		Host.Run(1f);
		Assert.False(lamp.activeSelf);
		Enter(both);
		Assert.False(gate.activeSelf);
		Enter(pass);
		Assert.False(wall.activeSelf);
		Enter(anim);
		Assert.Equal("Open", anim.GetComponent<Animator>().CurrentState);
		Assert.Contains("play_open", AkSoundEngine.Posted);
		Assert.True(DialogueLua.GetVariable("opened").AsBool);
		Enter(lever);
		Assert.Null(lever.GetComponent<Animator>().CurrentState);
		Enter(onTrigger);
		Assert.Equal("Spin", onTrigger.GetComponent<Animator>().CurrentState);
		NoErrors();
	}
}

/// <summary>
/// LinerPoints get Seen() only from a lens shot: EdgeLord.Update's aim check sits behind `_aim != null`, and _aim
/// is an AimTarget made with `new` (never attached), which Unity compares equal to null.
/// </summary>
public class LensPlayerZoneTests : PlayerTest
{
	[Fact]
	public void LensShotsCompleteAConstellation()
	{
		LinerGroup group = null;
		Level(() =>
		{
			group = new GameObject("Stars").AddComponent<LinerGroup>();
			group.gameObject.AddComponent<LineRenderer>();
			group.Points = new System.Collections.Generic.List<LinerPoint>();
			foreach (GameObject star in new[] { Ahead("Star0"), Thing("Star1", 1.5f, 1.8f, 0f, false, 0.5f) })
			{
				star.AddComponent<MeshRenderer>();
				group.Points.Add(star.AddComponent<LinerPoint>());
			}
			group.templevar = "templeopen";
		}, 0, 4);
		P._rainbow_cam.isEye = true;
		Draw(4);
		P.Use(); // raise
		Host.Run(1.05f);
		Host.Run(2f); // aimed at Star0 all along: sight alone sees nothing
		Assert.DoesNotContain("play_sx_aquanet_glitchlense_point", AkSoundEngine.Posted);
		Tap(KeyCode.Q); // the glitch lens on
		P.Use();
		Host.Run(0.15f);
		P.DMTroncoRotateXd(new Vector3(0f, 90f, 0f)); // face Star1
		P.RestaurarADios();
		Host.Step();
		P.Use();
		Assert.Equal(2, Count(AkSoundEngine.Posted, "play_sx_aquanet_glitchlense_point"));
		Assert.True(DialogueLua.GetVariable("templeopen").AsBool);
		Assert.Contains("play_sx_aquanet_constellations", AkSoundEngine.Posted);
		NoErrors();
	}
}
