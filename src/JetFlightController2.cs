/*
 * Flies a jet as a Unity component, reading four stick axes and the flap and gear switches from
 * either the on-screen drag controls or keyboard statics. Update poses the control surfaces, flaps
 * and landing gear each frame and handles pause and escape. FixedUpdate turns the same axes into
 * torques and lift scaled by airspeed and by the sensitivities read in Start, eases throttle
 * toward a target, and adds gravity, drag, glide and thrust. The collision callbacks set the
 * flying flag, which gates flap lift, gliding and nosewheel posing. modeNumber picks which stick
 * drives which axis, and only the values 1 and 2 apply surfaces and torques.
 */
using UnityEngine;

[System.Serializable]
public class JetFlightController2 : MonoBehaviour {
	//Control System
	public bool rollLeft;
	public bool rollRight;
	public bool pitchUp;
	public bool pitchDown;
	public bool yawLeft;
	public bool yawRight;
	public bool throttleUp;
	public bool throttleDown;
	//Control System
	
	//Flight System
	public float throttle;
	public float power;
	public float velAir;
	//Flight System
	
	//External References
	public GameObject mainCamera;
	public WheelCollider nosewheel;
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevator;
	public GameObject rudderL;
	public GameObject rudderR;
	public GameObject flapL;
	public GameObject flapR;
	public GameObject nosewheelGroup;
	public GameObject leftwheelGroup;
	public GameObject rightwheelGroup;
	public GameObject nosewheelDoor;
	public GameObject leftwheelDoor;
	public GameObject rightwheelDoor;
	public bool paused;
	public bool rightsideUp;
	public bool flying;
	public float pitch;
	public float pitchUpStick;
	public float pitchDownStick;
	public float rollRightStick;
	public float rollLeftStick;
	public float yawRightStick;
	public float yawLeftStick;
	public bool gearDown = true;
	public bool flapDown = true;
	//External References
	
	//Audio
	public AudioSource audio1;
	//Audio
	
	//Intern Variables
	public float glideforce;
	public float controlRightX;
	public float controlRightY;
	public float controlLeftX;
	public float controlLeftY;
	public float rollSens;
	public float pitchSens;
	public float yawSens;
	public float startTime;
	public float throttleLag;
	public float throttleDiff;
	//Intern Variables

	//GUI
	public int modeNumber;
	public bool keyControl;
	public GUITexture leftControl;
	public GUITexture rightControl;
	//GUI END

	public void  Start (){
		//Audio
		keyControl = false;
		audio1.volume = 0;
		//Audio

		//Intern Variables
		throttle = 0;
		throttleLag = 0;
		gearDown = false;
		flapDown = true;
		// Stored integers are divided by 50, so 50 gives 1.0 and 100 gives 2.0. A missing key
		// reads as 0, which leaves that axis with no control torque.
		rollSens = PlayerPrefs.GetInt("Roll") / 50.0f;
		pitchSens = PlayerPrefs.GetInt("Pitch") / 50.0f;
		yawSens = PlayerPrefs.GetInt("Yaw") / 50.0f;
		startTime = Time.time;
		// A stored 80 gives normal speed and 40 gives half speed; Update re-reads this on every
		// unpaused frame.
		Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f;
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
		//Intern Variables
	}

