/*
 * Flies a jet model in Unity from two sticks and two switches. Each frame, Update reads the stick
 * values either from the on-screen drag controls or from input_keys, depending on keyControl. It
 * then handles pause through the time scale and sets the angles of the control surfaces, flaps and
 * landing gear. FixedUpdate turns the same stick values into torques and forces on the rigidbody,
 * eases the throttle toward its target, drives the engine audio, and adds lift, glide, drag and
 * gravity. The collision callbacks set flying, which gates flap lift, glide thrust and the
 * nosewheel's visual turn. Start must run first, because it loads the sensitivities and mode from
 * PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class JetFlightController : MonoBehaviour
{
	// These are input controls:
	public bool rollLeft;
	public bool rollRight;
	public bool pitchUp;
	public bool pitchDown;
	public bool yawLeft;
	public bool yawRight;
	public bool throttleUp;
	public bool throttleDown;
	/// <summary>
	/// Actual throttle: FixedUpdate eases it toward throttleLag, and power is a quarter of it.
	/// </summary>
	public float throttle;
	public float power;
	/// <summary>
	/// Rigidbody speed, refreshed every physics step; most control torques scale with it, so there
	/// is no control authority at rest.
	/// </summary>
	public float velAir;
	public GameObject mainCamera;

	// Groups, and general components in the game space:
	public WheelCollider nosewheel;
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevatorL;
	public GameObject elevatorR;
	public GameObject rudder;
	public GameObject flapL;
	public GameObject flapR;
	public GameObject nosewheelGroup;
	public GameObject leftwheelGroup;
	public GameObject rightwheelGroup;
	public GameObject leftwheelDoor;
	public GameObject rightwheelDoor;
	public bool paused;
	public bool rightsideUp;
	/// <summary>
	/// Set false while any collision is entered or kept, and true once a contact ends.
	/// </summary>
	public bool flying;
	/// <summary>
	/// Pitch in degrees with nose up positive, derived from transform.eulerAngles.x in FixedUpdate.
	/// </summary>
	public float pitch;
	public float pitchUpStick;
	public float pitchDownStick;
	public float rollRightStick;
	public float rollLeftStick;
	public float yawRightStick;
	public float yawLeftStick;
	public bool gearDown = true;
	public bool flapDown = true;
	public AudioSource audio1;
	/// <summary>
	/// Only the glide branch changes this value, so it carries over from one physics step to the
	/// next.
	/// </summary>
	public float glideforce;

	// Two controllers
	public float controlRightX;
	public float controlRightY;
	public float controlLeftX;
	public float controlLeftY;

	// Game preferences:
	public float rollSens;
	public float pitchSens;
	public float yawSens;
	public float startTime;
	/// <summary>
	/// Target throttle: 100 plus the throttle stick's Y value.
	/// </summary>
	public float throttleLag;
	public float throttleDiff;
	/// <summary>
	/// Mode 1 puts roll and pitch on the left stick and yaw and throttle on the right; mode 2 swaps
	/// the sticks. Any other value applies no stick-driven surfaces or forces.
	/// </summary>
	public int modeNumber;
	public bool keyControl;
	public GUITexture leftControl;
	public GUITexture rightControl;

	public void Start() {
		keyControl = false;
		audio1.volume = 0;
		throttle = 0;
		throttleLag = 0;
		gearDown = false;
		flapDown = true;
		// Sensitivities are stored as ints, so 50 maps to 1.0. A missing key reads as 0, which
		// removes that axis's torque.
		rollSens = PlayerPrefs.GetInt("Roll") / 50.0f;
		pitchSens = PlayerPrefs.GetInt("Pitch") / 50.0f;
		yawSens = PlayerPrefs.GetInt("Yaw") / 50.0f;
		startTime = Time.time;
		// A stored 80 gives normal speed and 40 gives half; a missing key gives 0, which stops
		// time.
		Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f;
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
	}

	public void Update() {
		paused = ButtonPause.paused;

		// Start clears keyControl, so the drag controls are read unless keyControl is set true
		// afterwards.
		if (keyControl == false) {
			controlRightX = DragControlRight.controlRightX;
			controlRightY = DragControlRight.controlRightY;
			controlLeftX = DragControlLeft.controlLeftX;
			controlLeftY = DragControlLeft.controlLeftY;
			flapDown = FlapSwitch.flapDown;
			gearDown = GearSwitch.gearDown;
		}
		else {
			controlRightX = input_keys.keyRightX;
			controlRightY = input_keys.keyRightY;
			controlLeftX = input_keys.keyLeftX;
			controlLeftY = input_keys.keyLeftY;
			flapDown = input_keys.flapDown;
			gearDown = input_keys.gearDown;
			// The touch control textures are hidden on every frame spent in key mode.
			leftControl.guiTexture.active = false;
			rightControl.guiTexture.active = false;
		}

		// The time scale is reapplied every frame, so unpausing restores the preferred speed.
		if (paused == false) {
			Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f;
			audio1.mute = false;
		}
		else {
			Time.timeScale = 0.0f;
			audio1.mute = true;
		}

		// Escape loads scene index 0.
		if(Input.GetKeyDown(KeyCode.Escape))
				Application.LoadLevel(0);

		if (modeNumber == 1) {
			// Aileron left/right
			float left_aileron_tilt = 0.3f * controlLeftX;
			Vector3 left_aileron = aileronR.transform.localEulerAngles;
			left_aileron.x = left_aileron_tilt;
			aileronR.transform.localEulerAngles = left_aileron;

			float right_aileron_tilt = -0.3f * controlLeftX;
			Vector3 right_aileron = aileronL.transform.localEulerAngles;
			right_aileron.x = right_aileron_tilt;
			aileronL.transform.localEulerAngles = right_aileron;

			// Elevator tilt:
			// -Y for elevator
			float elevator_tilt = -0.3f * controlLeftY;
			Vector3 left_elevator = elevatorL.transform.localEulerAngles;
			left_elevator.x = elevator_tilt;
			elevatorL.transform.localEulerAngles = left_elevator;

			float right_elevator_tilt = -0.3f * controlLeftY;
			Vector3 right_elevator = elevatorR.transform.localEulerAngles;
			right_elevator.x = right_elevator_tilt;
			elevatorR.transform.localEulerAngles = right_elevator;

			// Rudder:
			// +Y for rudder
			float rudder_tilt = -0.001f * controlRightX;
			Quaternion the_rudder = rudder.transform.localRotation;
			the_rudder.y = rudder_tilt;
			rudder.transform.localRotation = the_rudder;

			// Noswewheel control tilt:
			if (transform.position.y < 2 && flying == false) {
				// +Y is left.
				float nosewheel_tilt = 0.002f * controlRightX;
				Quaternion nosewheel_turn = nosewheelGroup.transform.localRotation;
				nosewheel_turn.y = nosewheel_tilt;
				nosewheelGroup.transform.localRotation = nosewheel_turn;
			}
		}

		if (modeNumber == 2) {
			// Aileron left/right
			float left_aileron_tilt = 0.3f * controlRightX;
			Vector3 left_aileron = aileronR.transform.localEulerAngles;
			left_aileron.x = left_aileron_tilt;
			aileronR.transform.localEulerAngles = left_aileron;

			float right_aileron_tilt = -0.3f * controlRightX;
			Vector3 right_aileron = aileronL.transform.localEulerAngles;
			right_aileron.x = right_aileron_tilt;
			aileronL.transform.localEulerAngles = right_aileron;

			// Elevator tilt:
			// -Y for elevator
			float elevator_tilt = -0.3f * controlRightY;
			Vector3 left_elevator = elevatorL.transform.localEulerAngles;
			left_elevator.x = elevator_tilt;
			elevatorL.transform.localEulerAngles = left_elevator;

			float right_elevator_tilt = -0.3f * controlRightY;
			Vector3 right_elevator = elevatorR.transform.localEulerAngles;
			right_elevator.x = right_elevator_tilt;
			elevatorR.transform.localEulerAngles = right_elevator;

			// Rudder:
			// +Y for rudder
			float rudder_tilt = -0.001f * controlLeftX;
			Quaternion the_rudder = rudder.transform.localRotation;
			the_rudder.y = rudder_tilt;
			rudder.transform.localRotation = the_rudder;

			// Noswewheel control tilt:
			if (transform.position.y < 2 && flying == false) {
				// +Y is left.
				float nosewheel_tilt = 0.002f * controlLeftX;
				Quaternion nosewheel_turn = nosewheelGroup.transform.localRotation;
				nosewheel_turn.y = nosewheel_tilt;
				nosewheelGroup.transform.localRotation = nosewheel_turn;
			}
		}

		// High Lift Device: Flaps
		if (flapDown == true) {
			int left_flap_tilt = -20;
			Vector3 left_flap = flapL.transform.localEulerAngles;
			left_flap.x = left_flap_tilt;
			flapL.transform.localEulerAngles = left_flap;

			int right_flap_tilt = -20;
			Vector3 right_flap = flapR.transform.localEulerAngles;
			right_flap.x = right_flap_tilt;
			flapR.transform.localEulerAngles = right_flap;
		}

		if (flapDown == false) {
			int left_flap_tilt = 0;
			Vector3 left_flap = flapL.transform.localEulerAngles;
			left_flap.x = left_flap_tilt;
			flapL.transform.localEulerAngles = left_flap;

			int right_flap_tilt = 0;
			Vector3 right_flap = flapR.transform.localEulerAngles;
			right_flap.x = right_flap_tilt;
			flapR.transform.localEulerAngles = right_flap;
		}

		// Tire/Gear/Wheel control:
		// X < 0 is gear out.
		// X > 0.65 is gear in.
		if (gearDown == false) {
			if (nosewheelGroup.transform.localRotation.x > 0) {
				float rot = nosewheelGroup.transform.localRotation.x - 0.010f;
				Quaternion nosewheel_rot = nosewheelGroup.transform.localRotation;
				nosewheel_rot.x = rot;
				nosewheelGroup.transform.localRotation = nosewheel_rot;

				float npos = nosewheel.transform.localPosition.y - 0.02f;
				Vector3 nwh_position = nosewheel.transform.localPosition;
				nwh_position.y = npos;
				nosewheel.transform.localPosition = nwh_position;

				float rrot = rightwheelGroup.transform.localEulerAngles.z + 1.135f;
				Vector3 rw_rot = rightwheelGroup.transform.localEulerAngles;
				rw_rot.z = rrot;
				rightwheelGroup.transform.localEulerAngles = rw_rot;

				float lrot = leftwheelGroup.transform.localEulerAngles.z - 1.135f;
				Vector3 lw_rot = leftwheelGroup.transform.localEulerAngles;
				lw_rot.z = lrot;
				leftwheelGroup.transform.localEulerAngles = lw_rot;

				float lpos = leftwheel.transform.localPosition.y - 0.01f;
				Vector3 lw_position = leftwheel.transform.localPosition;
				lw_position.y = lpos;
				leftwheel.transform.localPosition = lw_position;

				float rpos = rightwheel.transform.localPosition.y - 0.01f;
				Vector3 rw_position = rightwheel.transform.localPosition;
				rw_position.y = rpos;
				rightwheel.transform.localPosition = rw_position;

				// Door rotation : Right
				float rDoor = rightwheelDoor.transform.localEulerAngles.z - 1.100f;
				Vector3 rD = rightwheelDoor.transform.localEulerAngles;
				rD.z = rDoor;
				rightwheelDoor.transform.localEulerAngles = rD;

				// Door rotation : Left
				float lDoor = leftwheelDoor.transform.localEulerAngles.z + 1.100f;
				Vector3 lD = leftwheelDoor.transform.localEulerAngles;
				lD.z = lDoor;
				leftwheelDoor.transform.localEulerAngles = lD;
			}
		}

		if (gearDown == true) {
			// The step can overshoot a limit by up to 0.01; for example, 0.645 becomes 0.655 and
			// then stops.
			if (nosewheelGroup.transform.localRotation.x < 0.650f) {
				float rot = nosewheelGroup.transform.localRotation.x + 0.010f;
				Quaternion nosewheel_rot = nosewheelGroup.transform.localRotation;
				nosewheel_rot.x = rot;
				nosewheelGroup.transform.localRotation = nosewheel_rot;

				float npos = nosewheel.transform.localPosition.y + 0.02f;
				Vector3 nwh_position = nosewheel.transform.localPosition;
				nwh_position.y = npos;
				nosewheel.transform.localPosition = nwh_position;

				float rrot = rightwheelGroup.transform.localEulerAngles.z - 1.135f;
				Vector3 rw_rot = rightwheelGroup.transform.localEulerAngles;
				rw_rot.z = rrot;
				rightwheelGroup.transform.localEulerAngles = rw_rot;

				float lrot = leftwheelGroup.transform.localEulerAngles.z + 1.135f;
				Vector3 lw_rot = leftwheelGroup.transform.localEulerAngles;
				lw_rot.z = lrot;
				leftwheelGroup.transform.localEulerAngles = lw_rot;

				float lpos = leftwheel.transform.localPosition.y + 0.01f;
				Vector3 lw_position = leftwheel.transform.localPosition;
				lw_position.y = lpos;
				leftwheel.transform.localPosition = lw_position;

				float rpos = rightwheel.transform.localPosition.y + 0.01f;
				Vector3 rw_position = rightwheel.transform.localPosition;
				rw_position.y = rpos;
				rightwheel.transform.localPosition = rw_position;

				// Door rotation : Right
				float rDoor = rightwheelDoor.transform.localEulerAngles.z + 1.100f;
				Vector3 rD = rightwheelDoor.transform.localEulerAngles;
				rD.z = rDoor;
				rightwheelDoor.transform.localEulerAngles = rD;

				// Door rotation : Left
				float lDoor = leftwheelDoor.transform.localEulerAngles.z - 1.100f;
				Vector3 lD = leftwheelDoor.transform.localEulerAngles;
				lD.z = lDoor;
				leftwheelDoor.transform.localEulerAngles = lD;
			}
		}
	}

	public void FixedUpdate() {
		velAir = rigidbody.velocity.magnitude;
		// Euler x of 10 (nose down) gives -10, and 350 (nose up) gives +10.
		pitch = transform.eulerAngles.x;
		if (pitch <= 180) {
			pitch = 0 - pitch;
		}
		else {
			pitch = 360 - pitch;
		}

		if (modeNumber == 1) {
			// At velAir 50, rollSens 1 and a stick value of 1, the roll torque magnitude is 80.
			rigidbody.AddRelativeTorque(Vector3.forward * (velAir * 1.6f * rollSens) *
				                  -controlLeftX);

			// Below y 5, pitch torque is doubled and the direct lift from the pitch stick is 12
			// times speed rather than 5.
			if (transform.position.y < 5) {
				rigidbody.AddRelativeTorque(Vector3.left * (velAir * 2) * pitchSens *
					                  -controlLeftY);
				rigidbody.AddRelativeForce(Vector3.up * (velAir * 12) * pitchSens *
					                  -controlLeftY);
			}

			else {
				rigidbody.AddRelativeTorque(Vector3.left * (velAir * 1) * pitchSens *
					                  -controlLeftY);
				rigidbody.AddRelativeForce(Vector3.up * (velAir * 5) * pitchSens *
					                  -controlLeftY);
			}

			rigidbody.AddRelativeTorque(Vector3.up * (velAir * 1) * yawSens *
				                  controlRightX);

			// The velAir > 0 test prevents division by zero. Steering falls off with speed: at 15
			// with a stick value of 10, the steer angle is 1 degree.
			if (velAir > 0) nosewheel.steerAngle = (1.5f / velAir) * controlRightX;
			// A stick Y of -100 gives a target of 0, and 0 gives 100.
			throttleLag = 100 + controlRightY;
		}

		if (modeNumber == 2) {
			rigidbody.AddRelativeTorque(Vector3.forward * (velAir * 1.6f * rollSens) *
				                  -controlRightX);

			if (transform.position.y < 5) {
				rigidbody.AddRelativeTorque(Vector3.left * (velAir * 2) * pitchSens *
					                  -controlRightY);
				rigidbody.AddRelativeForce(Vector3.up * (velAir * 12) * pitchSens *
					                  -controlRightY);
			}

			else {
				rigidbody.AddRelativeTorque(Vector3.left * (velAir * 1) * pitchSens *
					                  -controlRightY);
				rigidbody.AddRelativeForce(Vector3.up * (velAir * 5) * pitchSens *
					                  -controlRightY);
			}

			rigidbody.AddRelativeTorque(Vector3.up * (velAir * 1) * yawSens *
				                  controlLeftX);

			if (velAir > 0) nosewheel.steerAngle = (1.5f / velAir) * controlLeftX;
			throttleLag = 100 + controlLeftY;
		}

		// Each step closes 1/80 of the gap to the target. From 0 toward 100, the first step gives
		// 1.25 and the second about 2.48.
		throttleDiff = throttleLag - throttle;
		throttle += throttleDiff / 80.0f;
		power = throttle * 0.25f;
		// Audio follows the target rather than the eased throttle, so sound changes at once. A
		// target of 100 gives pitch 7 and volume 0.8.
		audio1.pitch = 2 + throttleLag/20;
		audio1.volume = 0.300f + (throttleLag/200);

		// rightsideUp is false when the roll angle lies strictly between 90 and 270 degrees.
		if (transform.eulerAngles.z > 90) {
			if (transform.eulerAngles.z < 270) {
				rightsideUp = false;
			}
			else rightsideUp = true;
		}

		else rightsideUp = true;

		// Applies when falling faster than 40 with throttle under 10 and Euler x above 160, which
		// covers nose-up attitudes given Unity's usual x range. A positive x torque pushes the
		// nose down when upright, so the sign flips when inverted.
		if (rigidbody.velocity.y < -40 && throttle < 10) {
			if (Mathf.Abs(transform.eulerAngles.x - 270) < 110) {
				if (rightsideUp == true)
					rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0));
				else
					rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0));
			}
		}

		// Airborne flap effect: an upward force at a point 2 units behind the center that shrinks
		// with speed (2000 at speed 50), plus lift of 400 times speed.
		if (flapDown == true && flying == true && velAir > 0) {
			rigidbody.AddForceAtPosition(new Vector3(0, 1 / velAir * 100000, 0),
				                   transform.TransformPoint(new Vector3(0, 0, -2)));
			rigidbody.AddRelativeForce(new Vector3(0, (velAir * 400), 0)); 
		}

		if (throttle < 10 && flying == true) {
			// Net change is -0.5 × pitch − 10. At 20 degrees nose down it stays level, steeper
			// dives grow it, and shallower attitudes shrink it toward the clamp at 0. The forward
			// push is speed times this value.
			glideforce += (0 - pitch) * 0.5f;
			glideforce += -10;
			if (glideforce < 0) glideforce = 0;
			rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
		}

		// Drag rises with speed; at 100 it is 0.805.
		rigidbody.drag = (0.005f + (velAir * 0.008f));
		// A fixed world-down force, so the acceleration it causes is 200000 divided by the
		// rigidbody's mass.
		rigidbody.AddForce(Vector3.down * 200000); // gravity
		// Baseline lift proportional to speed, applied on every step.
		rigidbody.AddRelativeForce(new Vector3(0, (velAir * 100), 0));

		// No thrust during the first 2 seconds of game time after Start, or while throttle is 2 or
		// below.
		if (Time.time - startTime > 2 && throttle > 2) rigidbody.AddForce(transform.forward * (power * 30000));
	}

	/// <summary>
	/// Any collision, including the runway, marks the jet as not flying.
	/// </summary>
	public void OnCollisionEnter() => flying = false;
	public void OnCollisionStay() => flying = false;
	public void OnCollisionExit() => flying = true;
}
