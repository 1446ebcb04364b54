/*
 * Moves a first-person character from axis input, mouse look and a jump button. Update turns the
 * view and latches a jump press into m_Jump, which stays set until FixedUpdate consumes it while
 * grounded, so presses made between physics steps are kept. FixedUpdate moves along the ground
 * surface, applies the jump, a downward push or gravity, moves the controller and advances the
 * step cycle. Start needs Camera.main for the look calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Random = UnityEngine.Random;


[RequireComponent(typeof (CharacterController))]
public class SimpleFPController : MonoBehaviour
{
	[SerializeField] private bool m_IsWalking;
	[SerializeField] private float m_WalkSpeed;
	[SerializeField] private float m_RunSpeed;
	[SerializeField] [Range(0f, 1f)] private float m_RunstepLenghten;
	[SerializeField] private float m_JumpSpeed;
	[SerializeField] private float m_StickToGroundForce;
	[SerializeField] private float m_GravityMultiplier;
	[SerializeField] private MouseLook m_MouseLook = new MouseLook();
	[SerializeField] private float m_StepInterval;

	private Camera m_Camera;
	private bool m_Jump;
	private float m_YRotation;
	private Vector2 m_Input;
	private Vector3 m_MoveDir = Vector3.zero;
	private CharacterController m_CharacterController;
	private bool m_PreviouslyGrounded;
	private float m_StepCycle;
	private float m_NextStep;
	private bool m_Jumping;


	// Use this for initialization
	private void Start()
	{
		m_CharacterController = GetComponent<CharacterController>();
		m_Camera = Camera.main;
		m_StepCycle = 0f;
		m_NextStep = m_StepCycle/2f;
		m_Jumping = false;
		m_MouseLook.Init (transform, m_Camera.transform);
	}


	// Update is called once per frame
	private void Update()
	{
		RotateView();
		// the jump state needs to read here to make sure it is not missed
		if (!m_Jump)
		{
			m_Jump = Input.GetButtonDown("Jump");
		}

		if (!m_PreviouslyGrounded && m_CharacterController.isGrounded)
		{
			// On landing, the accumulated fall speed is dropped so it does not carry into the
			// grounded steps.
			m_MoveDir.y = 0f;
			m_Jumping = false;
		}
		if (!m_CharacterController.isGrounded && !m_Jumping && m_PreviouslyGrounded)
		{
			// When the character walks off an edge without jumping, the fall starts from zero
			// instead of from the stick-to-ground push.
			m_MoveDir.y = 0f;
		}

		m_PreviouslyGrounded = m_CharacterController.isGrounded;
	}


	private void FixedUpdate()
	{
		float speed;
		GetInput (out speed);
		// always move along the camera forward as it is the direction that it being aimed at
		Vector3 desiredMove = transform.forward*m_Input.y + transform.right*m_Input.x;

		// get a normal for the surface that is being touched to move along it
		RaycastHit hitInfo;
		Physics.SphereCast (transform.position, m_CharacterController.radius, Vector3.down, out hitInfo,
			m_CharacterController.height/2f);
		// Only x and z are used below, scaled by speed; input (0,1) on flat ground gives forward
		// times speed.
		desiredMove = Vector3.ProjectOnPlane(desiredMove, hitInfo.normal).normalized;

		m_MoveDir.x = desiredMove.x*speed;
		m_MoveDir.z = desiredMove.z*speed;

		if (m_CharacterController.isGrounded)
		{
			m_MoveDir.y = -m_StickToGroundForce;

			if (m_Jump)
			{
				m_MoveDir.y = m_JumpSpeed;
				m_Jump = false;
				m_Jumping = true;
			}
		}
		else
		{
			// Fall speed builds up each step: gravity -9.81, multiplier 2 and step 0.02 add about
			// -0.39 per step.
			m_MoveDir += Physics.gravity*m_GravityMultiplier*Time.fixedDeltaTime;
		}
		m_CharacterController.Move(m_MoveDir*Time.fixedDeltaTime);

		ProgressStepCycle (speed);

		m_MouseLook.UpdateCursorLock();
	}

	private void ProgressStepCycle (float speed)
	{
		if (m_CharacterController.velocity.sqrMagnitude > 0 && (m_Input.x != 0 || m_Input.y != 0))
		{
			// Walking at velocity 5 with speed 5 adds (5+5)*0.02 = 0.2 per physics step.
			m_StepCycle += (m_CharacterController.velocity.magnitude + (speed * (m_IsWalking ? 1f : m_RunstepLenghten))) * Time.fixedDeltaTime;
		}

		if (!(m_StepCycle > m_NextStep))
		{
			return;
		}

		// Once the cycle passes the mark, the next mark is set m_StepInterval further on.
		m_NextStep = m_StepCycle + m_StepInterval;
	}


	private void GetInput (out float speed)
	{
		// Read input
		var horizontal = Input.GetAxis("Horizontal");
		var vertical = Input.GetAxis("Vertical");

		speed = m_IsWalking ? m_WalkSpeed : m_RunSpeed;
		m_Input = new Vector2(horizontal, vertical);

		// normalize input if it exceeds 1 in combined length:
		if (m_Input.sqrMagnitude > 1)
		{
			m_Input.Normalize();
		}
	}


	private void RotateView()
	{
		m_MouseLook.LookRotation (transform, m_Camera.transform);
	}
}