	public void  Update (){
		//GetInput START
		paused = ButtonPause.paused;
		// keyControl is cleared in Start. When it is true, keyboard values replace the drag sticks
		// and switches, and both on-screen control textures are hidden every frame.
		if (keyControl == false){
			controlRightX = DragControlRight.controlRightX;
			controlRightY = DragControlRight.controlRightY;
			controlLeftX = DragControlLeft.controlLeftX;
			controlLeftY = DragControlLeft.controlLeftY;
			flapDown = FlapSwitch.flapDown;
			gearDown = GearSwitch.gearDown;
		}
		else{	
			controlRightX = input_keys.keyRightX;
			controlRightY = input_keys.keyRightY;
			controlLeftX = input_keys.keyLeftX;
			controlLeftY = input_keys.keyLeftY;
			flapDown = input_keys.flapDown;
			gearDown = input_keys.gearDown;
			leftControl.guiTexture.active = false;
			rightControl.guiTexture.active = false;
		}
		//GetInput END
		
		//Control System
		if (paused == false){
			Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f;
			audio1.mute = false;
		}
		else{
			// A time scale of zero stops FixedUpdate, so physics freezes while Update keeps
			// reading input.
			Time.timeScale = 0;
			audio1.mute = true;
		}
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.LoadLevel (0);
		
		//Control Surfaces
		if (modeNumber == 1){
			// Stick values are written straight into quaternion components, not degrees, which is
			// why the factors are small; a stick value of 50 sets aileronR.x to -0.2 and
			// aileronL.x to 0.2.
			SetLocalRotationX(aileronR, -0.004f * controlLeftX);
			SetLocalRotationY(aileronR, 0.001f * controlLeftX);
			SetLocalRotationX(aileronL, 0.004f * controlLeftX);
			SetLocalRotationY(aileronL, 0.001f * controlLeftX);
			SetLocalRotationX(elevator, 0.001f * controlLeftY);
			SetLocalRotationY(rudderL, -0.005f * controlRightX);
			SetLocalRotationZ(rudderL, 0.0025f * controlRightX);
			SetLocalRotationY(rudderR, -0.005f * controlRightX);
			SetLocalRotationZ(rudderR, 0.0025f * controlRightX);
			// The nosewheel is posed only below height 2 and while not flying, and only while
			// gearDown is false, the state in which the gear-out block runs.
			if (transform.position.y < 2 && flying == false && gearDown == false){
				SetLocalRotationY(nosewheelGroup, 0.002f * controlRightX);
			}
		}
		// Mode 2 swaps the sticks: the right stick drives ailerons and elevator, and the left X
		// drives rudders with a smaller yaw factor of 0.0008.
		if (modeNumber == 2){
			SetLocalRotationX(aileronR, -0.004f * controlRightX);
			SetLocalRotationY(aileronR, 0.001f * controlRightX);
			SetLocalRotationX(aileronL, 0.004f * controlRightX);
			SetLocalRotationY(aileronL, 0.001f * controlRightX);
			SetLocalRotationX(elevator, 0.001f * controlRightY);
			SetLocalRotationY(rudderL, -0.0008f * controlLeftX);
			SetLocalRotationZ(rudderL, 0.0025f * controlLeftX);
			SetLocalRotationY(rudderR, -0.0008f * controlLeftX);
			SetLocalRotationZ(rudderR, 0.0025f * controlLeftX);
			if (transform.position.y < 2 && flying == false && gearDown == false){
				SetLocalRotationY(nosewheelGroup, 0.002f * controlLeftX);
			}
		}

		if (flapDown == true){
			SetLocalRotationX(flapL, 0.2f);
			SetLocalRotationY(flapL, 0.08f);
			SetLocalRotationX(flapR, 0.2f);
			SetLocalRotationY(flapR, -0.08f);
		}
		if (flapDown == false){
			SetLocalRotationX(flapL, 0);
			SetLocalRotationY(flapL, 0);
			SetLocalRotationX(flapR, 0);
			SetLocalRotationY(flapR, 0);
		}
		
		//GEAR OUT
		if (gearDown == false)
		if (nosewheelGroup.transform.localRotation.x > 0){
		AddLocalRotationX(nosewheelGroup, -0.01f);
		AddLocalPositionY(nosewheel, -0.02f);
		AddLocalRotationX(rightwheelGroup, 0.0072f);
		AddLocalRotationY(rightwheelGroup, 0.0041f);
		AddLocalRotationX(leftwheelGroup, 0.0072f);
		AddLocalRotationY(leftwheelGroup, -0.0041f);
		AddLocalPositionY(leftwheel, -0.01f);
		AddLocalPositionY(rightwheel, -0.01f);
		AddLocalRotationY(rightwheelDoor, -0.0145f);
		AddLocalRotationY(leftwheelDoor, 0.0145f);
		}
		
		//GEAR UP
		if (gearDown == true)
		if (nosewheelGroup.transform.localRotation.x < 0.65f){
		AddLocalRotationX(nosewheelGroup, 0.01f);
		AddLocalPositionY(nosewheel, 0.02f);
		AddLocalRotationX(rightwheelGroup, -0.0072f);
		AddLocalRotationY(rightwheelGroup, -0.0041f);
		AddLocalRotationX(leftwheelGroup, -0.0072f);
		AddLocalRotationY(leftwheelGroup, 0.0041f);
		AddLocalPositionY(leftwheel, 0.01f);
		AddLocalPositionY(rightwheel, 0.01f);
		AddLocalRotationY(rightwheelDoor, 0.0145f);
		AddLocalRotationY(leftwheelDoor, -0.0145f);
		}
		//GEAR END
			
	}

