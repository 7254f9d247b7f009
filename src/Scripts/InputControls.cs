using UnityEngine;

public class InputControls : MonoBehaviour {

	//Declaring some variables

	public static float forwardInput, reverseInput, brakeInput, gearInput = 1f, soundVariation;

	public Transform accelerator;
	public Transform brake;
	public Transform gear;

	private Transform leftBrake;
	private Transform rightBrake;

	public Texture fowardGear;
	public Texture rearGear;
	
	public Texture accelPress;
	public Texture accelUp;

	public Texture brakePress;
	public Texture brakeUp;

	private Rect accelRect;
	private Rect brakeRect;
	private Rect gearRect;

	private int accelTouchId;
	private int brakeTouchId;
	private bool isMobile;

	void Start() {

		//we want to know whether the user is running the game as an mobile app or PC base on the platform that he's using
		if(Application.platform == RuntimePlatform.Android) {
			isMobile = true;
		} else {
			isMobile = false;
		}

		//Assigning default values to the variables
		brakeInput = 0;
		gearInput = 1;
		soundVariation = 0;

		// Here we calculate the position of our input controls
		// Sorry for the math, i did a research about this, and came with this formula.

		accelRect = new Rect(Camera.main.WorldToScreenPoint(accelerator.transform.position).x - Screen.width / 18f, Screen.height - (Camera.main.WorldToScreenPoint(accelerator.transform.position).y  + Screen.height/ 6.8f), Screen.width / 9f, Screen.height / 3.1f);
		// GUI rects count y from the top and WorldToScreenPoint from the bottom, hence the
		// Screen.height flip. On a 1600-wide screen this rect is about 188 px wide and starts 100
		// px left of the pedal.
		brakeRect = new Rect(Camera.main.WorldToScreenPoint(brake.transform.position).x - Screen.width / 16f, Screen.height - (Camera.main.WorldToScreenPoint(brake.transform.position).y + Screen.height/10f), Screen.width / 8.5f, Screen.height / 4.5f);
		gearRect = new Rect(Camera.main.WorldToScreenPoint(gear.transform.position).x - Screen.width / 23.4f, Screen.height - (Camera.main.WorldToScreenPoint(gear.transform.position).y + Screen.height/9.6f), Screen.width / 12f, Screen.height / 4.7f);

		//As we're just going to accept 2 touch at a time, we dont need a list of touches Ids, we just need two values to store touches
		accelTouchId = 0; 
		// Index 0 means the first touch until a press is recorded.
		brakeTouchId = 0;

		//Here we find referency to our front brakes lights, right and left
		leftBrake = GameObject.FindGameObjectWithTag("LeftLight").transform;
		// Both tags must exist at Start, or reading transform on the missing result throws.
		rightBrake = GameObject.FindGameObjectWithTag("RightLight").transform;

	}

	void Update() {

		// if we're running this as a mobile game, we need use some mobile inputs
		if(isMobile) {
			ForMobileInput();
		} else { // if running on pc, we take input from automatic functions from unitys
			ForComputerInput();
		}

	}

	void ForComputerInput() {

		//First to accelerator, we get the mouse position and check if it is inside our designed rect
		if(accelRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {

			//if it is inside, we set our values acording to our unitys base inputs, which are vertical axys, we just clamp this values from -1 to 1
			forwardInput = Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1);
			reverseInput = Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1);

			// Inside the rect the sound value sits just above the axis and outside just below. An
			// axis of 0.5 gives 0.501 here and 0.499 outside, and a negative axis gives 0.
			soundVariation = Mathf.Clamp(reverseInput + 0.001f, 0.0f, 1f);
		
			//then we draw the accelerator in pressed state
			accelerator.renderer.material.mainTexture = accelPress;

			//means that our mouse isnt inside the rect, so we still read the axis but lower the sound variation
		} else {
			forwardInput = Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1);
			reverseInput = Mathf.Clamp(Input.GetAxis("Vertical"), -1, 1);

			soundVariation = Mathf.Clamp(reverseInput - 0.001f, 0.0f, 1f);

