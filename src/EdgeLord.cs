/*
 * Drives a first-person player: movement, mouse look, a per-frame aim raycast, a six-slot tool
 * ring, and reactions to trigger colliders for pickups, scene changes, water, portals and riding
 * moving objects. Prepare must run before Update, either from Awake when AutoStart is set or from
 * outside, because it fills the controller, motor, hand animator, aim record and tool references
 * that most methods read; most entry points do nothing while _active is false. Use and AltUse pick
 * an action by _equipment_index. Swing actions only start a hand animation, and the hand's events
 * call back into PurchaseRay, SliceRay and the camera handlers, which test against the aim data
 * Update wrote. Results leave through the HandlerPlayer events, through public fields listeners
 * read (JustBought, LikesFound, BookIndex, NEXTSCENE), and through saved level numbers. A
 * full-screen black OnGUI overlay fades out whenever alpha is raised, giving teleports and photos
 * a flash.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using UnityStandardAssets.Characters.FirstPerson;
using PixelCrushers.DialogueSystem;

public class EdgeLord : MonoBehaviour {
	/// <summary>
	/// Per-second rate at which OnGUI moves alpha. Every flash in this class sets it to 1.5, so a
	/// full overlay fades in about 0.67 s.
	/// </summary>
	public float fadeSpeed = 2.0f;	
	/// <summary>
	/// GUI.depth for the overlay. Lower values draw over other OnGUI content, so -1000 keeps the
	/// black quad on top.
	/// </summary>
	int drawDepth = -1000; 
	/// <summary>
	/// Opacity of the black overlay. OnGUI clamps it to 0..1. It starts at 1, so each scene opens
	/// black and fades in; flashes set it to 255, which the next clamp turns back into 1.
	/// </summary>
	float alpha = 1.0f; 
	/// <summary>
	/// Sign of the fade. Every assignment in this class sets -1, so the overlay only ever fades
	/// toward transparent.
	/// </summary>
	int fadeDir = -1;

	public GameObject IlluminatiClues;
	public GameObject CardFire;
	public CameraFilterPack_FX_Drunk EyeOfDrunk;
	public OBRAZOEquipmentChecker EquipmentChecker;

	/// <summary>
	/// Every event passes this instance, so listeners read the public fields set just before the
	/// raise (JustBought, LikesFound, BookIndex, NEXTSCENE, _Titler).
	/// </summary>
	public delegate void HandlerPlayer(EdgeLord sender);
	public event HandlerPlayer OnPickLike;
	public event HandlerPlayer OnPickTitler;
	public event HandlerPlayer OnStartTalking;
	public event HandlerPlayer OnFinishTalking;
	public event HandlerPlayer OnCamPrep;
	public event HandlerPlayer OnCamHolst;
	public event HandlerPlayer OnChangeEquipment;
	public event HandlerPlayer OnHolst;
	public event HandlerPlayer OnGotWeapon;
	public event HandlerPlayer OnPhoto;
	public event HandlerPlayer OnChest;
	public event HandlerPlayer OnPurchase;
	public event HandlerPlayer OnLikedMash;
	public event HandlerPlayer OnEndedScene;
	public event HandlerPlayer OnBook;
	public event HandlerPlayer OnIlluminati;
	/// <summary>
	/// Target scene name. Liketeract and OnTriggerEnter set it from a SceneTransition before
	/// OnEndedScene is raised.
	/// </summary>
	[HideInInspector] public string NEXTSCENE;
	public Vector3 HeadPos;
	/// <summary>
	/// Count of Vandalizable fractured objects sliced. SliceRay shows alerts at 7, 12, 17, 21 and
	/// 24, then drops the count to -1000.
	/// </summary>
	private int _vandalisms = 0;
	public GameObject explosion;
	private GameObject _reticle;

	public bool AutoStart;
	[SerializeField] private MouseLook m_MouseLook;

	public bool activatescameras = true;
	[HideInInspector] public bool isPause;
	bool isTalk;
	/// <summary>
	/// Master gate checked by nearly every method. CorSaved clears it for 4 s to freeze the player.
	/// </summary>
	private bool _active;
	private bool _active_movement;
	private bool _active_look;
	private Coroutine _cor_bookmarkerkill;
	/// <summary>
	/// Plain wrappers over the three gates; ActiveLook is cleared around teleports so mouse look
	/// doesn't fight the forced rotation.
	/// </summary>
	public bool Active { get { return _active; } set { _active = value; } }
	public bool ActiveMovement { get { return _active_movement; } set { _active_movement = value; } }
	public bool ActiveLook { get { return _active_look; } set { _active_look = value; } }
	/// <summary>
	/// Current slot, used both as an index into Tools and as the switch key in Use and AltUse. The
	/// pickups map 0 liker, 1 katana, 2 card, 3 pointer, 4 camera, 5 bookmarker.
	/// </summary>
	int _equipment_index;
	public int EquipmentID {get {return _equipment_index;} set{_equipment_index = value;}}
	/// <summary>
	/// Cleared by UseCool for each tool's cooldown. While false, Use, AltUse and Draw do nothing.
	/// </summary>
	[HideInInspector] public bool CanInteract = true;
	[HideInInspector] public bool isDrawing = false;
	[HideInInspector] public bool isTruthing = false;
	/// <summary>
	/// Set from the opened chest just before OnChest is raised.
	/// </summary>
	[HideInInspector] public int LikesFound;
	/// <summary>
	/// Price of the last purchase, written before OnPurchase so listeners can read it.
	/// </summary>
	[HideInInspector] public int JustBought;
	/// <summary>
	/// ID of the last clicked Book, written before OnBook.
	/// </summary>
	[HideInInspector] public int BookIndex;
	[HideInInspector] public Titler _Titler;
	private CharacterController _controller;
	private CharacterMotor _charmotor;
	/// <summary>
	/// Order must match the slot numbers above, because EquipTool activates Tools[i] by index and
	/// GetWeapons finds each tool component by scanning this list.
	/// </summary>
	public List<GameObject> Tools;
	public float Speed;
	public float MaxSlope;
	public float JumpPress;
	public float JumpHold;

	private Coroutine _cor_hook;
	private Coroutine _holst_offset;
	private Coroutine _use_cooldown;
	private Coroutine _cor_bookmark;
	private Transform _Level;
	private Vector3 targetMovement;
	/// <summary>
	/// Last collision reported by the character controller. Aim checks skip the object stored here,
	/// so the surface being touched isn't acted on.
	/// </summary>
	private ControllerColliderHit _ControllerColliderHit;
	/// <summary>
	/// Object the current hookshot was fired at. OnControllerColliderHit compares collisions
	/// against it to start the hold.
	/// </summary>
	private GameObject _target_hookshot;
	/// <summary>
	/// True while a hookshot pull runs. It blocks a second Hook and freezes UpdateReticules' marker
	/// updates.
	/// </summary>
	private bool _hookshoted = false;
	/// <summary>
	/// Invisible, collider-less marker shown at the aim point when the pointer can hook there. Hook
	/// only fires while it is active.
	/// </summary>
	public GameObject _Target;
	/// <summary>
	/// Invisible marker left where a bookmark was placed. Bookmarker teleports to it.
	/// </summary>
	public GameObject _Bookmark;
	public EdgeLordHand Hand;
	private Animator _hand_anims;
	public GameObject LikerSprite;
	public GameObject LikesPos;
	public Animator BookmarkerTool;

	/// <summary>
	/// Latest aim raycast result: distance from the body, hit point and object. Update refreshes it
	/// and most tool actions read it.
	/// </summary>
	private AimTarget _aim;
	[HideInInspector]public Liker _liker;
	private Katana _katana;
	public CreditCard _card;
	private Pointer _pointer;
	public RainbowCamera _rainbow_cam;
	private Bookmarker _bookmarker;
	/// <summary>
	/// Aim-sensitive object currently being looked at, kept so StopSeen can be sent when the aim
	/// leaves it.
	/// </summary>
	private IAimSensitive _last_seen;

	/// <summary>
	/// Parent at Prepare time, restored when leaving a door or train.
	/// </summary>
	private Transform parentoriginal;
	/// <summary>
	/// Body rotation saved at bookmark placement and reapplied on teleport.
	/// </summary>
	private Vector3 rotabook;
	public Texture fadeOutTexture = null;

	public bool isCutscene;
	/// <summary>
	/// 3-second failsafe that ends a hookshot if the pull hasn't been stopped by a collision.
	/// </summary>
	private Coroutine _cor_bug_timer;
	public GameObject EyeOfTruth;

	private Coroutine _cor_move_restriction;
	/// <summary>
	/// Prevents repeated water entry handling until OnTriggerExit sees the same water.
	/// </summary>
	private bool _inWater;

	public UnityEngine.UI.Image Reticle;

	public GameObject PromptDeleteBookmarker;

	/// <summary>
	/// Values handed one by one to a HapinessNPC when it is clicked.
	/// </summary>
	public List<int> Wishes;

	public int CruiseKeys;

	/// <summary>
	/// When set, forward and back follow the camera's pitch, so looking up while walking forward
	/// moves upward; strafing always stays on the body's plane.
	/// </summary>
	public bool ThreeDimensionalMovement;

	public Animator HeadAnimator;
	private Coroutine _cor_drunk;
	/// <summary>
	/// True during the 10-second GetDrunk sequence; blocks another slow-motion activation.
	/// </summary>
	bool cooldowncard = false;
	int viruses;

	public bool MainLoad;
	/// <summary>
	/// Cooldown used after a camera Use. Toggling the eye lens sets it to 0.1.
	/// </summary>
	public float cameracooldown = 1.0f;

	/// <summary>
	/// Cleared for 2 s after an illuminati triangle is collected, so one triangle can't be counted
	/// twice.
	/// </summary>
	bool IlluColEnabled = true;

	/// <summary>
	/// Hold duration copied from the hooked Prop; CorHookHold uses it once the player touches the
	/// target.
	/// </summary>
	float HOOKHOLDTIME = 0f;
	private Coroutine _cor_hook_hold;

	/// <summary>
	/// Latched while a hookshot hold is running, so later collisions don't overwrite
	/// _ControllerColliderHit or restart the hold.
	/// </summary>
	bool _collided;

	public EdgeLord () {
	}

	public void AddWish(int x) {
		Wishes.Add(x);
	}

	public void TurnHeadAnimator(bool b) {
		Camera.main.gameObject.GetComponent<Animator>().enabled = b;
	}
	/// <summary>
	/// Draws the black overlay each GUI pass. The colour is built from alpha before the step, so
	/// the drawn frame lags one step. Example: fadeSpeed 2 takes alpha from 1 to 0 in 0.5 s.
	/// </summary>
	void OnGUI()
	{
		Color c = new Color(0f, 0f, 0f, alpha);
		fadeOutTexture = Resources.Load("Black") as Texture;
		alpha = alpha + fadeDir * fadeSpeed * Time.deltaTime;   
		alpha = Mathf.Clamp01(alpha);   
		GUI.color = c;
		GUI.depth = drawDepth;
		GUI.DrawTexture(new Rect(0,0, Screen.width, Screen.height), fadeOutTexture);
	}

	public bool ispausing = false;

	/// <summary>
	/// Enables the head animator at once and plays its "Destroy" state 0.2 s later through
	/// ShakeOffsetTime.
	/// </summary>
	public void ShakeCam() {
		HeadAnimator.enabled = true;
		StartCoroutine(ShakeOffsetTime());
	}

	public void EnableAmbient() {
		AmplifyOcclusionEffect a = Camera.main.gameObject.GetComponent<AmplifyOcclusionEffect>();
		a.enabled = true;
	}

	public void AddKey() {

	}
	public void DisnableAmbient() {
		AmplifyOcclusionEffect a = Camera.main.gameObject.GetComponent<AmplifyOcclusionEffect>();
		a.enabled = false;
	}

	IEnumerator ShakeOffsetTime() {
		yield return new WaitForSeconds(0.2f);
		HeadAnimator.Play("Destroy");
	}
	/// <summary>
	/// With AutoStart, locks the cursor and builds the two hidden marker cubes before Prepare;
	/// Prepare calls ResetHook when _Target exists, so the cube must be made first.
	/// </summary>
	void Awake () {
		if (AutoStart)
		{
				Cursor.lockState = CursorLockMode.Locked;
				_Target = GameObject.CreatePrimitive (PrimitiveType.Cube);
				_Target.GetComponent<MeshRenderer> ().enabled = false;
				_Target.GetComponent<BoxCollider> ().enabled = false;
				_Bookmark = GameObject.CreatePrimitive (PrimitiveType.Cube);
				_Bookmark.GetComponent<MeshRenderer> ().enabled = false;
				_Bookmark.GetComponent<BoxCollider> ().enabled = false;
				_Bookmark.SetActive (false);
				Prepare ();
		}
	}

	/// <summary>
	/// Order matters here: _active is set before GetWeapons and ResetHook, which both do nothing
	/// while it is false, and _controller and _charmotor must be fetched before the slope and jump
	/// values are copied into them.
	/// </summary>
	public void Prepare() {
		_reticle = GameObject.Find("Reticle");
		parentoriginal = transform.parent;
		_Level = GameObject.Find("Level").transform;
		m_MouseLook.Active = true;
		m_MouseLook.Init(transform , Camera.main.transform);
		_active = true;
		if(GetComponent<Selector>() != null) {
			GetComponent<Selector>().enabled = false;
		}
		_controller = GetComponent<CharacterController>();
		_charmotor = GetComponent<CharacterMotor>();
		_hand_anims = Hand.GetComponent<Animator>();
		// Starts the aim record at zero distance from the current position; Update overwrites it
		// on the first raycast that hits.
		_aim = new AimTarget(0f, transform.position, this.gameObject);
		ActiveMovement = true;
		ActiveLook = true;
		CanInteract = true;
		_controller.slopeLimit = MaxSlope;
		_charmotor.jumping.baseHeight = JumpPress;
		_charmotor.jumping.extraHeight = JumpHold;
		AddListeners();
		GetWeapons();

		if (_Target != null) {
			ResetHook();
		}

		HeadPos = Camera.main.transform.gameObject.transform.position;
	}

	/// <summary>
	/// The hand reports when swing and camera animations reach their effect point; the real hit
	/// tests run in these handlers, not in Use.
	/// </summary>
	void AddListeners() {
		Hand.OnCreditCardRay += PurchaseRay;
		Hand.OnDispatchKatanaed += SliceRay;
		Hand.OnCamPrepped += HandOnCamPrepped;
		Hand.OnCamHolst += HandOnCamHolst;
		Hand.OnDispatchBook += HandleBook;
	}

	void HandleBook(EdgeLordHand sender) {
		AccomodateHead();
	}

	/// <summary>
	/// Removes the hand subscriptions that AddListeners made, so the hand does not call back into a
	/// destroyed player.
	/// </summary>
	void OnDestroy() {
		Hand.OnCreditCardRay -= PurchaseRay;
		Hand.OnDispatchKatanaed -= SliceRay;
		Hand.OnCamPrepped -= HandOnCamPrepped;
		Hand.OnCamHolst -= HandOnCamHolst;
	}

	/// <summary>
	/// Holsters first, while the tools still count as acquired (Holst requires the liker), then
	/// clears the acquired flags on all six tools.
	/// </summary>
	public void GoodbyeBrokenReality() {
		Holst();
		_liker._Acquired = false;
		_katana.Acquired = false;
		_card.Acquired = false;
		_pointer.Acquired = false;
		_rainbow_cam.Acquired = false;
		_bookmarker.Acquired = false;
	}

	void RotateView()
	{
		if (_active && _active_look) {
			m_MouseLook.LookRotation (transform, Camera.main.transform);
		}
	}

	/// <summary>
	/// Steps one slot back, wrapping: from slot 0 with six tools it asks for 5. Passing past=true
	/// makes EquipTool search downward for an owned tool. When holstered it draws instead of
	/// switching.
	/// </summary>
	public void EquipPastTool() {
		if (_active && !_rainbow_cam.isHolding && !isTalk && !isCutscene && _liker.HoldingID < 0) {
			if (isDrawing) {
				Tools [_equipment_index].gameObject.SetActive (false);
				int a = _equipment_index - 1;
				if (a < 0) {
					a = Tools.Count - 1;
				}
				EquipTool (a, true);
			} else {
				Draw ();
			}
		}
	}

	/// <summary>
	/// Steps one slot forward with wraparound, searching upward. When any guard fails, for example
	/// while the camera is held, the input is used instead to cycle the camera filter and toggle
	/// the glitch lens.
	/// </summary>
	public void EquipNextTool() {
		if (_active && !_rainbow_cam.isHolding && !isTalk && !isCutscene && _liker.HoldingID < 0) {
			if (isDrawing) {
				Tools [_equipment_index].gameObject.SetActive (false);
				int a = _equipment_index + 1;
				if (a >= Tools.Count) {
					a = 0;
				}
				EquipTool (a, false);
			} else {
				Draw ();
			}
		} else {
			// FilterID cycles 0, 1, 2, 0.
			_rainbow_cam.FilterID += 1;
			if (_rainbow_cam.FilterID > 2) {
				_rainbow_cam.FilterID = 0;
			}
			// Toggles the eye view only with the glitch lens owned and the camera up. On: red 0.15
			// reticle, loop sound starts. Off: white 0.05 reticle, loop stops. Both set a 0.1 s
			// camera cooldown, and the triangle lens also shows or hides the clue object.
			if (_rainbow_cam.isEye && _rainbow_cam.isHolding) {
				if (_rainbow_cam.isEyeing) {
					EyeOfTruth.SetActive (false);
					AkSoundEngine.PostEvent ("stop_sx_aquanet_lenseglitch_loop", this.gameObject);
					Reticle.color = Color.white;
					Reticle.transform.localScale = new Vector3 (0.05f, 0.05f, 0.05f);
					isTruthing = false;
					_rainbow_cam.isEyeing = false;
					cameracooldown = 0.1f;
					if (_rainbow_cam.isilluminatilens) {
						IlluminatiClues.SetActive (false);
					}
				} else {
					EyeOfTruth.SetActive (true);
					AkSoundEngine.PostEvent ("play_sx_aquanet_glitchlense_loop", this.gameObject);
					Reticle.color = Color.red;
					Reticle.transform.localScale = new Vector3 (0.15f, 0.15f, 0.15f);
					isTruthing = true;
					_rainbow_cam.isEyeing = true;
					cameracooldown = 0.1f;
					if (_rainbow_cam.isilluminatilens) {
						IlluminatiClues.SetActive (true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Equips the first owned tool at or after index (or at or before it when past is set). If none
	/// is found it falls back to slot 0, which listeners hear as OnChangeEquipment from the nested
	/// call and again here. Example: owned {0,1,4}, forward from 2 checks 2, 3, then equips 4. The
	/// guard needs the liker, so before it is owned nothing equips.
	/// </summary>
	public void EquipTool(int index, bool past = false) 
	{
		// Runs before the guard, so the hand's rotation is reset even when the switch is refused.
		Hand.transform.localEulerAngles = Vector3.zero;
		if (_active && !isTalk && !isCutscene && _liker.HoldingID < 0 && !_rainbow_cam.isHolding && _liker.Acquired) {

			// The Selector is enabled only for a request of slot 0, judged on the requested index
			// before any wrap or search.
			if (index != 0 && gameObject.GetComponent<Selector>() != null) {
				gameObject.GetComponent<Selector>().enabled = false;
			}
			if (index == 0 && gameObject.GetComponent<Selector>() != null) {
				gameObject.GetComponent<Selector>().enabled = true;
			}

			// A negative index wraps to the last slot.
			if (index < 0) {
				index = Tools.Count - 1;
			}
			if (_Target != null) {
				ResetHook ();
			}
			// The forward branch hides every tool, then shows only the chosen one.
			if (!past) {
				bool found = false;
				for (int i = 0; i < Tools.Count; i++) {
					Tools [i].transform.gameObject.SetActive (false);
				}
				for (int i = index; i < Tools.Count; i++) {
					if (Tools [i].GetComponent<IWeapon>().Acquired) {
						found = true;
						Tools [i].gameObject.SetActive (true);
						_equipment_index = i;
						if (OnChangeEquipment != null) {
							OnChangeEquipment(this);
						}
						return;
					}
				}
				if (!found) {
					_equipment_index = 0;
					EquipTool (_equipment_index);
					if (OnChangeEquipment != null) {
						OnChangeEquipment (this);
					}
				}
			} else {
				bool found = false;
				// Both loops here stop at i > 0, so slot 0 is neither hidden nor tested; reaching
				// the bottom lands on the slot 0 fallback.
				for (int i = Tools.Count - 1; i > 0; i--){ 
					Tools [i].transform.gameObject.SetActive (false);
				}
				for (int i = index; i > 0; i--) {
					if (Tools [i].GetComponent<IWeapon>().Acquired) {
						found = true;
						Tools [i].gameObject.SetActive (true);
						_equipment_index = i;
						if (OnChangeEquipment != null) {
							OnChangeEquipment(this);
						}
						return;
					}
				}
				if (!found) {
					_equipment_index = 0;
					EquipTool (_equipment_index);
					if (OnChangeEquipment != null) {
						OnChangeEquipment(this);
					}
				}
			}
		}
	}

	public void BeFree () {
	}

	/// <summary>
	/// Index 0 forward, 1 back, 2 left, 3 right. Each call moves Speed/10 world units and is not
	/// scaled by frame time. Example: Speed 2 moves 0.2 units per call.
	/// </summary>
	public void MovePlayer(int index)
	{
		if (_active && _active_movement) {
			switch (index) {
			case 0:
				if (ThreeDimensionalMovement) {
					targetMovement = Camera.main.transform.TransformDirection(Vector3.forward);
					_controller.Move (targetMovement * Speed / 10f);
				} else {
					targetMovement = this.transform.TransformDirection (Vector3.forward);
					_controller.Move (targetMovement * Speed / 10f);
				}
				break;
			case 1:
				if (ThreeDimensionalMovement) {
					targetMovement = Camera.main.transform.TransformDirection(Vector3.back);
					_controller.Move (targetMovement * Speed / 10f);
				} else {
					targetMovement = this.transform.TransformDirection (Vector3.back);
					_controller.Move (targetMovement * Speed / 10f);
				}
				break;
			case 2:
				targetMovement = this.transform.TransformDirection (Vector3.left);
				_controller.Move (targetMovement * Speed / 10f);
				break;
			case 3:
				targetMovement = this.transform.TransformDirection (Vector3.right);
				_controller.Move (targetMovement * Speed / 10f);
				break;
			}
		}
	}
	/// <summary>
	/// Scans every tool and keeps the last component of each type found. A type absent from Tools
	/// leaves its field unchanged, which for the public _card and _rainbow_cam means any inspector
	/// value.
	/// </summary>
	void GetWeapons()
	{
		if (_active) {
			for (int i = 0; i < Tools.Count; i++) {
				if (!ReferenceEquals (Tools [i].GetComponent<Liker> (), null)) {
					_liker = Tools [i].GetComponent<Liker> ();
				}
				if (!ReferenceEquals (Tools [i].GetComponent<Katana> (), null)) {
					_katana = Tools [i].GetComponent<Katana> ();
				}
				if (!ReferenceEquals (Tools [i].GetComponent<CreditCard> (), null)) {
					_card = Tools [i].GetComponent<CreditCard> ();
				}
				if (!ReferenceEquals (Tools [i].GetComponent<Pointer> (), null)) {
					_pointer = Tools [i].GetComponent<Pointer> ();
				}
				if (!ReferenceEquals (Tools [i].GetComponent<RainbowCamera> (), null)) {
					_rainbow_cam = Tools [i].GetComponent<RainbowCamera> ();
				}
				if (!ReferenceEquals (Tools [i].GetComponent<Bookmarker> (), null)) {
					_bookmarker = Tools [i].GetComponent<Bookmarker> ();
				}
			}
		}
	}

	/// <summary>
	/// Only the pointer slot (3) has a reticle here. The marker moves to the aim point when the
	/// target lies strictly between the pointer's min and max range and its Prop allows hookshots;
	/// otherwise it is hidden. Nothing updates during a pull or while aiming at the last collided
	/// object.
	/// </summary>
	void UpdateReticules () {
		if (_active) {
			switch (_equipment_index) {
			case 3:
				if (_aim.Obj != _ControllerColliderHit.gameObject && !_hookshoted) {
					if (_aim.Distance < _pointer.MaxRange && _aim.Distance > _pointer.MinRange) {
						Prop a = _aim.Obj.GetComponent<Prop> ();
						if (a != null && a.CanHookshot) {
							_Target.SetActive (true);
							_Target.transform.position = _aim.Hitpoint;
						} else if (_Target != null) {
							ResetHook ();
						}
					} else if (_Target != null) {
						ResetHook ();
					}
				}
				break;
			case 0:
				break;
			}
		}
	}
	/// <summary>
	/// Keeps the Selector off for 2 s after talking; TalkCool re-enables it only if slot 0 is still
	/// equipped and no pause is in progress.
	/// </summary>
	public void FinishTalkCool() {
		StartCoroutine(TalkCool(2f));
	}

	/// <summary>
	/// Each frame: look, slope check, aim raycast, reticle, then the bookmark-delete prompt shown
	/// only on slot 5. Seen/StopSeen hand-off and elevator parenting follow even while inactive.
	/// </summary>
	void Update()
	{
		if (_active) {
			m_MouseLook.UpdateCursorLock ();
			RotateView ();
			CheckSlope ();
			RaycastHit hit;
			// The ray starts at the camera but the stored distance is measured from the body's
			// position, so range checks use the body-to-hit distance. On a miss the previous
			// frame's aim is kept.
			if (Physics.Raycast (new Ray (Camera.main.transform.position, Camera.main.transform.forward), out hit)) {
				_aim.Distance = Vector3.Distance (transform.position, hit.point);
				_aim.Hitpoint = hit.point;
				_aim.Obj = hit.transform.gameObject;
			}

			UpdateReticules ();
			if (_equipment_index == 5) {
				if (PromptDeleteBookmarker != null) {
					PromptDeleteBookmarker.SetActive(true);
				}
			} else {
				if (PromptDeleteBookmarker != null) {
					PromptDeleteBookmarker.SetActive(false);
				}
			}
		}

		// Sends Seen once when the aim moves onto a new aim-sensitive object and StopSeen to the
		// previous one, so each object gets a single Seen per look rather than one per frame.
		if (_aim != null) {
			if (_aim.Obj != null) {
				IAimSensitive aimsenitive = _aim.Obj.GetComponent<IAimSensitive> ();
				if (aimsenitive != null && aimsenitive != _last_seen) {
					if (_last_seen != null) {
						_last_seen.StopSeen ();
					}
					aimsenitive.Seen ();
					_last_seen = aimsenitive;
				}
				if (aimsenitive == null) {
					if (_last_seen != null) {
						_last_seen.StopSeen ();
					}
					_last_seen = null;
				}
				if (aimsenitive != _last_seen) {
					_last_seen.StopSeen ();
					_last_seen = aimsenitive;
				}
			}
			if (_aim.Obj.GetComponent<LinerPoint> () != null) {
				_aim.Obj.GetComponent<LinerPoint> ().Seen ();
			}
		}
		CheckElevator ();
	}

	/// <summary>
	/// Every frame, the player is parented to a door object directly below and follows its
	/// movement. Once off the door, the player returns to the original parent; a parent set by a
	/// trigger, such as a train, is left to that trigger.
	/// </summary>
	void CheckElevator () {
		RaycastHit hit;
		Ray ray = new Ray (gameObject.transform.position, -Vector3.up);
		if (Physics.Raycast (ray, out hit)) {
			if (hit.transform.GetComponent<OBRAZODoor> () != null) {
				transform.parent = hit.transform;
			} else if (transform.parent != null && transform.parent.GetComponent<OBRAZODoor> () != null) {
				ResetParenting ();
			}
		}
	}

	/// <summary>
	/// Compares the ground normal under the player with straight up. Example: MaxSlope 45 and
	/// ground tilted 50° disables jumping until flatter ground is underfoot.
	/// </summary>
	void CheckSlope() {
		RaycastHit hit;
		Ray ray = new Ray (gameObject.transform.position, -Vector3.up);
		if (Physics.Raycast (ray, out hit)) {
			var angle = Vector3.Angle (Vector3.up, hit.normal);
			if(angle > MaxSlope) {
				_charmotor.jumping.enabled = false;
			} else {
				_charmotor.jumping.enabled = true;
			}
		} 
	}

	/// <summary>
	/// Dispatches the current slot's action, then restarts the single UseCool. Cooldowns are 0.2 s
	/// for slots 0 to 2, 0.1 s for 3, cameracooldown for 4 and 0.75 s for 5. Stopping the previous
	/// coroutine first means only one timer ever restores CanInteract.
	/// </summary>
	public void Use() {
		if (_active && CanInteract && _liker.Acquired && !isPause && !isCutscene) {
			switch (_equipment_index) {
			case 0:
				Liketeract();
				if (_use_cooldown != null) {
					StopCoroutine(_use_cooldown);
				}
					_use_cooldown = StartCoroutine(UseCool(0.2f));
				break;
			case 1:
				Slice ();
				if (_use_cooldown != null) {
					StopCoroutine(_use_cooldown);
				}
				_use_cooldown = StartCoroutine(UseCool(0.2f));
				break;
			case 2:
				Purchase ();
				if (_use_cooldown != null) {
					StopCoroutine(_use_cooldown);
				}
				_use_cooldown = StartCoroutine(UseCool(0.2f));
				break;
			case 3:
				Hook ();
				if (_use_cooldown != null) {
					StopCoroutine(_use_cooldown);
				}
				_use_cooldown = StartCoroutine(UseCool(0.1f));
				break;
			case 4:
				HandleRainbowCamera();
				if (_use_cooldown != null) {
					StopCoroutine(_use_cooldown);
				}
				_use_cooldown = StartCoroutine(UseCool(cameracooldown));
				break;
			case 5:
				HandleBookmark();
				if (_use_cooldown != null) {
					StopCoroutine(_use_cooldown);
				}
				_use_cooldown = StartCoroutine(UseCool(0.75f));
				break;
			}
		}
	}

	/// <summary>
	/// Starts a 0.5 s cooldown before the switch, so even slots with no alternate action block
	/// input briefly. Slot 2 starts slow motion with the platinum card, slot 4 holsters the camera
	/// and slot 5 removes a placed bookmark.
	/// </summary>
	public void AltUse() {
		if (_active && CanInteract && _liker.Acquired && !isPause && !isCutscene) {
			if (_use_cooldown != null) {
				StopCoroutine(_use_cooldown);
			}
			_use_cooldown = StartCoroutine(UseCool(0.5f));
			switch (_equipment_index) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				if (_card.isSlow && !cooldowncard) {
					GetComponent<SlowMotion>().ActivateShit (CardFire, EyeOfDrunk);
					if (_cor_drunk != null) {
						StopCoroutine (_cor_drunk);
					}
					_cor_drunk = StartCoroutine (GetDrunk ());
				}
				break;
			case 3:
				break;
			case 4:
				if (_rainbow_cam.isHolding) {
					CamHolst();
				}
				break;
			case 5:
				if (_bookmarker.isBookmarked) {
					DelBookmark();
				}
				break;
			}
		}
	}

	/// <summary>
	/// Timeline: 0 to 3 s the drunk filter shows and card fire is off; at 3 s they swap and
	/// ActivateShit is called again; at 10 s the fire goes off and cooldowncard clears, so slow
	/// motion is available again 10 s after AltUse.
	/// </summary>
	IEnumerator GetDrunk() {
		cooldowncard = true;
		EyeOfDrunk.gameObject.SetActive (true);
		CardFire.SetActive (false);
		yield return new WaitForSeconds (3f);
		CardFire.SetActive (true);
		EyeOfDrunk.gameObject.SetActive (false);
		this.GetComponent<SlowMotion>().ActivateShit (CardFire, EyeOfDrunk);
		yield return new WaitForSeconds (7f);
		CardFire.SetActive (false);
		cooldowncard = false;
	}

	/// <summary>
	/// Parks the hook marker at the origin with unit scale and hides it; the hidden state is what
	/// stops Hook from firing.
	/// </summary>
	void ResetHook() {
		if (_active) {
			_Target.transform.position = Vector3.zero;
			_Target.transform.localScale = new Vector3 (1f, 1f, 1f);
			_Target.SetActive (false);
		}
	}

	/// <summary>
	/// Fires only while UpdateReticules has the marker shown. It reads HookHoldTime from the aimed
	/// object's Prop before starting the pull from the current position to the aimed hit point.
	/// </summary>
	void Hook() {
		if (_active && !_hookshoted && _Target.gameObject.activeSelf) {
			HOOKHOLDTIME = _aim.Obj.GetComponent<Prop>().HookHoldTime;
			_target_hookshot = _aim.Obj;
			if (_cor_hook != null) {
				StopCoroutine (_cor_hook);
			}
			_cor_hook = StartCoroutine (CorHook (this.transform.position, _aim.Hitpoint));
		}
	}

	/// <summary>
	/// Three states: camera down raises it, camera up without the eye view takes a photo, and
	/// camera up with the eye view scans for LinerPoints.
	/// </summary>
	public void HandleRainbowCamera () {
		if (_active) {
			if (_rainbow_cam.isHolding && !_rainbow_cam.isEyeing) {
				Cameract ();
			} else if (_rainbow_cam.isHolding && _rainbow_cam.isEyeing) {
				CamEyeOfTruthing ();
			}
			else if (!_rainbow_cam.isHolding) {
				CamPrep ();
				AkSoundEngine.PostEvent("play_sx_player_equipment_camera_aim", this.gameObject);
			}
		}
	}

	/// <summary>
	/// Flashes the screen and marks a LinerPoint as seen when it lies between 1 and 30 units from
	/// the body.
	/// </summary>
	void CamEyeOfTruthing() {
		if (_active) {
			fadeSpeed = 1.5f;   
			alpha = 255f;
			fadeDir = -1;  

			if (_aim.Obj != _ControllerColliderHit.gameObject && _aim.Distance < 30f && _aim.Distance > 1f) {
				LinerPoint lp = _aim.Obj.GetComponent<LinerPoint> ();
				if (lp != null) {
					lp.Seen ();
				}
			}
		}
	}

	/// <summary>
	/// isHolding is set at once, which blocks tool switching; OnCamPrep waits for the hand to
	/// report the animation in HandOnCamPrepped.
	/// </summary>
	void CamPrep() {
		if (_active) {
			_rainbow_cam.isHolding = true;
			_hand_anims.Play ("CamPrep");
		}
	}

	void HandOnCamPrepped (EdgeLordHand sender) {
		if (_active) {
			if (OnCamPrep != null) {
				OnCamPrep (this);
			}

			GetComponent<Selector>().enabled = false;
		}
	}

	/// <summary>
	/// False whenever inactive, otherwise the camera's holding flag.
	/// </summary>
	public bool isHoldingCam () {
		if (_active) {
			if (_rainbow_cam.isHolding) {
				return true;
			} else {
				return false;
			}
		} else {
			return false;
		}
	}

	/// <summary>
	/// Only starts the animation. isHolding stays true until the hand calls HandOnCamHolst, so the
	/// camera still counts as held during the lower animation.
	/// </summary>
	public void CamHolst() {
		if (_active && _rainbow_cam.isHolding) {
			_hand_anims.Play ("CamHolst");
		}
	}

	/// <summary>
	/// Closes the eye view first (reticle back to white 0.05, loop stopped) so a holstered camera
	/// never leaves the lens effect on.
	/// </summary>
	void HandOnCamHolst (EdgeLordHand sender) {
		if (_active) {
			if (_rainbow_cam.isEyeing) {
				EyeOfTruth.SetActive (false);
				_rainbow_cam.isEyeing = false;
				cameracooldown = 0.1f;
				Reticle.color = Color.white;
				Reticle.transform.localScale = new Vector3 (0.05f, 0.05f, 0.05f);
				AkSoundEngine.PostEvent ("stop_sx_aquanet_lenseglitch_loop", this.gameObject);
			}
			_rainbow_cam.isHolding = false;
			if (OnCamHolst != null) {
				OnCamHolst (this);
			}
			HideCamFilter ();
		}
	}

	void ShowCamFilter() {
		if (_active) {
			switch(_rainbow_cam.FilterID) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			}
		}
	}

	void HideCamFilter() {
		if (_active) {
		}
	}

	/// <summary>
	/// Flashes, raises OnPhoto, then captures an IPhotosensible between 1 and 30 units away;
	/// EyeOfTruthObj targets react only when the glitch lens is owned. Taking a photo always closes
	/// the eye view.
	/// </summary>
	void Cameract() {
		if (_active) {
			fadeSpeed = 1.5f;   
			alpha = 255f;
			fadeDir = -1;  
			if (OnPhoto != null) {
				OnPhoto(this);
			}
			if (_aim.Obj != _ControllerColliderHit.gameObject && _aim.Distance < 30f && _aim.Distance > 1f) {
				IPhotosensible isPhoto = _aim.Obj.GetComponent<IPhotosensible> ();
				EyeOfTruthObj isEye = _aim.Obj.GetComponent<EyeOfTruthObj> ();
				if (isPhoto != null) {
					isPhoto.OnCaptured ();
				}
				if (isEye != null && _rainbow_cam.isEye) {
					isEye.Cameraed ();
				}
			}
			if (_rainbow_cam.isEyeing) {
				EyeOfTruth.SetActive (false);
				_rainbow_cam.isEyeing = false;
			}
		}
	}

	IEnumerator LoadImage(string name) {
		if (_active) {
			yield return new WaitForSeconds (1f);
			byte[] file = File.ReadAllBytes ("C:/Users/player/Documents/_DalleRel/The Broken Reality/Assets/Resources/" + name);
			Texture2D texture = new Texture2D (4, 4);
			texture.LoadImage (file);
		}
	}

	/// <summary>
	/// A bookmark is single use: with one placed, the player teleports to it and it is deleted;
	/// otherwise a new one is placed.
	/// </summary>
	void HandleBookmark() {
		if (_active) {
			if (_bookmarker.isBookmarked) {
				Bookmarker ();
				DelBookmark ();
			} else {
				AddBookmark ();
			}
		}
	}

	/// <summary>
	/// Saves the body rotation and parents the marker to whatever is directly below, so a bookmark
	/// placed on a moving object travels with it. Placing a new one restarts the 60 s expiry.
	/// </summary>
	void AddBookmark() {
		if (_active) {
			rotabook = gameObject.transform.localEulerAngles;
			_bookmarker.isBookmarked = true;
			BookmarkerTool.Play ("Add");
			RaycastHit hit;
			Ray ray = new Ray (transform.position, -Vector3.up);
			if (Physics.Raycast (ray, out hit)) {
				if (hit.transform != null) {
					_Bookmark.transform.parent = hit.transform;
				}
			}
			_Bookmark.transform.position = gameObject.transform.position;
			_Bookmark.SetActive (true);
			if (_cor_bookmarkerkill != null) {
				StopCoroutine (_cor_bookmarkerkill);
			}
			_cor_bookmarkerkill = StartCoroutine (CorBookmarkerKill (60f));
			AkSoundEngine.PostEvent ("play_sx_player_equipment_bookmarker_place", this.gameObject);
		}
	}

	/// <summary>
	/// Returns the marker to the level root at the origin, hides it and cancels the pending expiry.
	/// </summary>
	void DelBookmark() {
		if (_active) {
			BookmarkerTool.Play ("Del");
			_bookmarker.isBookmarked = false;
			_Bookmark.transform.position = Vector3.zero;
			_Bookmark.transform.parent = _Level;
			_Bookmark.SetActive (false);
			if (_cor_bookmarkerkill != null) {
				StopCoroutine (_cor_bookmarkerkill);
			}
		}
	}

	public void KillBookmark () {
		DelBookmark ();
	}

	/// <summary>
	/// Look is disabled while the body is moved 2 units above the marker and turned to the saved
	/// rotation; MouseLook.Init then takes the new rotation as its target, so look doesn't snap
	/// back to the old facing.
	/// </summary>
	void Bookmarker() {
		if (_active && _bookmarker.isBookmarked) {	
			ActiveLook = false;
			fadeSpeed = 1.5f;   
			alpha = 255f;
			fadeDir = -1;
			_hand_anims.Play ("Bookmarker");
			AkSoundEngine.PostEvent("play_sx_player_equipment_bookmarker_transport", this.gameObject);
			gameObject.transform.position = new Vector3 (_Bookmark.transform.position.x, _Bookmark.transform.position.y + 2f, _Bookmark.transform.position.z - 0f);
			gameObject.transform.localEulerAngles = rotabook;
			m_MouseLook.Init(transform , Camera.main.transform);
			ActiveLook = true;
			if (_cor_bookmark != null) {
				StopCoroutine (_cor_bookmark);
			}
		}
	}
	/// <summary>
	/// Only the swing; the purchase itself happens in PurchaseRay when the hand reports the hit
	/// frame.
	/// </summary>
	void Purchase() {
		if (_active) {
			_hand_anims.Play ("CreditCarded");
			AkSoundEngine.PostEvent("play_sx_player_equipment_creditcard_swing", this.gameObject);
		}
	}
	/// <summary>
	/// Buys when the prop allows it and credit is at least the price; credit 50 and price 50 buys.
	/// JustBought is set before OnPurchase so listeners read this price. An ATM holding likes
	/// raises OnPickLike before PunchIt.
	/// </summary>
	void PurchaseRay(EdgeLordHand sender) {
		if (_active) {
			if (_aim.Obj != _ControllerColliderHit.gameObject && _aim.Distance < _card.MaxRange && _aim.Distance > _card.MinRange) {
				Prop isPrice = _aim.Obj.GetComponent<Prop> ();
				if (isPrice != null) {
					if (isPrice.CanPurchase && _card.ActualCredit >= isPrice.Price) {
						isPrice.Purchase ();
						JustBought = isPrice.Price;
						if (OnPurchase != null) {
							OnPurchase (this);
						}
						AkSoundEngine.PostEvent ("play_sx_player_equipment_creditcard_buy", this.gameObject);
					}
				}
				ATM isATM = _aim.Obj.GetComponent<ATM> ();
				if (isATM != null) {
					if (isATM.Likes > 0) {
						if (OnPickLike != null) {
							OnPickLike (this);
						}
						isATM.PunchIt ();
					}
				}
			}
		}
	}

	private void BrokenRealityFINISHED() {
		GameObject.Find ("Game").GetComponent<TheBrokenReality> ().BrokenRealityFINISHED ();
	}

	/// <summary>
	/// Only the swing; SliceRay does the hit when the hand reports it.
	/// </summary>
	void Slice() {
		if (_active) {
			_hand_anims.Play ("Katanaed");
			AkSoundEngine.PostEvent("play_sx_player_equipment_katana_swing", this.gameObject);
		}
	}
	IEnumerator CorExplo () {
		yield return new WaitForSeconds (0.2f);
	}

	/// <summary>
	/// Unlike the other rays it doesn't skip the last collided object. Fractured objects explode
	/// with Random.Range(10, 20), an integer from 10 to 19, and lose their rigidbody and box
	/// collider so they can't be hit again.
	/// </summary>
	void SliceRay(EdgeLordHand sender) {
		if (_active) {
			if (_aim.Distance < _katana.MaxRange && _aim.Distance > _katana.MinRange) {
				Prop isProp = _aim.Obj.GetComponent<Prop> ();
				MotorWeed isWeed = _aim.Obj.GetComponent<MotorWeed> ();
				FracturedObject isFract = _aim.Obj.GetComponent<FracturedObject> ();
				Debug.Log (_aim.Obj.name);
				if (isFract != null) {
					AkSoundEngine.PostEvent ("play_sx_player_equipment_katana_adbreak", this.gameObject);
					isFract.Explode (isFract.transform.position, Random.Range (10, 20));
					Destroy (isFract.GetComponent<Rigidbody> ());
					isFract.GetComponent<BoxCollider> ().enabled = false;
					if (isFract.gameObject.GetComponent<Vandalizable>() != null) {
						_vandalisms++;
						AkSoundEngine.PostEvent ("play_sx_elements_brokencolumn", this.gameObject);
					} else {
						AkSoundEngine.PostEvent ("play_sx_elements_brokenglass", this.gameObject);
					}
					// Milestones fire on exact counts. After the fifth at 24 the count becomes
					// -1000, so reaching 7 again would need 1007 more breaks.
					if (_vandalisms == 7) {
						DialogueManager.ShowAlert ("MESSAGE DELIVERED");
						GameObject.Find ("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
						DialogueLua.SetVariable ("vandalisms", true);
					}
					if (_vandalisms == 12) {
						DialogueManager.ShowAlert ("MESSAGE REAFFIRMED");
						GameObject.Find ("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
						DialogueLua.SetVariable ("vandalisms", true);
					}
					if (_vandalisms == 17) {
						DialogueManager.ShowAlert ("ENOUGH");
						GameObject.Find ("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
						DialogueLua.SetVariable ("vandalisms", true);
					}
					if (_vandalisms == 21) {
						DialogueManager.ShowAlert ("LEAVE THIS ONE");
						GameObject.Find ("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
						DialogueLua.SetVariable ("vandalisms", true);
					}
					if (_vandalisms == 24) {
						_vandalisms = -1000;
						DialogueManager.ShowAlert ("RESPECT+");
						AkSoundEngine.PostEvent ("play_sx_player_equipment_creditcard_fanfare", this.gameObject);
						DialogueLua.SetVariable ("vandalisms", true);
						GameObject.Find("ScreenController").GetComponent<ScreenDomoParadisso> ().Give25Likes ();
					}
				}
				if (isProp != null && isProp.CanSlice) {
					isProp.Slice ();
					AkSoundEngine.PostEvent ("play_sx_player_equipment_katana_adbreak", this.gameObject);
				}
				if (isProp != null && isProp.Vandalizable) {
					isProp.Vandalize ();
					AkSoundEngine.PostEvent ("play_sx_player_equipment_katana_adbreak", this.gameObject);
				}
				if (_aim.Obj.GetComponent<LaserGenerator> () != null) {
					_aim.Obj.GetComponent<LaserGenerator> ().UnActiveGenerator ();
				}
				if (isWeed != null) {
					isWeed.Slashed ();
				}
			}
		}
	}

	/// <summary>
	/// Removes itself after one call, so each click's subscription in Liketeract answers exactly
	/// one chest opening.
	/// </summary>
	void HandleOnOpenChest(RarChest sender) {
		LikesFound = sender.Likes;
		if (OnChest != null) {
			OnChest(this);
		}

		sender.OnOpenChest -= HandleOnOpenChest;
	}

	/// <summary>
	/// Alerts with 7000 plus the running count: the third key shows "GOT KEY 7003". A burst effect
	/// spawns at the player and the key object is destroyed.
	/// </summary>
	public void AddCruiseKey(GameObject k) {
		CruiseKeys++;
		int keyNumber = 7000 + CruiseKeys;
		DialogueManager.ShowAlert ("GOT KEY " + keyNumber);
		GameObject t = Instantiate (Resources.Load ("Money Burst", typeof(GameObject))) as GameObject;
		t.transform.position = this.transform.position;
		if (k != null) {
			Destroy (k.gameObject);
		}
	}

	/// <summary>
	/// Freezes all input for 4 s, then reopens look, movement and the master gate.
	/// </summary>
	IEnumerator CorSaved () {
		_active_look = false;
		_active_movement = false;
		_active = false;
		yield return new WaitForSeconds (4f);
		_active = true;
		_active_movement = true;
		_active_look = true;
	}

	/// <summary>
	/// The animation and click sound always play. The object then must be past the last collided
	/// one and strictly between the liker's min and max range, and every handler component present
	/// on it runs in this order, so one object can trigger several reactions.
	/// </summary>
	void Liketeract() {
		if (_active) {
			_hand_anims.Play ("Like");
			LikerSprite.GetComponent<Animator> ().Play ("Like");
			AkSoundEngine.PostEvent("play_sx_player_equipment_liker_clicknothing", this.gameObject);
			if (_aim.Obj != _ControllerColliderHit.gameObject && _aim.Distance < _liker.MaxRange && _aim.Distance > _liker.MinRange) {
				Debug.Log (_aim.Obj.transform.name);
				OBRAZOSwitch isPress = _aim.Obj.GetComponent<OBRAZOSwitch> ();
				PuzzlePanel isPanel = _aim.Obj.GetComponent<PuzzlePanel> ();
				Prop isProp = _aim.Obj.GetComponent <Prop> ();
				OBRAZOActivator isCha = _aim.Obj.GetComponent<OBRAZOActivator> ();
				RarChest isRar = _aim.Obj.GetComponent<RarChest> ();
				LikeMashable isMash = _aim.Obj.GetComponent<LikeMashable> ();
				WeaponPickup isWeap = _aim.Obj.GetComponent<WeaponPickup> ();
				PickAndDestroy isPick = _aim.Obj.GetComponent<PickAndDestroy> ();
				MemorandumPiece isMemo = _aim.Obj.GetComponent<MemorandumPiece> ();
				TimedSwitch isTime = _aim.Obj.GetComponent<TimedSwitch> ();
				SwitchAB isAB = _aim.Obj.GetComponent<SwitchAB> ();
				Levercita isLeva = _aim.Obj.GetComponent <Levercita> ();
				Book isBook = _aim.Obj.GetComponent <Book> ();
				RotatorController isROt = _aim.Obj.GetComponent<RotatorController> ();
				Dish isdish = _aim.Obj.GetComponent <Dish> ();
				HungryClient ishunger = _aim.Obj.GetComponent <HungryClient> ();
				HapinessNPC ishap = _aim.Obj.GetComponent<HapinessNPC> ();
				Recyclebin recicle1 = _aim.Obj.GetComponent<Recyclebin> ();
				PickpocketVictim isPickpocket = _aim.Obj.GetComponent<PickpocketVictim> ();
				DarknetKey isKey = _aim.Obj.GetComponent<DarknetKey> ();
				ExtendableBridge isBridge = _aim.Obj.GetComponent<ExtendableBridge> ();
				CutToCamAndBack isCamAndBack = _aim.Obj.GetComponent<CutToCamAndBack> ();
				GlitchBaby isBaby = _aim.Obj.GetComponent<GlitchBaby> ();
				CutToCamSeries isSeri = _aim.Obj.GetComponent <CutToCamSeries> ();
				OBRAZODoor isDoor = _aim.Obj.GetComponent<OBRAZODoor> ();
				CruiseKey isCruiseKey = _aim.Obj.GetComponent<CruiseKey> ();
				AquanetLever isAquaLever = _aim.Obj.GetComponent<AquanetLever> ();
				SceneTransition isScene = _aim.Obj.GetComponent<SceneTransition> ();
				OBRAZOPlayAnimOnInteract isAnimPlay = _aim.Obj.GetComponent<OBRAZOPlayAnimOnInteract> ();
				OBRAZOInteractThenScene isInteractScene = _aim.Obj.GetComponent<OBRAZOInteractThenScene> ();
				OBRAZOActivationOnInteract isInterAct = _aim.Obj.GetComponent<OBRAZOActivationOnInteract> ();
				if (isInterAct != null) {
					isInterAct.Activate ();
				}
				if (isInteractScene != null) {
					isInteractScene.Interaction ();
				}
				if (isAnimPlay != null && isAnimPlay.Liker) {
					isAnimPlay.Activate ();
					if (isAnimPlay.isSave) {
						StartCoroutine (CorSaved ());
					}
				}
				PlayOnInteract isPlayOnInterAct = _aim.Obj.GetComponent<PlayOnInteract> ();
				// A transition blocks look at once. "Quit" exits, and "Main" resolves the saved
				// level: 0 or 2 opens 02Domo, 3 to 7 their scenes, and any other value leaves
				// "Main". MainLoad overrides with 04Axis.
				if (isScene != null) {
					_active_look = false;
					if (isScene.Scene == "Quit") {
						Application.Quit ();
					}
					NEXTSCENE = isScene.Scene;
					if (isScene.Scene == "Main") {
						// Returns 0 when nothing has been saved, which the switch treats like
						// level 2.
						int loadnumblevel = Dalralia.DataManager.Prefs.EzPrefs.Load (0, "levenumber");
						Debug.Log (loadnumblevel);
						switch (loadnumblevel) {
						case 0:
							NEXTSCENE = "02Domo";
							break;
						case 2:
							NEXTSCENE = "02Domo";
							break;
						case 3:
							NEXTSCENE = "03Atlantis";
							break;
						case 4:
							NEXTSCENE = "04Axis";
							break;
						case 5:
							NEXTSCENE = "05Cruise";
							break;
						case 6:
							NEXTSCENE = "06Geocity";
							break;
						case 7:
							NEXTSCENE = "07Innernet";
							break;
						}
					}
					if (MainLoad) {
						NEXTSCENE = "04Axis";
					}
					int nextlevelnumber = 0;
					// Saves the level number of the scene named by the transition itself, not the
					// resolved one, so "Main" saves nothing. The transition object is then
					// disabled so it can't fire twice.
					switch (isScene.Scene) {
					case "02Domo":
						nextlevelnumber = 2;
						Dalralia.DataManager.Prefs.EzPrefs.Save (nextlevelnumber, "levenumber");
						break;
					case "03Atlantis":
						nextlevelnumber = 3;
						Dalralia.DataManager.Prefs.EzPrefs.Save (nextlevelnumber, "levenumber");
						break;
					case "04Axis":
						nextlevelnumber = 4;
						Dalralia.DataManager.Prefs.EzPrefs.Save (nextlevelnumber, "levenumber");
						break;
					case "05Cruise":
						nextlevelnumber = 5;
						Dalralia.DataManager.Prefs.EzPrefs.Save (nextlevelnumber, "levenumber");
						break;
					case "06Geocity":
						nextlevelnumber = 6;
						Dalralia.DataManager.Prefs.EzPrefs.Save (nextlevelnumber, "levenumber");
						break;
					case "07Innernet":
						nextlevelnumber = 7;
						Dalralia.DataManager.Prefs.EzPrefs.Save (nextlevelnumber, "levenumber");
						break;
					}
					if (OnEndedScene != null) {
						OnEndedScene (this);
					}
					AkSoundEngine.PostEvent ("play_sx_menu_entergame", this.gameObject);
					isScene.gameObject.SetActive (false);
				}
				if (isPlayOnInterAct != null) {
					isPlayOnInterAct.Liked ();
				}
				if (isAquaLever != null) {
					isAquaLever.LeverActivate ();
				}
				if (isCruiseKey != null) {
					AkSoundEngine.PostEvent ("play_sx_cruise_keyget", this.gameObject);
					AddCruiseKey (isCruiseKey.transform.gameObject);
				}
				if (isDoor != null) {
					isDoor.OnDoor ();
				}
				if (isSeri != null && activatescameras) {
					isSeri.PlayCamSeries ();
				}
				if (isBaby != null) {
					isBaby.Grab ();
				}
				if (isBridge != null) {
					isBridge.ExtendBridge ();
				}
				if (isPress != null) {
					isPress.OnActive ();
				}
				if (isPick != null) {
					Destroy (isPick.gameObject);
				}
				// Each pickup sets its tool's acquired flag, marks a slot 0 to 8 in
				// EquipmentChecker and equips the matching tool; EquipTool refuses until the liker
				// is owned. Card and camera also force _equipment_index after the call, so the
				// slot is set even when EquipTool was refused.
				if (isWeap != null) {
					switch (isWeap.Type) {
					case WeaponPickup.WeaponType.Liker:
						_liker.Acquired = true;
						EquipTool (0);
						EquipmentChecker.Equipment [0] = 1;
						DialogueManager.ShowAlert ("GOT LIKER");
						DialogueLua.SetVariable ("liker", false);
						AkSoundEngine.PostEvent ("Play_sx_player_equipment_liker_fanfare", this.gameObject);
						break;
					case WeaponPickup.WeaponType.Katana:
						EquipmentChecker.Equipment [1] = 1;
						_katana.Acquired = true;
						EquipTool (1);
						DialogueManager.ShowAlert ("GOT KATANA");
						DialogueLua.SetVariable ("katana", false);
						AkSoundEngine.PostEvent ("play_sx_player_equipment_katana_get", this.gameObject);
						break;
					case WeaponPickup.WeaponType.CreditCard:
						EquipmentChecker.Equipment [2] = 1;
						_card.Acquired = true;
						EquipTool (2);
						_equipment_index = 2;
						DialogueManager.ShowAlert ("GOT CARD");
						DialogueLua.SetVariable ("card", false);
						AkSoundEngine.PostEvent ("play_sx_player_equipment_creditcard_fanfare", this.gameObject);
						break;
					case WeaponPickup.WeaponType.Pointer:
						EquipmentChecker.Equipment [3] = 1;
						_pointer.Acquired = true;
						EquipTool (3);
						DialogueManager.ShowAlert ("GOT HYPERLINKER");
						DialogueLua.SetVariable ("hyperlinker", false);
						AkSoundEngine.PostEvent ("play_sx_player_equipment_clicker_fanfare", this.gameObject);
						break;
					case WeaponPickup.WeaponType.RanbowCamera:
						EquipmentChecker.Equipment [4] = 1;
						_rainbow_cam.Acquired = true;
						_equipment_index = 4;
						EquipTool (4);
						DialogueManager.ShowAlert ("GOT CAMERA");
						DialogueLua.SetVariable ("camera", false);
						AkSoundEngine.PostEvent ("play_sx_player_equipment_camera_fanfare", this.gameObject);
						break;
					case WeaponPickup.WeaponType.Bookmarker:
						EquipmentChecker.Equipment [5] = 1;
						_bookmarker.Acquired = true;
						EquipTool (5);
						DialogueManager.ShowAlert ("GOT BOOKMARKER");
						DialogueLua.SetVariable ("bookmarker", false);
						AkSoundEngine.PostEvent ("play_sx_player_equipment_bookmarker_fanfare", this.gameObject);
						break;
					case WeaponPickup.WeaponType.EyeOFTruth:
						DialogueLua.SetQuestField ("The Ancient Ruins", "State", "success");
						EquipmentChecker.Equipment [6] = 1;
						_rainbow_cam.isEye = true;
						EquipTool (4);
						DialogueManager.ShowAlert ("GOT GLITCH LENS");
						AkSoundEngine.PostEvent ("play_sx_aquanet_glitchlense_get", this.gameObject);
						break;
					case WeaponPickup.WeaponType.BulletTime:
						GameObject.Find ("ScreenController").GetComponent<ScreenDomoParadisso> ().isMegaCard = true;
						EquipmentChecker.Equipment [7] = 1;
						_card.isSlow = true;
						EquipTool (2);
						DialogueManager.ShowAlert ("GOT PLATINUM CARD");
						AkSoundEngine.PostEvent ("play_sx_player_equipment_creditcard_fanfare", this.gameObject);
						break;
					case WeaponPickup.WeaponType.Illuminati:
						EquipmentChecker.Equipment [8] = 1;
						_rainbow_cam.isilluminatilens = true;
						EquipTool (4);
						DialogueManager.ShowAlert ("GOT TRIANGLE LENS");
						GameObject.Find ("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
						break;
					}
					if (OnGotWeapon != null) {
						OnGotWeapon (this);
					}
					isWeap.Acquired ();
				}
				// Only mashables with a positive amount react.
				if (isMash != null && isMash.Amount > 0) {
					isMash.Liked ();
					if (OnLikedMash != null) {
						OnLikedMash (this);
					}
				}
				// Subscribes before Liked so a chest that opens during Liked still reaches
				// HandleOnOpenChest.
				if (isRar != null) {
					isRar.OnOpenChest += HandleOnOpenChest;
						isRar.Liked ();
				}
				if (isPickpocket != null) {
					isPickpocket.Liked ();
				}
				if (isCamAndBack != null) {
					isCamAndBack.PlayCamSequence ();
				}
				// Only a ready dish spawns its item into the liker.
				if (isdish != null && isdish.Ready) {
					_liker.SpawnObj (isdish.ID);
				}
				if (isCha != null) {
					isCha.ActivateObjs (13f);
				}
				if (isProp != null) {
					isProp.LikeThis ();
				}
				if (isTime != null) {
					isTime.IWasHit ();
				}
				if (isKey != null) {
					isKey.TurnCube ();
				}
				// Gives whatever the liker holds (-1 when empty) and listens, once however often
				// the client is clicked, for a win to clear the held item.
				if (ishunger != null) {
					ishunger.OnWin -= HandleClientWin;
					ishunger.OnWin += HandleClientWin;
					ishunger.GiveItem (_liker.HoldingID);
				}
				if (isPress != null) {
					isPress.OnActive ();
					AkSoundEngine.PostEvent("play_sx_player_equipment_liker_clicknothing", this.gameObject);
				}
				if (isPanel != null) {
					isPanel.Interacted ();
					AkSoundEngine.PostEvent("play_sx_player_equipment_liker_clicknothing", this.gameObject);
				}
				if (recicle1 != null) {
					recicle1.DispatchBin ();
				}
				// Hands over every stored wish, then empties the liker; the Wishes list itself is
				// kept.
				if (ishap != null) {
					for (int i = 0; i < Wishes.Count; i++) {
						ishap.GiveWish (Wishes [i]);
					}
					_liker.DropAll ();
				}
				if (isMemo != null) {
					isMemo.Clicked ();
				}
				if (isAB != null) {
					isAB.Clicked ();
				}
				if (isLeva != null) {
					isLeva.Leversear ();
				}
				if (isBook != null) {
					BookIndex = isBook.ID;
					if (OnBook != null) {
						OnBook (this);
					}
				}
				if (isROt != null) {
					isROt.ActivateRotator ();
				}
				// Lets whatever aim-sensitive object is being looked at react to the click as
				// well.
				if (_last_seen != null) {
					_last_seen.Interaction ();
				}
			}
		}
	}

	/// <summary>
	/// The client's win empties the liker's hand; -1 is the empty value checked by the tool-switch
	/// guards.
	/// </summary>
	void HandleClientWin (HungryClient sender) {
		_liker.HoldingID = -1;
	}
	public void TurnHeadAnimator () {
		Camera.main.gameObject.GetComponent<Animator>().enabled = true;
	}

	/// <summary>
	/// Starts the 3 s failsafe, then pulls with gravity off, moving one unit along the normalized
	/// direction to the hit point per fixed step. Example: 12 units away takes about 12 steps. The
	/// loop exits only at zero distance; otherwise Hooktime or CorHookHold stops this coroutine.
	/// </summary>
	IEnumerator CorHook(Vector3 a, Vector3 b) {
		if (_cor_bug_timer != null) {
			StopCoroutine (_cor_bug_timer);
		}
		_cor_bug_timer = StartCoroutine (Hooktime (3f));
		Camera.main.gameObject.GetComponent<FOVLerper> ().CorHook ();
		if (_active && !_hookshoted) {
			_hand_anims.Play ("Hookshoted");
			_charmotor.movement.gravity = 0f;
			_charmotor.movement.velocity.y = 0f;
			if (_Target != null) {
				ResetHook ();
			}
			AkSoundEngine.PostEvent("play_sx_player_equipment_clicker_transportation", this.gameObject);
			_hookshoted = true;
			float dis = 1000f;
			while (dis > 0f) {
				Vector3 _diff = b - this.transform.position;
				Vector3 _direction = _diff.normalized;
				_controller.Move (_direction);
				dis = Vector3.Distance (b, this.transform.position);
				yield return new WaitForFixedUpdate ();
			}
			// After arriving, the pull state is held for 1 s before gravity returns to 25.
			yield return new WaitForSeconds (1f);
			_hookshoted = false;
			_target_hookshot = null;
			_charmotor.movement.gravity = 25f;
		
		}
	}

	public void ForceCameraHolst() {
		if (_rainbow_cam.isHolding) {
			CamHolst ();
		}
	}

	/// <summary>
	/// The first call plays the draw animation and equips the current slot; once drawn, the same
	/// input acts as Use.
	/// </summary>
	public void Draw() {
		if (_active && CanInteract && _liker.Acquired) {
			if (!isDrawing) {
				_hand_anims.StopPlayback ();
				_hand_anims.Play ("Draw");
				EquipTool (_equipment_index);
				isDrawing = true;
				AkSoundEngine.PostEvent("play_sx_player_equipment_unsheathe", this.gameObject);
			} else {
				Use ();
			}
		}
	}

	/// <summary>
	/// Puts the camera at a fixed 0.8 above the body, overwriting HeadPos from Prepare.
	/// </summary>
	public void AccomodateHead () {
		HeadPos = new Vector3 (0, 0.8f, 0f);
		Camera.main.gameObject.GetComponent<RectTransform>().anchoredPosition3D = HeadPos;
	}

	/// <summary>
	/// A held camera is lowered first and nothing else happens in that call, so holstering fully
	/// takes two calls while the camera is up.
	/// </summary>
	public void Holst() {
		if (_rainbow_cam.isHolding) {
			CamHolst ();
		} else if (_active && isDrawing && !_rainbow_cam.isHolding && _liker.Acquired) {
			Debug.Log ("HOLST");
			_hand_anims.StopPlayback ();
			_hand_anims.Play ("Holst");
			isDrawing = false;
			if (OnHolst != null) {
				OnHolst (this);
			}
			PromptDeleteBookmarker.SetActive (false);
		}
	}

	/// <summary>
	/// Replays only the Holst animation after 0.25 s; isDrawing and OnHolst are not touched.
	/// </summary>
	public void HolstDelayed () {
		if (_holst_offset != null) {
			StopCoroutine (_holst_offset);
		}
		_holst_offset = StartCoroutine (HolstOffset ());
	}

	IEnumerator HolstOffset() {
		yield return new WaitForSeconds (0.25f);
		_hand_anims.Play ("Holst");
	}

	/// <summary>
	/// Ends a hookshot after the given time whatever its state: hides the marker, stops the pull,
	/// clears the target and restores gravity 25.
	/// </summary>
	IEnumerator Hooktime(float time) {
		yield return new WaitForSeconds (time);
		if (_Target != null) {
			ResetHook ();
		}
		StopCoroutine (_cor_hook);
		_target_hookshot = null;
		_hookshoted = false;
		_charmotor.movement.gravity = 25f;
	}

	/// <summary>
	/// While no hold is latched, each controller hit is recorded; touching the hooked object during
	/// a pull latches _collided and starts the hold for the Prop's time.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (_active) {
			if (hit != null && !_collided) {
				_ControllerColliderHit = hit;
				if (_cor_hook != null && hit.gameObject == _target_hookshot) {
					_collided = true;
					if (_cor_hook_hold != null) {
						StopCoroutine(_cor_hook_hold);
					}
					_cor_hook_hold = StartCoroutine (CorHookHold (HOOKHOLDTIME));
				}
			}
		}
	}

	/// <summary>
	/// Stops movement for the hold, then chains a 0.1 s Hooktime in _cor_hook_hold, clears the
	/// latch and hold time, and stops both the pull and the failsafe before restoring gravity 25.
	/// </summary>
	IEnumerator CorHookHold (float time) {
		if (HOOKHOLDTIME < 0.1f) {
			HOOKHOLDTIME = 0.1f;
			_hookshoted = false;
		} else {
			_hookshoted = false;
		}
		_active_movement = false;
		yield return new WaitForSeconds (time);
		_active_movement = true;
		if (_cor_hook_hold != null) {
			StopCoroutine (_cor_hook_hold);
		}
		_cor_hook_hold = StartCoroutine (Hooktime (0.1f));
		_collided = false;
		HOOKHOLDTIME = 0f;
		if (_Target != null) {
			ResetHook ();
		}
		StopCoroutine (_cor_hook);
		if (_cor_bug_timer != null) {
			StopCoroutine (_cor_bug_timer);
		}
		_target_hookshot = null;
		_hookshoted = false;
		_charmotor.movement.gravity = 25f;
	}

	/// <summary>
	/// Hides the reticle and sets isTalk, which blocks tool switching and keeps UseCool from
	/// restoring CanInteract.
	/// </summary>
	public void OnDispatchStartTalk () {
		if (_active) {
			if (HeadAnimator != null) {
				HeadAnimator.enabled = false;
			}
			_reticle.SetActive (false);
			isTalk = true;
			if (OnStartTalking != null) {
				OnStartTalking (this);
			}
		}
	}
	/// <summary>
	/// Resets the head position now and again 1 s later through CorBook.
	/// </summary>
	public void OnDispatchFinishTalk () {
		if (_active) {
			_reticle.SetActive (true);
			isTalk = false;
			if (OnFinishTalking != null) {
				OnFinishTalking (this);
			}
			AccomodateHead ();
			StartCoroutine (CorBook ());
		}
	}

	IEnumerator CorBook () {
		yield return new WaitForSeconds (1f);
		AccomodateHead ();
	}

	public void StopAllAnimations() {
		_hand_anims.StopPlayback ();
	}

	/// <summary>
	/// Look is disabled while the body is forced to the given rotation; Init then takes that
	/// rotation as the look target. RestaurarADios turns look back on.
	/// </summary>
	public void DMTroncoRotateXd(Vector3 vectiputi) {
		Debug.Log(vectiputi + "vecti");
		m_MouseLook.Active = false;
		ActiveLook = false;
		this.transform.localEulerAngles = vectiputi;
		m_MouseLook.Init(this.transform, Camera.main.transform);
	}
	public void RestaurarADios() {
		ActiveLook = true;
		m_MouseLook.Active = true;
	}

	/// <summary>
	/// The fog, train, Wwise-enter and gum checks run for any collider; after them an else-if chain
	/// handles only the first matching kind, from likes through bookmark deletion.
	/// </summary>
	void OnTriggerEnter (Collider other) {
		if (_active) {
			// An activating volume turns fog on at density 0.01; any other fog volume only lowers
			// density to 0.001 and leaves fog's on or off state as it is.
			if (other.GetComponent<FogActivator> () != null) {
				if (other.GetComponent<FogActivator>().Activate) {
					RenderSettings.fog = true;
					RenderSettings.fogDensity = 0.01f;
				} else {
					RenderSettings.fogDensity = 0.001f;
				}
			}
			if (other.GetComponent<TrainParent> () != null) {
				transform.parent = other.transform;
			}
			if (other.GetComponent<DMTPLAYWISE> () != null && other.GetComponent<DMTPLAYWISE> ().wwiseenter != string.Empty) {
				AkSoundEngine.PostEvent (other.GetComponent<DMTPLAYWISE> ().wwiseenter, this.gameObject);
			}
			if (other.GetComponent<NoValeChicleWwise> () != null) {
				other.GetComponent<NoValeChicleWwise> ().Novalechicle ();
			}
			// Collected likes are reparented to LikesPos and snapped to it before OnPickLike.
			if (other.transform.GetComponent<Like> () != null) {
				other.transform.GetComponent<Like> ().PickedUp ();
				other.transform.parent = LikesPos.gameObject.transform;
				other.transform.position = LikesPos.transform.position;
				if (OnPickLike != null) {
					OnPickLike (this);
				}
			} else if (other.transform.GetComponent<WeaponPickup> () != null) {
				// Lowers the camera before the pickup switch; the cases then mirror the clicked
				// pickup in Liketeract.
				if (_rainbow_cam.isHolding) {
					CamHolst ();
				}
				List<int> toolkits = Dalralia.DataManager.Prefs.EzPrefs.Load (new List<int>(), "playerequipment");
				switch (other.transform.GetComponent<WeaponPickup> ().Type) {
				case WeaponPickup.WeaponType.Liker:
					_liker.Acquired = true;
					EquipTool (0);
					EquipmentChecker.Equipment [0] = 1;
					DialogueManager.ShowAlert ("GOT LIKER");
					DialogueLua.SetVariable ("liker", false);
					AkSoundEngine.PostEvent ("Play_sx_player_equipment_liker_fanfare", this.gameObject);
					break;
				case WeaponPickup.WeaponType.Katana:
					EquipmentChecker.Equipment [1] = 1;
					_katana.Acquired = true;
					EquipTool (1);
					DialogueManager.ShowAlert ("GOT KATANA");
					DialogueLua.SetVariable ("katana", false);
					AkSoundEngine.PostEvent ("play_sx_player_equipment_katana_get", this.gameObject);
					break;
				case WeaponPickup.WeaponType.CreditCard:
					EquipmentChecker.Equipment [2] = 1;
					_card.Acquired = true;
					EquipTool (2);
					_equipment_index = 2;
					DialogueManager.ShowAlert ("GOT CARD");
					DialogueLua.SetVariable ("card", false);
					AkSoundEngine.PostEvent ("play_sx_player_equipment_creditcard_fanfare", this.gameObject);
					break;
				case WeaponPickup.WeaponType.Pointer:
					EquipmentChecker.Equipment [3] = 1;
					_pointer.Acquired = true;
					EquipTool (3);
					DialogueManager.ShowAlert ("GOT HYPERLINKER");
					DialogueLua.SetVariable ("hyperlinker", false);
					AkSoundEngine.PostEvent ("play_sx_player_equipment_clicker_fanfare", this.gameObject);
					break;
				case WeaponPickup.WeaponType.RanbowCamera:
					EquipmentChecker.Equipment [4] = 1;
					_rainbow_cam.Acquired = true;
					_equipment_index = 4;
					EquipTool (4);
					DialogueManager.ShowAlert ("GOT CAMERA");
					DialogueLua.SetVariable ("camera", false);
					AkSoundEngine.PostEvent ("play_sx_player_equipment_camera_fanfare", this.gameObject);
					break;
				case WeaponPickup.WeaponType.Bookmarker:
					EquipmentChecker.Equipment [5] = 1;
					_bookmarker.Acquired = true;
					EquipTool (5);
					DialogueManager.ShowAlert ("GOT BOOKMARKER");
					DialogueLua.SetVariable ("bookmarker", false);
					AkSoundEngine.PostEvent ("Play_sx_player_equipment_bookmarker_fanfare", this.gameObject);
					break;
				case WeaponPickup.WeaponType.EyeOFTruth:
					DialogueLua.SetQuestField ("The Ancient Ruins", "State", "success");
					EquipmentChecker.Equipment [6] = 1;
					_rainbow_cam.isEye = true;
					EquipTool (4);
					DialogueManager.ShowAlert ("GOT GLITCH LENS");
					AkSoundEngine.PostEvent ("play_sx_aquanet_glitchlense_get", this.gameObject);
					break;
				case WeaponPickup.WeaponType.BulletTime:
					EquipmentChecker.Equipment [7] = 1;
					_card.isSlow = true;
					EquipTool (2);
					DialogueManager.ShowAlert ("GOT PLATINUM CARD");
					AkSoundEngine.PostEvent ("play_sx_player_equipment_creditcard_fanfare", this.gameObject);
					break;
				case WeaponPickup.WeaponType.Illuminati:
					EquipmentChecker.Equipment [8] = 1;
					_rainbow_cam.isilluminatilens = true;
					EquipTool (4);
					DialogueManager.ShowAlert ("GOT TRIANGLE LENS");
					GameObject.Find ("OBRAZOAudio").GetComponent<OBRAZOPlayAudio>().OBRAZOPlayQuestAdded();
					break;
				}
				other.transform.GetComponent<WeaponPickup> ().Acquired ();
				if (OnGotWeapon != null) {
					OnGotWeapon (this);
				}
			} else if (other.GetComponent<OBRAZOWater> () && !_inWater) {
				_inWater = true;
				if (other.GetComponent<OBRAZOWater> ().NewMaxFall > 0f && !other.GetComponent<OBRAZOWater> ().done) {
					GetComponent<CharacterMotor> ().movement.maxFallSpeed = other.GetComponent<OBRAZOWater> ().NewMaxFall;
				}
				if (other.GetComponent<OBRAZOWater> ().TimeUntilMove > 0f && !other.GetComponent<OBRAZOWater> ().done) {
					if (_cor_move_restriction != null) {
						StopCoroutine (_cor_move_restriction);
					}
					_cor_move_restriction = StartCoroutine (RestrictMove (other.GetComponent<OBRAZOWater> ().TimeUntilMove));
				}
				other.GetComponent<OBRAZOWater> ().DispatchIn ();
			} else if (other.GetComponent<Titler> ()) {
				_Titler = other.GetComponent<Titler> ();
				// Translate uses the Titler's own axes, moving it 1000 units along its x before
				// OnPickTitler.
				_Titler.transform.Translate (1000, 0f, 0f);
				if (OnPickTitler != null) {
					OnPickTitler (this);
				}
			} else if (other.GetComponent<SceneTransition> () != null) {
				if (other.GetComponent<SceneTransition> () != null) {
					NEXTSCENE = other.GetComponent<SceneTransition> ().Scene;
					// Reaching "000End" runs the game save. 02Domo also saves a posdomo value of
					// 11 next to its level number.
					if (NEXTSCENE == "000End") {
						GameObject.Find ("ScreenController").GetComponent<BrokenRealitySaveGame> ().SaveBrokenReality ();
					}
					int xValue = 0;
					int xValue2 = 0;
					switch (other.GetComponent<SceneTransition> ().Scene) {
					case "02Domo":
						xValue2 = 11;
						Dalralia.DataManager.Prefs.EzPrefs.Save (xValue2, "posdomo");
						xValue = 2;
						Dalralia.DataManager.Prefs.EzPrefs.Save (xValue, "levenumber");
						break;
					case "03Atlantis":
						xValue2 = 0;
						xValue = 3;
						Dalralia.DataManager.Prefs.EzPrefs.Save (xValue, "levenumber");
						break;
					case "04Axis":
						xValue2 = 0;
						xValue = 4;
						Dalralia.DataManager.Prefs.EzPrefs.Save (xValue, "levenumber");
						break;
					case "05Cruise":
						xValue2 = 0;
						xValue = 5;
						Dalralia.DataManager.Prefs.EzPrefs.Save (xValue, "levenumber");
						break;
					case "06Geocity":
						xValue2 = 0;
						xValue = 6;
						Dalralia.DataManager.Prefs.EzPrefs.Save (xValue, "levenumber");
						break;
					case "07Innernet":
						xValue2 = 0;
						xValue = 7;
						Dalralia.DataManager.Prefs.EzPrefs.Save (xValue, "levenumber");
						break;
					}
					if (OnEndedScene != null) {
						OnEndedScene (this);
					}
				}
			} else if (other.GetComponent<PickAndDestroy> ()) {
				Destroy (other.gameObject);
				AkSoundEngine.PostEvent("play_sx_player_equipment_katana_get", this.gameObject);
			} else if (other.GetComponent<MapArea> ()) {
				other.GetComponent<MapArea> ().AreaActivate ();
			} else if (other.GetComponent<OBRAZODoor> () != null) {
				transform.parent = other.transform;
			} else if (other.GetComponent<Portal> () != null) {
				// Teleports to the portal's destination with a flash, takes the portal's rotation
				// and re-inits look so the new facing sticks.
				_active_look = false;
				transform.position = other.GetComponent<Portal> ().Destiny.transform.position;
				fadeSpeed = 1.5f;   
				alpha = 255f;
				fadeDir = -1; 
				AkSoundEngine.PostEvent ("play_sx_ui_genericteleporter", this.gameObject);
				transform.localEulerAngles = other.GetComponent<Portal> ().Rotation;
				m_MouseLook.Init(transform , Camera.main.transform);
				ActiveLook = true;
			} else if (other.transform.name == "End") {
				if (OnEndedScene != null) {
					OnEndedScene (this);
				}
			} else if (other.GetComponent<OBRAZOActivator> () != null) {
				if (other.GetComponent<OBRAZOActivator> ().ActOnCol == true) {
					other.GetComponent<OBRAZOActivator> ().ActOnTrigger ();
				}
			} else if (other.GetComponent<LaserWall> () != null) {
				// Sends the player 3 units above the wall's pad with a flash.
				this.transform.position = other.GetComponent<LaserWall> ().TeleportPad.transform.position + Vector3.up * 3f;
				AkSoundEngine.PostEvent ("play_sx_ui_genericteleporter", this.gameObject);
				fadeSpeed = 1.5f;   
				alpha = 255f;
				fadeDir = -1; 
			} else if (other.GetComponent<CameraReseterTrigger> () != null) {
				if (other.GetComponent<CameraReseterTrigger> ().On == false) {
					TurnHeadAnimator (false);
				}
			} else if (other.GetComponent<ActivateOnPass> () != null) {
				other.GetComponent<ActivateOnPass> ().DoYourFuckinThing ();
			} else if (other.GetComponent<OBRAZOPlayAnimOnInteract> () != null) {
				if (other.GetComponent<OBRAZOPlayAnimOnInteract> ().isTrigger) {
					other.GetComponent<OBRAZOPlayAnimOnInteract> ().Activate ();
				}
			} else if (other.GetComponent<IlluminatiTriangle> () != null && IlluColEnabled) {
				if (OnIlluminati != null) {
					OnIlluminati (this);
				}
				// Increments the dialogue variable by one per triangle; the 2 s failsafe blocks a
				// second count before the triangle is destroyed.
				int illulevel = DialogueLua.GetVariable ("levelillus").AsInt;
				illulevel++;
				DialogueLua.SetVariable ("levelillus", illulevel);
				if (other.GetComponent<IlluminatiTriangle> ().ObjToAct != null) {
					other.GetComponent<IlluminatiTriangle> ().ObjToAct.SetActive (true);
				}
				StartCoroutine (CorIlluFailsafe ());
				Destroy (other.GetComponent<IlluminatiTriangle> ().gameObject);
			} else if (other.GetComponent<Bookmarkdelete> () != null) {
				DelBookmark ();
			} else if (other.GetComponent<OBRAZOPlayAnimOnTrigger> () != null) {
				other.GetComponent<OBRAZOPlayAnimOnTrigger> ().Animate ();
			}
		}
	}

	/// <summary>
	/// Lands 3 units above the object so the player isn't placed inside it, with the bookmark sound
	/// and a flash.
	/// </summary>
	public void TeleportToObj(GameObject obj) {
		transform.position = obj.transform.position + Vector3.up * 3f;
		AkSoundEngine.PostEvent ("play_sx_player_equipment_bookmarker_transport", this.gameObject);
		fadeSpeed = 1.5f;   
		alpha = 255f;
		fadeDir = -1; 
	}

	void ResetParenting() {
		transform.parent = parentoriginal;
	}

	/// <summary>
	/// Each physics step inside a RotEvalu, it feeds the body yaw and camera pitch in and asks it
	/// to check; a glitch volume keeps the glitch filter on.
	/// </summary>
	void OnTriggerStay (Collider other) {
		if (_active) {
			if (other.GetComponent<RotEvalu> () != null) {
				other.GetComponent<RotEvalu> ().XX = transform.localEulerAngles.y;
				other.GetComponent<RotEvalu> ().XY = Camera.main.gameObject.GetComponent<RectTransform>().localEulerAngles.x;
				other.GetComponent<RotEvalu> ().Check ();
			} else if (other.GetComponent<OBRAZOGlitchABit> () != null) {
				Camera.main.gameObject.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = true;
			}
		}
	}

	void OnTriggerExit (Collider other) {
		if (_active) {
			if (other.GetComponent<TrainParent> () != null) {
				ResetParenting ();
			}
			if (other.GetComponent<DMTPLAYWISE> () != null && other.GetComponent<DMTPLAYWISE> ().wwiseexit != string.Empty) {
				AkSoundEngine.PostEvent (other.GetComponent<DMTPLAYWISE> ().wwiseexit, this.gameObject);
			}
			CameraFilterPack_FX_Glitch1 s = Camera.main.gameObject.GetComponent <CameraFilterPack_FX_Glitch1> ();
			if (other.GetComponent<NoValeChicleWwise> () != null) {
				other.GetComponent<NoValeChicleWwise> ().Novalechicle ();
			}
			// Water exit only counts when an entry was recorded, keeping DispatchIn and
			// DispatchOut paired.
			if (other.GetComponent<OBRAZOWater> () && _inWater) {
				other.GetComponent<OBRAZOWater> ().DispatchOut ();
				_inWater = false;
			} else if (other.GetComponent<OBRAZODoor> () != null) {
				ResetParenting ();
			} else if (other.GetComponent<OBRAZOGlitchABit> () != null) {
				Camera.main.gameObject.GetComponent<CameraFilterPack_FX_Glitch1> ().enabled = false;
			}
		}
	}

	public void StopConv(string s){
		DialogueManager.Instance.StopConversation();
	}

	/// <summary>
	/// Blocks interaction for the given time; if a conversation is running when it ends,
	/// CanInteract stays false.
	/// </summary>
	IEnumerator UseCool(float time) {
		CanInteract = false;
		yield return new WaitForSeconds (time);
		if (!isTalk) {
			CanInteract = true;
		}
	}

	/// <summary>
	/// Saves the key count; the triangle lens flag is saved only when true.
	/// </summary>
	public void dmtsave() {
		Dalralia.DataManager.Prefs.EzPrefs.Save (CruiseKeys, "cruisekeys");
		Debug.Log (CruiseKeys);
		if (_rainbow_cam.isilluminatilens) {
			Dalralia.DataManager.Prefs.EzPrefs.Save (_rainbow_cam.isilluminatilens, "illuminatilens");
		}
	}

	IEnumerator ResetBookmark (float seconds) {
		for (int i = 0; i < seconds; i++) {
			yield return new WaitForSeconds(1f);
		}
		DelBookmark ();
	}
	IEnumerator TalkCool (float time) {
		GetComponent<Selector> ().enabled = false;
		yield return new WaitForSeconds (time);
		if (_equipment_index == 0 && !ispausing) {
			GetComponent<Selector> ().enabled = true;
		}
	}
	IEnumerator CorIlluFailsafe () {
		IlluColEnabled = false;
		yield return new WaitForSeconds(2f);
		IlluColEnabled = true;
	}
	/// <summary>
	/// Sets Speed to zero for the given time, then to 2 and max fall speed to 25, whatever they
	/// were before.
	/// </summary>
	IEnumerator RestrictMove (float time) {
		Speed = 0f;
		yield return new WaitForSeconds (time);
		Speed = 2f;
		GetComponent<CharacterMotor> ().movement.maxFallSpeed = 25f;
	}
	/// <summary>
	/// The bookmark is removed the given time after placement.
	/// </summary>
	IEnumerator CorBookmarkerKill (float time) {
		yield return new WaitForSeconds (time);
		DelBookmark ();
	}
}
