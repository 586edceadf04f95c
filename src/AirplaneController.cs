/*
 * Flies a Rigidbody airplane with hand-built forces. Update reads stick, flap and gear input from
 * either the drag controls or the key source, handles pause and the Escape exit, and poses the
 * control surfaces and landing gear. FixedUpdate turns the same stick values into torque, thrust,
 * lift, drag and gravity, smooths the throttle, and drives the propeller visuals and engine audio.
 * The two methods share the control fields, modeNumber, flapDown and flying, so the next physics
 * step applies Update's latest input, while the collision callbacks keep flying current.
 * modeNumber 1 puts roll and pitch on the left stick and 2 puts them on the right; any other value
 * moves no surface and applies no control torque.
 */
using UnityEngine;

[System.Serializable]
public class AirplaneController : MonoBehaviour

{

	public bool rollLeft;
	public bool rollRight;
	public bool pitchUp;
	public bool pitchDown;
	public bool yawLeft;
	public bool yawRight;
	public bool throttleUp;
	public bool throttleDown;
	
	/// <summary>
	/// FixedUpdate moves throttle toward the commanded throttleLag, and power is recomputed from
	/// throttle every step.
	/// </summary>
	public float throttle;
	public float power;
	public float velAir;

	public GameObject mainCamera;

	public WheelCollider tailwheel;
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;

	public GameObject tailwheelGroup;
	public GameObject leftwheelGroup;
	public GameObject rightwheelGroup;
	public GameObject tailwheelDoor;

	public GameObject prop;
	public GameObject propblur;

	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevators;
	public GameObject rudder;

	public GameObject flapL;
	public GameObject flapR;
	
	public bool paused;

	public bool rightsideUp;

	public float glideforce;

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

	public float wheelRot;

	public AudioSource audioIdle1;
	public AudioSource audioIdle2;
	public AudioSource audio1;
	public AudioSource audio2;
	/// <summary>
	/// It starts at 1, so the first engine loop begins 1.5 s after start instead of 2.5 s.
	/// </summary>
	public float audioTime = 1;

	public float controlRightX;
	public float controlRightY;
	public float controlLeftX;
	public float controlLeftY;

	public float rollSens;
	public float pitchSens;
	public float yawSens;

	public float startTime;

	public GUIText guiLeft;

	public float throttleLag;
	public float throttleDiff;

	public int modeNumber;

	public bool keyControl;