			//and keep showing the release state of the button
			accelerator.renderer.material.mainTexture = accelUp;

		}
		
		//same thing for brake, but we just set the value to 1 or 0, donno, i think it's a better way to controll break
		if(brakeRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {
			brakeInput = 1;

			//enabling break lights
			leftBrake.light.enabled = true;
			rightBrake.light.enabled = true;

			//drawing our texture
			brake.renderer.material.mainTexture = brakePress;

		} else {
			brakeInput = 0;

			leftBrake.light.enabled = false;
			rightBrake.light.enabled = false;

			brake.renderer.material.mainTexture = brakeUp;
		}

		//Well, this is a bit harder, here i manage to see if we rechead an pressed state on the mouse const
		if(gearRect.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)) && Input.GetMouseButtonDown(0)) {
			// Flips between 1 and -1. GetMouseButtonDown is true only on the press frame, so
			// holding the button toggles once.
			if(gearInput > 0) {
				//we atribute our gear input value to go backwards
				gearInput = -1;
				//changing our texture
				gear.renderer.material.mainTexture = rearGear;
			} else {
				gearInput = 1;
				gear.renderer.material.mainTexture = fowardGear;
			}
		}

	}

	// same things used before, but with touches
	void ForMobileInput() {
		if(Input.touchCount > 0) {
			// A touch inside both the accel and brake rects counts only as accelerating, because
			// of the else-if.
			for(int i=0; i<Input.touchCount; i++) {
				if(accelRect.Contains(new Vector2(Input.GetTouch(i).position.x, Screen.height - Input.GetTouch(i).position.y))) {
					// Ramps by 0.3 per frame per touch: 0.3, 0.6, 0.9, then 1 on the fourth frame.
					// It never goes negative here.
					forwardInput = Mathf.Clamp(forwardInput + 0.3f, 0, 1);
					reverseInput = Mathf.Clamp(reverseInput + 0.3f, 0, 1);

					soundVariation = Mathf.Clamp(reverseInput + 0.001f, 0.0f, 1f);
	
					accelerator.renderer.material.mainTexture = accelPress;
					// Stores the touch's index in this frame's list, not its fingerId.
					accelTouchId = i;
				} else if(brakeRect.Contains(new Vector2(Input.GetTouch(i).position.x, Screen.height - Input.GetTouch(i).position.y))) {
					brakeInput = 1;
					brake.renderer.material.mainTexture = brakePress;
					brakeTouchId = i;

					leftBrake.light.enabled = true;
					rightBrake.light.enabled = true;
				}

				if(gearRect.Contains(new Vector2(Input.GetTouch(i).position.x, Screen.height - Input.GetTouch(i).position.y))) {
					// Began limits the toggle to the first frame of a touch.
					if(Input.GetTouch(i).phase == TouchPhase.Began) {
						if(gearInput > 0) {
							gearInput = -1;
							gear.renderer.material.mainTexture = rearGear;
						} else {
							gearInput = 1;
							gear.renderer.material.mainTexture = fowardGear;
						}
					}
				}
			}

			// The index check must come first, so short-circuiting keeps GetTouch from getting an
			// index past touchCount.
			if(accelTouchId >= Input.touchCount || !accelRect.Contains(new Vector2(Input.GetTouch(accelTouchId).position.x, Screen.height - Input.GetTouch(accelTouchId).position.y)) || Input.GetTouch(accelTouchId).phase == TouchPhase.Canceled || Input.GetTouch(accelTouchId).phase == TouchPhase.Ended) {
				forwardInput = 0;
				reverseInput = 0;

				soundVariation = Mathf.Clamp(reverseInput - 0.001f, 0.0f, 1f);

				accelerator.renderer.material.mainTexture = accelUp;
				leftBrake.light.enabled = true;
			}

			if(brakeTouchId >= Input.touchCount || !brakeRect.Contains(new Vector2(Input.GetTouch(brakeTouchId).position.x, Screen.height - Input.GetTouch(brakeTouchId).position.y)) || Input.GetTouch(brakeTouchId).phase == TouchPhase.Canceled || Input.GetTouch(brakeTouchId).phase == TouchPhase.Ended) {
				brakeInput = 0;
				brake.renderer.material.mainTexture = brakeUp;

				leftBrake.light.enabled = false;
				rightBrake.light.enabled = false;
			}

		} else {
			// With no touches, everything resets, including both brake lights.
			forwardInput = 0;
			reverseInput = 0;

			soundVariation = Mathf.Clamp(reverseInput - 0.001f, 0.0f, 1f);

			accelerator.renderer.material.mainTexture = accelUp;

			brakeInput = 0;
			brake.renderer.material.mainTexture = brakeUp;	

			leftBrake.light.enabled = false;
			rightBrake.light.enabled = false;
		}

	}	

}
