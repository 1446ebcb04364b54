// Stand-in for Unity's Standard Assets character motor (CharacterMotor): gravity, fall cap and jumping, moving the CharacterController.
using System;
using UnityEngine;

/// <summary>
/// Each frame (Update, scaled time): gravity pulls the vertical velocity down, never below
/// -maxFallSpeed; then the CharacterController is moved by velocity * deltaTime and grounded is
/// read back from it. A jump starts when inputJump is held, the motor is grounded, jumping is
/// enabled and the jump button was let go since the last jump: the vertical speed becomes
/// sqrt(2 * baseHeight * gravity). While the button stays held the motor keeps that speed for
/// extraHeight more units, so a held jump peaks near baseHeight + extraHeight and a tapped one
/// near baseHeight. Upped (set by the input script when the button is released) ends the held
/// part and is cleared here.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class CharacterMotor : MonoBehaviour
{
	[Serializable]
	public class CharacterMotorMovement
	{
		public float gravity = 20f;
		public float maxFallSpeed = 20f;
		public Vector3 velocity;
	}

	[Serializable]
	public class CharacterMotorJumping
	{
		public bool enabled = true;
		public float baseHeight = 1f;
		public float extraHeight = 4f;
	}

	public CharacterMotorMovement movement = new CharacterMotorMovement();
	public CharacterMotorJumping jumping = new CharacterMotorJumping();
	public bool inputJump;
	public bool Upped;
	public bool grounded;

	private CharacterController controller;
	private bool holding;
	private bool waitRelease;
	private float jumpStartY;

	private void Awake()
	{
		controller = GetComponent<CharacterController>();
	}

	private void Update()
	{
		if (controller == null || !controller.enabled)
		{
			return;
		}
		float dt = Time.deltaTime;
		if (dt <= 0f)
		{
			return;
		}
		if (Upped || !inputJump)
		{
			holding = false;
			waitRelease = false;
		}
		Upped = false;

		Vector3 velocity = movement.velocity;
		if (grounded && jumping.enabled && inputJump && !waitRelease)
		{
			velocity.y = (float)Math.Sqrt(2.0 * jumping.baseHeight * movement.gravity);
			holding = jumping.extraHeight > 0f;
			waitRelease = true;
			jumpStartY = transform.position.y;
			grounded = false;
		}
		if (holding && (velocity.y <= 0f || transform.position.y - jumpStartY >= jumping.extraHeight))
		{
			holding = false;
		}
		if (!holding)
		{
			velocity.y = Math.Max(velocity.y - movement.gravity * dt, -movement.maxFallSpeed);
		}

		float before = transform.position.y;
		controller.Move(velocity * dt);
		float climbed = transform.position.y - before;
		grounded = controller.isGrounded;
		if (velocity.y > 0f && climbed < velocity.y * dt * 0.5f)
		{
			// Blocked overhead: the rise ends.
			velocity.y = 0f;
			holding = false;
		}
		if (grounded && velocity.y <= 0f)
		{
			velocity.y = 0f;
		}
		movement.velocity = velocity;
	}
}
