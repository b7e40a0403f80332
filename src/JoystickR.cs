using UnityEngine;

[System.Serializable]
public class BoundaryR {
	public Vector2 min = Vector2.zero;
	public Vector2 max = Vector2.zero;
}

[System.Serializable]
[RequireComponent(typeof(GUITexture))]
public class JoystickR : MonoBehaviour {
	private static Joystick[] joysticks;
	private static bool enumeratedJoysticks;
	public bool touchPad = false;
	public Rect touchZone;
	public Vector2 deadZone = Vector2.zero;
	public bool normalize = false;
	public Vector2 position;
	public int tapCount;
	private int lastFingerId = -1;
	private float tapTimeWindow;
	private Vector2 fingerDownPos;
	private Vector2 fingerDownPosition;
	private float fingerDownTime;
	private float firstDeltaTime = 0.5f;
	private GUITexture gui;
	private Rect defaultRect;
	private BoundaryR guiBoundary = new BoundaryR();
	private Vector2 guiTouchOffset;
	private Vector2 guiCenter;
	/// <summary>
	/// Taps on the look finger count toward tapCount only within 0.3 s of each other.
	/// </summary>
	private static float tapTimeDelta = 0.3f;
	public int touchZoneWidth = 60;// Размер Зоны Bounds
	public int touchZoneHeight = 60;
	private Rect leftStickBounds;//Левая зона Bounds
	private Vector2 leftStickCenter;
	private bool leftStickDown = false;
	private bool rightStickDown = false;
	private int leftStickTouchId = -1;
	private int rightStickTouchId = -1;
	public MouseLookiPhone look1; 
	public bool targetlock;
	public int LeftHand;
	public int InvertAim;



	/// <summary>
	/// The bounds are only set for -1 (left, x = 0) or 1 (right, x = 310). Any other value keeps
	/// the previous bounds.
	/// </summary>
	public virtual void LeftHandChoice() {
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		//Bounds
		if (LeftHand == -1) {leftStickBounds = new Rect(0, 0, touchZoneWidth, touchZoneHeight);}//Left Hand
		if (LeftHand == 1) {leftStickBounds = new Rect(310, 0, touchZoneWidth, touchZoneHeight);}//RightHand
	}




	public virtual void InvertAimChoice() {
		InvertAim = PlayerPrefs.GetInt("InvertAim");
	}


	/// <summary>
	/// The default inset must be saved before any reset, because ResetJoystick and the release path
	/// restore it.
	/// </summary>
	public virtual void Start() {
		gui = GetComponent<GUITexture>();
		defaultRect = gui.pixelInset;
	
		LeftHand = PlayerPrefs.GetInt("LeftHand");
		InvertAim = PlayerPrefs.GetInt("InvertAim");

		//Bounds
		if (LeftHand == -1) {leftStickBounds = new Rect(0, 0, touchZoneWidth, touchZoneHeight);}//Left Hand
		if (LeftHand == 1) {leftStickBounds = new Rect(310, 0, touchZoneWidth, touchZoneHeight);}//RightHand

		leftStickCenter = new Vector2(touchZoneWidth * 0.5f, touchZoneHeight * 0.5f);

		// A touch pad uses its texture's inset as the zone. A stick instead takes its centre and
		// limits from half its size. For example, a 100x100 inset at (10, 20) gives offset (50,
		// 50) and centre (60, 70).
		if (touchPad) {
			if(gui.texture) touchZone = gui.pixelInset;
		} else {
			guiTouchOffset.x = defaultRect.width * 0.5f;
			guiTouchOffset.y = defaultRect.height * 0.5f;

			guiCenter.x = defaultRect.x + guiTouchOffset.x;
			guiCenter.y = defaultRect.y + guiTouchOffset.y;

			guiBoundary.min.x = defaultRect.x - guiTouchOffset.x;
			guiBoundary.max.x = defaultRect.x + guiTouchOffset.x;
			guiBoundary.min.y = defaultRect.y - guiTouchOffset.y;
			guiBoundary.max.y = defaultRect.y + guiTouchOffset.y;
		}	
	}

	public virtual void Disable() {
		gameObject.active = false;
		enumeratedJoysticks = false;
	}

	public virtual bool IsThumbInsideBounds(Vector2 touchPosition, Rect analogBounds) {
		return analogBounds.Contains(touchPosition);
	}

	public virtual void ResetJoystick() {
		// Release the finger control and set the joystick back to the default position
		gui.pixelInset = defaultRect;
		rightStickTouchId = -1;
		leftStickTouchId = -1;
		rightStickDown = false;
		position = Vector2.zero;
		fingerDownPosition = Vector2.zero;

		if (touchPad) {
			Color color = gui.color;
			color.a = 0.025f;
			gui.color = color;
		}


	}

