using System.Reflection;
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
	public void TrainCameraAndEndZones()
	{
		GameObject train = null, keep = null, reset = null, end = null;
		Level(() =>
		{
			train = Zone("Train");
			train.AddComponent<TrainParent>();
			keep = Zone("Keep");
			keep.AddComponent<CameraReseterTrigger>().On = true;
			reset = Zone("Reset");
			reset.AddComponent<CameraReseterTrigger>();
			end = Zone("End");
		}, 0);
		P.TurnHeadAnimator();
		Enter(keep);
		Assert.True(Camera.main.GetComponent<Animator>().enabled);
		Enter(reset);
		Assert.False(Camera.main.GetComponent<Animator>().enabled);
		// Train parenting holds while the player stands on the floor, until the train is left.
		Enter(train);
		Assert.Same(train.transform, P.transform.parent);
		float x = P.transform.position.x;
		train.transform.position += new Vector3(0.5f, 0f, 0f);
		Host.Step(2);
		Assert.Same(train.transform, P.transform.parent);
		Assert.Equal(x + 0.5f, P.transform.position.x, 2);
		P.transform.position += new Vector3(3f, 0f, 0f); // steps off the train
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
		GameObject act = null, both = null, pass = null, lever = null;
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
			lever = Zone("Lever"); // interact-only: the trigger animation below it is never reached
			OBRAZOPlayAnimOnInteract i = lever.AddComponent<OBRAZOPlayAnimOnInteract>();
			i._Animator = Anim(lever);
			i._State = "Pull";
			lever.AddComponent<OBRAZOPlayAnimOnTrigger>()._Animator = i._Animator;
			lever.GetComponent<OBRAZOPlayAnimOnTrigger>()._State = "Pull";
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
		Enter(lever);
		Assert.Null(lever.GetComponent<Animator>().CurrentState);
		NoErrors();
	}
}