	/// <summary>
	/// Copies the local rotation, overwrites one component and writes it back without
	/// renormalising. The other components keep their values, so separate X, Y and Z calls combine.
	/// </summary>
	void SetLocalRotationX (GameObject target, float value){
		Quaternion rotation = target.transform.localRotation;
		rotation.x = value;
		target.transform.localRotation = rotation;
	}

	void SetLocalRotationY (GameObject target, float value){
		Quaternion rotation = target.transform.localRotation;
		rotation.y = value;
		target.transform.localRotation = rotation;
	}

	void SetLocalRotationZ (GameObject target, float value){
		Quaternion rotation = target.transform.localRotation;
		rotation.z = value;
		target.transform.localRotation = rotation;
	}

	/// <summary>
	/// Reads the current component and adds the delta; the gear animation relies on this for its
	/// per-frame stepping.
	/// </summary>
	void AddLocalRotationX (GameObject target, float delta){
		SetLocalRotationX(target, target.transform.localRotation.x + delta);
	}

	void AddLocalRotationY (GameObject target, float delta){
		SetLocalRotationY(target, target.transform.localRotation.y + delta);
	}

	/// <summary>
	/// Takes a Component, so it accepts the WheelColliders directly; it shifts only the local Y
	/// position.
	/// </summary>
	void AddLocalPositionY (Component target, float delta){
		Vector3 position = target.transform.localPosition;
		position.y = position.y + delta;
		target.transform.localPosition = position;
	}

