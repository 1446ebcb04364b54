/*
 * Turns player input into EdgeLord calls while Active is set and the scene is not a splash screen.
 * Prepare must run first, since it looks up the screen controller that the Tab pause uses and
 * readies EdgeLord. TurnOnCtrl and TurnOffCtrl gate all input. Held movement is polled in
 * FixedUpdate, and one-shot presses in Update.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using OpickGames.RetroPSX;

public class Control : MonoBehaviour
{
	public bool isroom;

	public bool ismenu;

	public bool issplash;

	public bool isend;

	public GameObject ScreenController;

	private IScrController _scr;

	public EdgeLord EdgeLord;

	private bool _active;

	public bool Active
	{
		get
		{
			return this._active;
		}
		set
		{
			this._active = value;
		}
	}

	public void Prepare()
	{
		// Any component implementing IScrController is taken. When none is found, _scr stays null
		// and its Prepare is skipped.
		this._scr = this.ScreenController.GetComponent<IScrController>();
		if (this._scr != null)
		{
			this._scr.Prepare();
		}
		this.EdgeLord.Prepare();
	}

	/// <summary>
	/// Held movement is read here; key-down checks are read in Update, as FixedUpdate would miss
	/// presses on frames where no physics step runs.
	/// </summary>
	private void FixedUpdate()
	{
		if (this._active && !this.issplash)
		{
			// Button and stick checks are independent, so a key and the stick pushed the same way
			// both call MovePlayer in one step. The codes are 0 forward, 1 backward, 2 left and 3
			// right.
			if (Input.GetButton("OBRAZOForward"))
			{
				this.EdgeLord.MovePlayer(0);
			}
			if (Input.GetButton("OBRAZOBackward"))
			{
				this.EdgeLord.MovePlayer(1);
			}
			if (Input.GetButton("OBRAZOLeftward"))
			{
				this.EdgeLord.MovePlayer(2);
			}
			if (Input.GetButton("OBRAZORightward"))
			{
				this.EdgeLord.MovePlayer(3);
			}
			// The 0.7 threshold acts as a dead zone, e.g. a stick value of 0.5 moves nothing and
			// 0.8 moves right.
			if (Input.GetAxis("Horizontal") > 0.7f)
			{
				this.EdgeLord.MovePlayer(3);
			}
			if (Input.GetAxis("Horizontal") < -0.7f)
			{
				this.EdgeLord.MovePlayer(2);
			}
			if (Input.GetAxis("Vertical") > 0.7f)
			{
				this.EdgeLord.MovePlayer(0);
			}
			if (Input.GetAxis("Vertical") < -0.7f)
			{
				this.EdgeLord.MovePlayer(1);
			}
		}
	}

	public void Update()
	{
		if (this._active && !this.issplash)
		{
	        // Number keys 1 to 6 pick tool slots 0 to 5.
	        if (Input.GetKeyDown(KeyCode.Alpha1))
				this.EdgeLord.EquipTool(0, false);
            if (Input.GetKeyDown(KeyCode.Alpha2))
				this.EdgeLord.EquipTool(1, false);
            if (Input.GetKeyDown(KeyCode.Alpha3))
				this.EdgeLord.EquipTool(2, false);
            if (Input.GetKeyDown(KeyCode.Alpha4))
				this.EdgeLord.EquipTool(3, false);
            if (Input.GetKeyDown(KeyCode.Alpha5))
				this.EdgeLord.EquipTool(4, false);
			if (Input.GetKeyDown(KeyCode.Alpha6))
				this.EdgeLord.EquipTool(5, false);
			if (Input.GetButtonDown("OBRAZOYes"))
			{
			}
			// Pausing is blocked in menu and room scenes and uses the _scr found by Prepare.
			if (Input.GetKeyDown(KeyCode.Tab) && !this.ismenu && !this.isroom)
			{
				this._scr.Pause();
			}
			if (Input.GetButtonDown("OBRAZOChangeWeapon"))
			{
				this.EdgeLord.EquipNextTool();
			}
			if (Input.GetButtonDown("OBRAZOSheathe"))
			{
				this.EdgeLord.EquipPastTool();
			}
			if (Input.GetButtonDown("OBRAZOJump"))
			{
			}
			if (Input.GetButtonDown("OBRAZOUse"))
			{
				this.EdgeLord.Draw();
			}
			if (Input.GetButtonDown("OBRAZOUseAlt"))
			{
				this.EdgeLord.AltUse();
			}
			if (Input.GetButtonDown("OBRAZOHolst"))
			{
				this.EdgeLord.Holst();
			}
		}
	}

	public void TurnOnCtrl()
	{
		this._active = true;
	}

	public void TurnOffCtrl()
	{
		this._active = false;
	}
}