	public GUITexture leftControl;
	public GUITexture rightControl;

public void Start () {
keyControl = false;
audio1.volume = 0;
audioIdle1.volume = 0;

// Saved values are divided by 50, so 50 gives sensitivity 1.0 and 100 gives 2.0; a missing key
// reads as 0, which removes that axis's control torque.
rollSens = PlayerPrefs.GetInt("Roll")/50f;
pitchSens = PlayerPrefs.GetInt("Pitch")/50f;
yawSens = PlayerPrefs.GetInt("Yaw")/50f;
	
Vector3 angles = transform.eulerAngles;
// A positive x angle pitches the nose down, so 343 (that is, -17) starts the plane with the nose
// 17 degrees up.
angles.x = 343;
transform.eulerAngles = angles;

throttle = 0;
throttleLag = 0;

gearDown = false;
flapDown = true;

startTime = Time.time;
// A saved 80 runs physics at real time and 40 at half speed.
Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed")/80f;

modeNumber = PlayerPrefs.GetInt("ModeNumber");

}


public void Update () {

// Pausing sets the time scale to 0 and mutes all four sources; while unpaused, the saved scale is
// reapplied every frame.
paused = ButtonPause.paused;

if (!paused) {
Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed")/80f;

	audio1.mute = false;
	audio2.mute = false;

	audioIdle1.mute = false;
	audioIdle2.mute = false;

}

else {
Time.timeScale = 0;

	audio1.mute = true;
	audio2.mute = true;

	audioIdle1.mute = true;
	audioIdle2.mute = true;

}
	if(!paused){
		// Input is read only while unpaused, so the last stick values hold during a pause; Start
		// clears keyControl, which selects the drag controls.
		if (!keyControl) {

		controlRightX = DragControlRight.controlRightX;
		controlRightY = DragControlRight.controlRightY;
		controlLeftX = DragControlLeft.controlLeftX;
		controlLeftY = DragControlLeft.controlLeftY;

		flapDown = FlapSwitch.flapDown;
		gearDown = GearSwitch.gearDown;
		}
		else {

			leftControl.active = false;
			rightControl.active = false;

			controlRightX = input_keys.keyRightX;
			controlRightY = input_keys.keyRightY;
			controlLeftX = input_keys.keyLeftX;
			controlLeftY = input_keys.keyLeftY;

			flapDown = input_keys.flapDown;
			gearDown = input_keys.gearDown;

			leftControl.guiTexture.active = false;
			rightControl.guiTexture.active = false;
		}
	}

	if (Input.GetKeyDown (KeyCode.Escape)) {

	Application.LoadLevel (0);
	
}

if (modeNumber == 1) {

	// The ailerons deflect in opposite directions at 0.2 degrees per stick unit; the rudder and
	// tailwheel group share a raw quaternion y of 0.0025 per unit.
	SetLocalEulerX(aileronR.transform, 0.2f * controlLeftX);
	SetLocalEulerX(aileronL.transform, 0.2f * -controlLeftX);
	
	SetLocalEulerX(elevators.transform, 0.2f * -controlLeftY);

	SetLocalRotationY(rudder.transform, 0.0025f * -controlRightX);
	SetLocalRotationY(tailwheelGroup.transform, 0.0025f * -controlRightX);
}
if (modeNumber == 2) {

	SetLocalEulerX(aileronR.transform, 0.2f * controlRightX);
	SetLocalEulerX(aileronL.transform, 0.2f * -controlRightX);
	SetLocalEulerX(elevators.transform, 0.2f * -controlRightY);

	SetLocalRotationY(rudder.transform, 0.0025f * -controlLeftX);
	SetLocalRotationY(tailwheelGroup.transform, 0.0025f * -controlLeftX);
}

// Flaps snap to -20 degrees or to 0, with no animation.
if (flapDown && !paused) {

	SetLocalEulerX(flapL.transform, -20);
	SetLocalEulerX(flapR.transform, -20);
	
	
}

if (!flapDown && !paused) {

	SetLocalEulerX(flapL.transform, 0);
	SetLocalEulerX(flapR.transform, 0);
	
	
}
	// Each rendered frame raises the tailwheel group's quaternion x by 0.01 until it reaches 0.69,
	// about 69 frames, so the speed follows the frame rate; the wheel groups' z values and the
	// wheel offsets move in lockstep with it.
	if (gearDown && !paused) {
		
		if (tailwheelGroup.transform.localRotation.x < 0.69f) {
		
			SetLocalRotationX(tailwheelGroup.transform, tailwheelGroup.transform.localRotation.x + 0.01f);
			SetLocalRotationZ(leftwheelGroup.transform, leftwheelGroup.transform.localRotation.z + 0.01f);
			SetLocalRotationZ(rightwheelGroup.transform, rightwheelGroup.transform.localRotation.z - 0.01f);

			tailwheel.transform.Translate(Vector3.up * 0.0100f);
			leftwheel.transform.Translate(Vector3.up * 0.0144f);
			rightwheel.transform.Translate(Vector3.up * 0.0144f);
		}
	}
		// Retraction reverses every step until x falls to 0, which keeps all three groups aligned.
		if (!gearDown && !paused) {
		
			if (tailwheelGroup.transform.localRotation.x > 0) {

			SetLocalRotationX(tailwheelGroup.transform, tailwheelGroup.transform.localRotation.x - 0.01f);
			SetLocalRotationZ(leftwheelGroup.transform, leftwheelGroup.transform.localRotation.z - 0.01f);
			SetLocalRotationZ(rightwheelGroup.transform, rightwheelGroup.transform.localRotation.z + 0.01f);

			tailwheel.transform.Translate(Vector3.up * -0.0100f);
			leftwheel.transform.Translate(Vector3.up * -0.0144f);
			rightwheel.transform.Translate(Vector3.up * -0.0144f);
			}
	}
}
public void FixedUpdate () {

	// Calculate speed of airplane relative to air
	velAir = rigidbody.velocity.magnitude;
	// The x angle is mapped to signed pitch with nose up positive: 10 becomes -10 and 350 becomes
	// 10.
	pitch = transform.eulerAngles.x;

	if(pitch <= 180) pitch = 0 - pitch;
	else pitch = 360 - pitch;


if (modeNumber == 1) {

	// Torques scale with airspeed, so the stick does nothing at rest; pitch input also adds a
	// direct force along local up.
	rigidbody.AddRelativeTorque(Vector3.forward * velAir * 2.2f * rollSens * -controlLeftX);
	rigidbody.AddRelativeTorque(Vector3.left * velAir * 1.0f * pitchSens * -controlLeftY);
	rigidbody.AddRelativeForce(Vector3.up * velAir * 1.0f * pitchSens * -controlLeftY);

	rigidbody.AddRelativeTorque(Vector3.up * velAir * 2.0f * yawSens * controlRightX);
	

	// Steering shrinks with speed: velAir 10 and stick 20 give -3 degrees. The velAir check
	// prevents dividing by zero.
	if (velAir > 0) tailwheel.steerAngle = 1.5f / velAir * -controlRightX;

	// A centred stick commands 100.
	throttleLag = 100 + controlRightY;
}

if (modeNumber == 2) {

	rigidbody.AddRelativeTorque(Vector3.forward * velAir * 2.2f * rollSens * -controlRightX);
	rigidbody.AddRelativeTorque(Vector3.left * velAir * 1.0f * pitchSens * -controlRightY);
	rigidbody.AddRelativeForce(Vector3.up * velAir * 1.0f * pitchSens * -controlRightY);

	rigidbody.AddRelativeTorque(Vector3.up * velAir * 2.0f * yawSens * controlLeftX);
	

	if (velAir > 0) tailwheel.steerAngle = 1.5f / velAir * -controlLeftX;

	throttleLag = 100 + controlLeftY;
}



	throttleDiff = throttleLag - throttle;
	
	// Throttle closes 1/80 of the gap each step: from 0 toward 100 it first rises to 1.25.
	throttle = throttle + (throttleDiff/80);

	power = throttle * 0.22f;

	// The propeller turns by 40 + throttle * 3333 degrees per step, so it spins even at zero
	// throttle.
	SetLocalEulerZ(prop.transform, prop.transform.localEulerAngles.z - (40 + (throttle * 3333)));

	//Propeller Blur
	prop.renderer.material.color = new Color(0, 0, 0, (40 - throttle) * 0.1f);

	// The solid prop fades as the blur appears: at throttle 40 the prop alpha is 0 and is raised
	// to the 0.035 floor, and the blur reaches its 0.35 cap at throttle 59.5.
	SetColorAlpha(propblur.renderer, throttle/170);

	if (propblur.renderer.material.color.a > 0.35f) SetColorAlpha(propblur.renderer, 0.35f);
	if (prop.renderer.material.color.a < 0.035f) SetColorAlpha(prop.renderer, 0.035f);

//Audio

	audioTime += Time.deltaTime;

	// Each loop plays on whichever source is free, so consecutive clips overlap.
	if (audioTime >= 2.5f) {

		if(audio1.isPlaying == true) audio2.Play();
		else audio1.Play();

		if(audioIdle1.isPlaying == true) audioIdle2.Play();
		else audioIdle1.Play();
		
	
		audioTime = 0;
	}
	
	// At throttleLag 100: engine pitch 1.43 and volume 0.6, idle pitch 2.25 and volume 0.13; the
	// idle sound fades as throttle rises.
	audio1.pitch = 0.6f + throttleLag/120;
	audio1.volume = 0.1f + throttleLag/200;

	audioIdle1.pitch = 1 + throttleLag/80;
	audioIdle1.volume = 0.8f - throttleLag/120;

	audio2.pitch = audio1.pitch;
	audio2.volume = audio1.volume;

	audioIdle2.pitch = audioIdle1.pitch ;
	audioIdle2.volume = audioIdle1.volume ;


	// Roll within 90 degrees either side of level counts as upright.
	if ((transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270)) {

		rightsideUp = true;
	}

	else {

		rightsideUp = false;
	
	}

	// When falling faster than 40 with low throttle and the x angle within 110 degrees of 270, a
	// 30000 torque is applied whose sign follows rightsideUp.
	if (rigidbody.velocity.y < -40 && throttle < 10) {

	if (Mathf.Abs (transform.eulerAngles.x - 270) < 110) {

		if (rightsideUp) rigidbody.AddRelativeTorque(new Vector3(30000,0,0));
		else 	rigidbody.AddRelativeTorque(new Vector3(-30000,0,0));

	}
	
}
	

	// During the takeoff roll above 20 speed and 50 throttle, the tailwheel's local y is nudged.
	// Pulling the pitch stick below -1 resets it to 0.
	if (!flying && velAir > 20 && throttle > 50) {

		// For example, y = 0 gives 0 + (0 - 1.5) * 0.005 = -0.0075, so y drifts down toward -1.5.
		if (tailwheel.transform.localPosition.y > -1.5f) {

		SetLocalPositionY(tailwheel.transform, tailwheel.transform.localPosition.y + (tailwheel.transform.localPosition.y - 1.5f) * 0.005f);

		}

		if ((modeNumber == 2 && controlRightY < -1) || (modeNumber == 1 && controlLeftY < -1)) {

		SetLocalPositionY(tailwheel.transform, 0);
		}

	}

	else if (tailwheel.transform.localPosition.y < -0.3f) {
		
		// Otherwise a lowered tailwheel climbs 0.01 per step back to -0.3.
		SetLocalPositionY(tailwheel.transform, tailwheel.transform.localPosition.y + 0.01f);
	}
	//Vjetar dolje za flaps(decreases stall speed)
	if (flapDown) {
	
		if (flying && velAir > 0) {

		// The force applied 2 units behind the centre shrinks with speed (velAir 50 gives 2000),
		// while the relative lift grows with speed.
		rigidbody.AddForceAtPosition(new Vector3(0,1/velAir * 100000,0), transform.TransformPoint(new Vector3(0,0,-2)));
		rigidbody.AddRelativeForce(new Vector3(0,velAir * 700,0));
		}
	
	}
	
	//Gliding ratio
	if (throttle < 10 && flying) {
	
		// Each step adds half the nose-down pitch minus 10, floored at 0: pitch -30 adds 5. The
		// value persists between glides.
		glideforce += (0 - pitch) * 0.5f;
		glideforce = glideforce - 10;
			
		
		if (glideforce < 0) glideforce = 0;
		rigidbody.AddRelativeForce (Vector3.forward * Mathf.Abs (rigidbody.velocity.magnitude) * glideforce);
			
	}

	//Air friction
	rigidbody.drag = 0.01f + velAir * 0.014f;
	
	//Gravity
	rigidbody.AddForce(Vector3.down * 200000);
	// Gravity is a constant world-down force, while speed-based lift acts along local up and alone
	// matches gravity at velAir 1000. Drag grows with speed too: velAir 50 gives 0.71.
	rigidbody.AddRelativeForce(new Vector3(0,velAir * 200,0));

	// Thrust starts only 2 s after Start and above throttle 2; at throttle 100 it is 22 * 20000.
	if (Time.time - startTime > 2 && throttle > 2)
	rigidbody.AddRelativeForce(Vector3.forward * power * 20000);

}

