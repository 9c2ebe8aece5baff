/*
 * Turns accelerometer tilt, keyboard keys and touches on named 3D buttons into public flags that
 * other code reads. Each frame at normal time scale, ResetVars first clears the one-frame flags,
 * then MultitouchControls sets them again. A touch that stays on the red or blue button marks that
 * colour as held. Lifting a finger off a button fires it. Lifting one colour while the other is
 * held fires purple instead. Punish mode flips the tilt sign and swaps which colour each button
 * fires.
 */
using UnityEngine;

public class InputManager : MonoBehaviour {

	public  bool blockLock;
	public  bool moveRight;
	public  bool moveLeft;
	public  bool shootPurple;
	public  bool shootRed;
	public  bool shootBlue;
	public  bool redButtonActiveZone;
	public  Vector2 redButtonTouchPosition;
	
	public float tiltAmount;
	
	public bool pauseButton;
	public bool soundButton;
	
	public bool visor;
	public bool fan;
	public bool laser;
	
	private bool touchEnded;

	private bool redButtonPressed;
	private bool blueButtonPressed;
	
	public static bool purplePressed;

	public static bool purpleIdle;
	
	// Use this for initialization
	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {
		// At any scale other than exactly 1, neither the reset nor the input read runs, so the
		// flags keep whatever the last full-speed frame left.
		if (Time.timeScale == 1.0f) {
			// The reset must come first so each shoot or button flag stays true for one frame
			// only.
			ResetVars ();
			MultitouchControls ();
		}
	}
	
	//method to multitouch commands
	void MultitouchControls () {
		tiltAmount = Input.acceleration.x;
		//invert tilt--------------------------------
		if (ProjectReferenceClass.startPunishMode) {
			tiltAmount = -tiltAmount;	
		}
		// Tilt strictly between plus and minus this constant is treated as no tilt.
		if (tiltAmount < 0.01562481 && tiltAmount > -0.01562481) {
			tiltAmount = 0.0f ;	
		}

		if (Input.touchCount == 0 || Time.timeScale == 0.0f) {
			redButtonPressed = false;
			blueButtonPressed = false;	
		}
		
		// The purple state survives only while exactly two touches are down.
		if (Input.touchCount != 2) {
			purplePressed = false;
		}

		//windows controlle keybaord
		if (Input.GetKeyDown(KeyCode.A)) {
			shootBlue = true;
		}
		
		if (Input.GetKeyDown(KeyCode.D)) {
			shootRed = true;
		}
		
		if (Input.GetKeyDown(KeyCode.W)) {
			shootPurple = true;
		}
		
		if (Input.GetKeyDown(KeyCode.Space)) {
			blockLock = true;
		}
		
		if (Input.GetKeyDown(KeyCode.DownArrow)) {
			laser = true;
		}
		
		if (Input.GetKeyDown(KeyCode.UpArrow)) {
			fan = true;
		}
		
		if (Input.touchCount > 0) {
			foreach( Touch touch in Input.touches) {
				Ray ray = ProjectReferenceClass.mainCameraRef.GetComponent<Camera>().ScreenPointToRay(touch.position);	
				RaycastHit hit;
				// A touch in its Began phase is not tested here. A finger counts as held from its
				// second frame on, including the frame it ends, so a release over red marks red
				// held just before the release logic below runs.
				if (touch.phase != TouchPhase.Began) {
					if (Physics.Raycast(ray, out hit)) {
						if (hit.collider.name == "GreenButton" || hit.collider.name == "RedButtonIpad") {
							redButtonPressed = true;
						}
						if (hit.collider.name == "BlueButton" || hit.collider.name == "BlueButtonIpad") {
							blueButtonPressed = true;
						}
					}
					
					if (purplePressed) {
						if (blueButtonPressed || redButtonPressed) {
							purpleIdle = true;
						}
					}
				}
				
				//creem el double touch de dispar del player--------------------------------
				if (touch.phase == TouchPhase.Ended) {
					if (Physics.Raycast(ray, out hit)) {
						if (touch.phase == TouchPhase.Ended) {
							if (hit.collider.name == "GreenButton" || hit.collider.name == "RedButtonIpad") {
								if (!blueButtonPressed)  {
									redButtonPressed = false;
									if (purplePressed) {
										purplePressed = false;	
									}
									else {
										if (!ProjectReferenceClass.startPunishMode) {
											shootRed = true;
										}else {
											shootBlue = true;
										}
									}
								}else {
									shootPurple = true;
									redButtonPressed = false;
								}
							}
							
							if (hit.collider.name == "BlueButton" || hit.collider.name == "BlueButtonIpad") {
								if (!redButtonPressed) {
									blueButtonPressed = false;
									if (purplePressed) {
										purplePressed = false;	
									}
									else {
										if (!ProjectReferenceClass.startPunishMode) {
											shootBlue = true;
										}else {
											shootRed = true;
										}
									}
								}else {
									shootPurple = true;
									blueButtonPressed = false;
								}
							}
			                    		
							// The remaining buttons trigger only on release.
							if (hit.collider.name == "BlockLockButton") {
								blockLock = true;
							}
							
							if (hit.collider.name == "VisorButton") {
								visor = true;
							}
							
							if (hit.collider.name == "FanButton") {
								fan = true;
							}
							
							if (hit.collider.name == "LaserButton") {
								laser = true;
							}
							
							if (hit.collider.name == "PauseButton") {
								pauseButton = true;
							}
							
							if (hit.collider.name == "SoundControll") {
								soundButton = true;
							}
						}
					}					
				}
			}
		}
	}
	
	/// <summary>
	/// Held red/blue, purplePressed and blockLock are not part of this reset.
	/// </summary>
	void ResetVars () {
		purpleIdle = false;

		moveLeft = false;
		moveRight = false;

		shootRed = false;
		shootBlue = false;
		shootPurple = false;
		pauseButton = false;
		soundButton = false;
		redButtonActiveZone = false;
		visor = false;
		fan = false;
		laser = false;
		touchEnded = false;
	}
	
	/// <summary>
	/// touchEnded is cleared by ResetVars on every full-speed frame.
	/// </summary>
	public bool IsButtonUp () {
		return touchEnded;
	}
}