	public void  FixedUpdate ()
	{

		
		//Physics Calc
		velAir = rigidbody.velocity.magnitude;
		
		//Flight Calc
		pitch = transform.eulerAngles.x;
		// Maps the 0 to 360 Euler x angle so that nose up is positive: 10 becomes -10 and 350
		// becomes 10.
		if (pitch <= 180)
			pitch = 0 - pitch;
		else
			pitch = 360 - pitch;
		
		//Maneuver System
		if (modeNumber == 1){
		rigidbody.AddRelativeTorque(Vector3.forward * velAir * 1.6f * rollSens * -controlLeftX);
		// Below height 5, pitch torque doubles and stick lift rises from 5 to 12 per unit speed.
		if (transform.position.y < 5){
		rigidbody.AddRelativeTorque(Vector3.left * velAir * 2 * pitchSens * -controlLeftY);
		rigidbody.AddRelativeForce(Vector3.up * velAir * 12 * pitchSens * -controlLeftY);
		}
		else{
		rigidbody.AddRelativeTorque(Vector3.left * velAir * 1 * pitchSens * -controlLeftY);
		rigidbody.AddRelativeForce(Vector3.up * velAir * 5 * pitchSens * -controlLeftY);
		}
		rigidbody.AddRelativeTorque(Vector3.up * velAir * 1 * yawSens * controlRightX);
		// Steering weakens with speed: the factor is 0.15 at speed 10 and 1.5 at speed 1. At speed
		// 0 the division is skipped.
		if (velAir > 0)	
		nosewheel.steerAngle = 1.5f/velAir * controlRightX;
		// A centred stick asks for a throttle of 100, and stick Y offsets this target.
		throttleLag = (100 + controlRightY);
		}
		if (modeNumber == 2){
		rigidbody.AddRelativeTorque(Vector3.forward * velAir * 1.6f * rollSens * -controlRightX);
		if (transform.position.y < 5){
		rigidbody.AddRelativeTorque(Vector3.left * velAir * 2 * pitchSens * -controlRightY);
		rigidbody.AddRelativeForce(Vector3.up * velAir * 12 * pitchSens * -controlRightY);
		}
		else{
		rigidbody.AddRelativeTorque(Vector3.left * velAir * 1 * pitchSens * -controlRightY);
		rigidbody.AddRelativeForce(Vector3.up * velAir * 5 * pitchSens * -controlRightY);
		}
		rigidbody.AddRelativeTorque(Vector3.up * velAir * 1 * yawSens * controlLeftX);
		if (velAir > 0)	
		nosewheel.steerAngle = 1.5f/velAir * controlLeftX;
		throttleLag = (100 + controlLeftY);
		}
		
		//Throttle Calc
		throttleDiff = throttleLag - throttle;
		throttle = throttle + throttleDiff / 80.0f;
		power = throttle * 0.25f;
		audio1.pitch = 2 + (throttleLag / 20);
		audio1.volume = 0.3f + (throttleLag / 200);
		//Throttle Calc END
		
		//Rightside UP or DOWN Check
		if (transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270) //Transform Euler Angles has no + or -, so 350 Euler = -10
			rightsideUp = true;
		else
			rightsideUp = false;
		
		//Fix roll on the ground
		if (rigidbody.velocity.y < -40)
		if (throttle < 10)
			if (Mathf.Abs(transform.eulerAngles.x - 270) < 110)
		if (rightsideUp == true)
				rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0));
			else
				rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0));
		
		// The flap lift of 400 per unit speed along local up applies only while flying, which any
		// collision clears.
		if (flapDown == true)
			if (flying == true && velAir > 0){
			// With flaps down in the air, an upward push behind the centre grows as speed falls,
			// e.g. 1000 at speed 100; at speed 0 it is skipped.
			rigidbody.AddForceAtPosition(new Vector3(0, (1/velAir) * 100000, 0), transform.TransformPoint(0, 0, -2));
			rigidbody.AddRelativeForce(new Vector3(0, velAir * 400, 0));
			}

		// glideforce persists between steps. A pitch of -30 adds 15 - 10 = 5 per step, while level
		// flight loses 10; the value is floored at 0.
		if (throttle < 10)
			if (flying == true){
			glideforce += (0 - pitch) * 0.5f; 
			glideforce += -10; 
			if (glideforce < 0)
				glideforce = 0;
			rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
			}

		// Drag grows with speed: at speed 100 it is 0.805.
		rigidbody.drag = 0.005f + (velAir * 0.008f);
		
		// The fixed world-down force balances this speed-based lift at speed 2000 in level flight.
		rigidbody.AddForce(Vector3.down * 200000);
		rigidbody.AddRelativeForce(new Vector3(0, velAir * 100, 0));
		
		// Thrust waits 2 seconds after Start and needs a throttle above 2. At a throttle of 100 it
		// adds 100 * 0.25 * 30000 = 750000.
		if (Time.time - startTime > 2)
		if (throttle > 2)
			rigidbody.AddForce(transform.forward * power * 30000);
	}


	/// <summary>
	/// Any contact clears flying; it starts false and becomes true only when a contact ends.
	/// </summary>
	public void OnCollisionEnter (){
		flying = false;
	}

	
	public void OnCollisionStay (){
		flying = false;
	}
	
	
	public void OnCollisionExit (){
		flying = true;
	}
}