	/// <summary>
	/// Any contact marks the plane as grounded, and only leaving contact sets flying again.
	/// </summary>
	public void OnCollisionEnter() {

	flying = false;
	}

	public void OnCollisionStay(){

	flying = false;
	}

	public void OnCollisionExit(){

		flying = true;
	}

	/// <summary>
	/// The component is edited on a copy and written back, because the property returns a Vector3
	/// value, not a reference.
	/// </summary>
	private static void SetLocalEulerX(Transform target, float value) {
		Vector3 angles = target.localEulerAngles;
		angles.x = value;
		target.localEulerAngles = angles;
	}

	private static void SetLocalEulerZ(Transform target, float value) {
		Vector3 angles = target.localEulerAngles;
		angles.z = value;
		target.localEulerAngles = angles;
	}

	/// <summary>
	/// These set a raw quaternion component, not an angle in degrees.
	/// </summary>
	private static void SetLocalRotationX(Transform target, float value) {
		Quaternion rotation = target.localRotation;
		rotation.x = value;
		target.localRotation = rotation;
	}

	private static void SetLocalRotationY(Transform target, float value) {
		Quaternion rotation = target.localRotation;
		rotation.y = value;
		target.localRotation = rotation;
	}

	private static void SetLocalRotationZ(Transform target, float value) {
		Quaternion rotation = target.localRotation;
		rotation.z = value;
		target.localRotation = rotation;
	}

	private static void SetLocalPositionY(Transform target, float value) {
		Vector3 position = target.localPosition;
		position.y = value;
		target.localPosition = position;
	}

	private static void SetColorAlpha(Renderer target, float value) {
		Color color = target.material.color;
		color.a = value;
		target.material.color = color;
	}
}