	/// <summary>
	/// This runs the look script every frame before reading touches, so input set below is used on
	/// the next call.
	/// </summary>
	public virtual void Update () {

		look1.enabled = true;
		look1.CustomUpdate();



		int count = Input.touchCount;
	
		// Adjust the tap time window while counting down
		if (tapTimeWindow > 0)
			tapTimeWindow -= Time.deltaTime;
		else
			tapCount = 0;

		// With no touches at all, every stick claim is cleared and the position returns to zero.
		if (count == 0)
			ResetJoystick();
		else {
			for(int i = 0; i < count; i++) {
				Touch touch = Input.GetTouch(i);
				Vector2 guiTouchPos = touch.position - guiTouchOffset;
	
				if (touch.phase == TouchPhase.Began) {
					// Check to see if we the Touch is inside of our left analog bounds. We must check this because
					// unlike the legacy InputManager API, this New Input System api doesn't know about the GUITexture 
					// component and where it is on the screen. 
					if (!leftStickDown) {
						leftStickDown = IsThumbInsideBounds(touch.position, leftStickBounds);
						if (leftStickDown) {
							leftStickTouchId = touch.fingerId;
							continue; // Move onto the next touch.
						}
					}
				
					if (!rightStickDown) {
						// Any touch outside the left bounds becomes the look finger, but only
						// while no look finger is held.
						rightStickDown = !IsThumbInsideBounds(touch.position, leftStickBounds); // Because our touch is not in our bounds, it must be a touch on the right analog!
						if (rightStickDown) {
							fingerDownPos = touch.position;
							rightStickTouchId = touch.fingerId;
							continue;
						} else {continue;} // What if the touch isn't in left or right bounds. Will go with a skip for now.
					}
				}
			
				else if (touch.phase == TouchPhase.Moved) {
					// Each move of the look finger counts as a tap. Moves within the window add to
					// tapCount, and otherwise counting restarts at 1 and the window reopens.
					if (rightStickDown && rightStickTouchId == touch.fingerId) {
						if (touchPad) {
							Color color = gui.color;
							color.a = 0.15f;
							gui.color = color;
							fingerDownTime = Time.time;
						}
						rightStickTouchId = touch.fingerId;
						if (tapTimeWindow > 0)
							tapCount++;

						else {
							tapCount = 1;
							tapTimeWindow = tapTimeDelta;
						}
					}
				
					// Detect a tap and a hold

					// We only want to update the right joystick if it is the same finger as we originally 
					// touched down with.
					if (rightStickDown && rightStickTouchId == touch.fingerId) {
						// This keeps the larger of the platform's tap count and our own.
						if (touch.tapCount > tapCount)
							tapCount = touch.tapCount;

				


						rightStickDown = true;
						// The drag delta feeds look input only for a touch pad. InvertAim -1 gives
						// normal input and 1 gives inverted input. Any other value sends nothing.
						if (touchPad) 
									
							if(InvertAim == -1){look1.SetInput(touch.deltaPosition);}
							else if(InvertAim == 1){look1.SetInputInvert(touch.deltaPosition);}
								

									
					
						// We will release control if the user is now out of bounds.
						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
							ResetJoystick();
						}
					}
				
				
					// Now for the left analog, we don't really want to continuously update the position 
					// of the GUITexture around the analog - because the user is resting their finger. Instead
					// I've found that it feels better to only set our input to 0 and just reset the position
					// when the user lifts their finger.
				
				}
			
				else if (touch.phase == TouchPhase.Stationary) {
					if (rightStickDown && rightStickTouchId == touch.fingerId) {
						rightStickDown = true;
						rightStickTouchId = touch.fingerId;
					}
				
					// A resting look finger sends zero so the camera stops instead of keeping the
					// last delta.
					if (rightStickDown && rightStickTouchId == touch.fingerId) {look1.SetInput(Vector2.zero);}
				
				}
			
				else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended) {
					// Our finger was lifted so we need to release control of the touch.
				
					// Check to see if we need to release the left finger first
					if (leftStickDown && leftStickTouchId == touch.fingerId) {
						leftStickDown = false;
						leftStickTouchId = -1;
					}
				
					// Release our control of the joystick and restore the left joystick. Reset everything to avoid any crazy
					// regressions
					if (rightStickDown && rightStickTouchId == touch.fingerId) {
						rightStickDown = false;
						rightStickTouchId = -1;
						// Look input is zeroed on release so the camera does not keep turning
						// after the finger lifts.
						look1.SetInput(Vector2.zero);
					
						gui.pixelInset = defaultRect;
						if (touchPad) {
							Color color = gui.color;
							color.a = 0.005f;
							gui.color = color;
						}
					}
				
				}
			}
		}


	}

	public virtual void Main () {

	}
}
