/*
 * Flies an aircraft in Unity. Each frame, Update copies stick positions and the flap and gear
 * switch states from static fields on other classes, then animates control surfaces, flaps,
 * landing gear and gear doors by writing quaternion components directly. FixedUpdate turns the
 * same stick values into torques and forces on the rigidbody, and modeNumber, read from
 * PlayerPrefs in Start, decides which stick drives roll and pitch and which drives yaw and
 * throttle. Throttle eases toward a stick-derived target and sets engine power and engine sound.
 * Collision callbacks maintain the flying flag, which gates the flap lift and glide forces.
 */
using System;
using UnityEngine;

[Serializable]
public class falcon : MonoBehaviour
{
	//Controls
	public bool rollLeft;
	public bool rollRight;
	public bool pitchUp;
	public bool pitchDown;
	public bool yawLeft;
	public bool yawRight;
	public bool throttleUp;
	public bool throttleDown;
	//Engine
	public float throttle;
	public float power;
	//Speed
	public float velAir;
	//Objects
	public GameObject mainCamera;
	public WheelCollider nosewheel;
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;
	//Flight Controls
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevators;
	public GameObject rudder;
	public GameObject flapL;
	public GameObject flapR;
	//Gear
	public GameObject nosewheelGroup;
	public GameObject leftwheelGroup;
	public GameObject rightwheelGroup;
	public GameObject nosewheelDoor;
	public GameObject leftwheelDoor;
	public GameObject rightwheelDoor;
	//Flight stuff
	public bool paused = false;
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
	public AudioSource audio1;
	public float glideforce;
	//Sticks etc 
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
	//Mode
	public int modeNumber;

	public void Start()
	{
		audio1.volume = 0f;
		throttle = 0f;
		throttleLag = 0f;
		gearDown = false;
		flapDown = true;
		// Stored ints are divided by 50, so a stored 50 gives sensitivity 1.0 and 100 gives 2.0;
		// an absent key reads as 0, and that axis then produces no torque.
		rollSens = (PlayerPrefs.GetInt("Roll") / 50f);
		pitchSens = (PlayerPrefs.GetInt("Pitch") / 50f);
		yawSens = (PlayerPrefs.GetInt("Yaw") / 50f);
		startTime = Time.time;
		// A stored 80 gives normal speed and 40 gives half speed; an absent key gives 0, which
		// freezes time.
		Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed") / 80f);
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
	}

	public void Update()
	{
		// While paused, the stick and switch fields below are not refreshed, so they keep their
		// last values.
		paused = ButtonPause.paused;	
		if (!paused)
		{
			controlRightX = DragControlRight.controlRightX;
			controlRightY = DragControlRight.controlRightY;
			controlLeftX = DragControlLeft.controlLeftX;
			controlLeftY = DragControlLeft.controlLeftY;
			flapDown = FlapSwitch.flapDown;
			gearDown = GearSwitch.gearDown;
		}
		if (!paused)
		{
			Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed") / 80f);
			audio1.mute = false;
		}
		else
		{
			Time.timeScale = 0f;
			audio1.mute = true;
		}

		if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel(0);

		// Mode 1 puts ailerons and elevators on the left stick and rudder and nosewheel on the
		// right stick's X; mode 2 swaps the sticks; any other value animates no surface.
		if (modeNumber == 1)
		{
			// Ailerons get opposite signs so one rises as the other falls; the value is a raw
			// quaternion component, e.g. stick 100 gives 0.4.
			SetLocalRotationX(aileronR, 0.004f * controlLeftX);
			SetLocalRotationX(aileronL, -0.004f * controlLeftX);
			SetLocalRotationX(elevators, -0.002f * controlLeftY);
			SetLocalRotationY(rudder, -0.005f * controlRightX);
			SetLocalRotationZ(rudder, 0.0025f * controlRightX);
			SetLocalRotationY(nosewheelGroup, 0.005f * controlRightX);
		}

		if (modeNumber == 2)
		{
			SetLocalRotationX(aileronR, 0.004f * controlRightX);
			SetLocalRotationX(aileronL, -0.004f * controlRightX);
			SetLocalRotationX(elevators, -0.002f * controlRightY);
			SetLocalRotationY(rudder, -0.005f * controlLeftX);
			SetLocalRotationZ(rudder, 0.0025f * controlLeftX);
			SetLocalRotationY(nosewheelGroup, 0.005f * controlLeftX);
		}

		if (flapDown == true)
		{
			SetLocalRotationX(flapL, -0.2f);
			SetLocalRotationX(flapR, -0.2f);
		}

		if (flapDown == false)
		{
			SetLocalRotationX(flapL, 0f);
			SetLocalRotationX(flapR, 0f);
		}

		// Gear moves 0.01 per frame, so from 0 the nosewheel reaches 0.7 in about 70 frames, with
		// the wheel colliders shifted alongside; since this runs in Update, speed depends on frame
		// rate.
		if (gearDown == true)
		{
			if (nosewheelGroup.transform.localRotation.x < 0.7f)
			{
				SetLocalRotationX(nosewheelGroup, nosewheelGroup.transform.localRotation.x + 0.01f);
				SetLocalRotationX(leftwheelGroup, leftwheelGroup.transform.localRotation.x - 0.01f);
				SetLocalRotationX(rightwheelGroup, rightwheelGroup.transform.localRotation.x - 0.01f);
				SetLocalRotationZ(leftwheelGroup, leftwheelGroup.transform.localRotation.z + 0.006f);
				SetLocalRotationZ(rightwheelGroup, rightwheelGroup.transform.localRotation.z - 0.006f);
				nosewheel.transform.Translate(Vector3.up * 0.01f);
				leftwheel.transform.Translate(Vector3.up * 0.01f);
				rightwheel.transform.Translate(Vector3.up * 0.01f);
			}

			// Doors step 0.005 per frame until -0.8, about 160 frames from 0.
			if (nosewheelDoor.transform.localRotation.z > -0.8f)
			{
				SetLocalRotationZ(nosewheelDoor, nosewheelDoor.transform.localRotation.z - 0.005f);
				SetLocalRotationZ(leftwheelDoor, leftwheelDoor.transform.localRotation.z + 0.0033f);
				SetLocalRotationZ(rightwheelDoor, rightwheelDoor.transform.localRotation.z - 0.0033f);
			}
		}

		if (gearDown == false)
		{
			// Retraction reverses the same wheel steps, but the doors close with steps of 0.1,
			// about 8 frames from -0.8.
			if (nosewheelGroup.transform.localRotation.x > 0)
			{
				SetLocalRotationX(nosewheelGroup, nosewheelGroup.transform.localRotation.x - 0.01f);
				SetLocalRotationX(leftwheelGroup, leftwheelGroup.transform.localRotation.x + 0.01f);
				SetLocalRotationX(rightwheelGroup, rightwheelGroup.transform.localRotation.x + 0.01f);
				SetLocalRotationZ(leftwheelGroup, leftwheelGroup.transform.localRotation.z - 0.006f);
				SetLocalRotationZ(rightwheelGroup, rightwheelGroup.transform.localRotation.z + 0.006f);
				nosewheel.transform.Translate(Vector3.up * -0.01f);
				leftwheel.transform.Translate(Vector3.up * -0.01f);
				rightwheel.transform.Translate(Vector3.up * -0.01f);
			}

			if (nosewheelDoor.transform.localRotation.z < 0)
			{
				SetLocalRotationZ(nosewheelDoor, nosewheelDoor.transform.localRotation.z + 0.1f);
				SetLocalRotationZ(leftwheelDoor, leftwheelDoor.transform.localRotation.z - 0.066f);
				SetLocalRotationZ(rightwheelDoor, rightwheelDoor.transform.localRotation.z + 0.066f);
			}
		}
	}

	/// <summary>
	/// Replaces one quaternion component and keeps the other three, so callers pass quaternion
	/// components, not degrees.
	/// </summary>
	private static void SetLocalRotationX(GameObject target, float value)
	{
		Quaternion rotation = target.transform.localRotation;
		rotation.x = value;
		target.transform.localRotation = rotation;
	}

	private static void SetLocalRotationY(GameObject target, float value)
	{
		Quaternion rotation = target.transform.localRotation;
		rotation.y = value;
		target.transform.localRotation = rotation;
	}

	private static void SetLocalRotationZ(GameObject target, float value)
	{
		Quaternion rotation = target.transform.localRotation;
		rotation.z = value;
		target.transform.localRotation = rotation;
	}

	public void FixedUpdate()
	{
		velAir = rigidbody.velocity.magnitude;
		//Pitch
		pitch = transform.eulerAngles.x;

		// Maps the 0–360 x angle to a signed pitch: 350 becomes 10 and 10 becomes -10.
		if (!(pitch <= 180)) pitch = 360 - pitch;
		else pitch = 0 - pitch;

		if (modeNumber == 1)
		{
			// All stick torques scale with airspeed, so at zero speed the sticks move nothing.
			rigidbody.AddRelativeTorque((Vector3.forward * velAir * 1.6f * rollSens) * -controlLeftX);
			// Below height 5, pitch torque doubles and the vertical force rises from 5 to 12 times
			// speed.
			if (transform.position.y < 5)
			{
				rigidbody.AddRelativeTorque((Vector3.left * velAir * 2f * pitchSens) * -controlLeftY);
				rigidbody.AddRelativeForce((Vector3.up * velAir * 12f * pitchSens) * -controlLeftY);
			}
			else
			{
				rigidbody.AddRelativeTorque((Vector3.left * velAir * 1f * pitchSens) * -controlLeftY);
				rigidbody.AddRelativeForce((Vector3.up * velAir * 5f * pitchSens) * -controlLeftY);
			}

			rigidbody.AddRelativeTorque((Vector3.up * velAir * 1f * yawSens) * controlRightX);
			// Steering falls off with speed and is skipped at zero to avoid dividing by it; speed
			// 3 and stick 10 give 5.
			if (!(velAir <= 0)) nosewheel.steerAngle = (1.5f / velAir) * controlRightX;
			// The throttle target is 100 plus stick Y, so a centred stick targets 100.
			throttleLag = 100f + controlRightY;
		}

		if (modeNumber == 2)
		{
			rigidbody.AddRelativeTorque((Vector3.forward * velAir * 1.6f * rollSens) * -controlRightX);
			if (transform.position.y < 5)
			{
				rigidbody.AddRelativeTorque((Vector3.left * velAir * 2f * pitchSens) * -controlRightY);
				rigidbody.AddRelativeForce((Vector3.up * velAir * 12f * pitchSens) * -controlRightY);
			}
			else
			{
				rigidbody.AddRelativeTorque((Vector3.left * velAir * 1f * pitchSens) * -controlRightY);
				rigidbody.AddRelativeForce((Vector3.up * velAir * 5f * pitchSens) * -controlRightY);
			}

			rigidbody.AddRelativeTorque((Vector3.up * velAir * 1f * yawSens) * controlLeftX);
			if (!(velAir <= 0)) nosewheel.steerAngle = (1.5f / velAir) * controlLeftX;
			throttleLag = 100f + controlLeftY;
		}

		throttleDiff = throttleLag - throttle;
		// Each physics step closes 1/80 of the gap, so from 0 toward 100 the first step adds 1.25
		// and later steps shrink; power is a quarter of throttle.
		throttle += throttleDiff / 80f;
		power = (throttle * 0.25f);
		// With target 100, pitch is 7 and volume 0.8.
		audio1.pitch = (2 + throttleLag / 20);
		audio1.volume = (0.3f + throttleLag / 200);

		// Roll between 90 and 270 degrees counts as inverted.
		if (transform.eulerAngles.z > 90 && transform.eulerAngles.z < 270)
		{
			rightsideUp = false;
		}
		else
		{
			rightsideUp = true;
		}

		// When sinking faster than 40 with throttle under 10 and x within 110 of 270, a fixed
		// torque about local x is applied, its sign chosen by rightsideUp.
		if (rigidbody.velocity.y < (-40) && !(throttle >= 10))
		{	
			if (Mathf.Abs(transform.eulerAngles.x - 270) < 110)
			{
				if (rightsideUp == true) rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0)); 		
				else rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0)); 
			}
		}

		//Forward face forces
		//Lift and Flaps
		if ((flapDown) && (flying) && (velAir > 0))
		{
			// This force grows as speed falls: at speed 50 it is 2000, and near zero speed it
			// becomes very large; at zero it is skipped.
			rigidbody.AddForceAtPosition(new Vector3(0, (1 / velAir) * 100000, 0),
				transform.TransformPoint(new Vector3(0, 0, -2f)));

			// Lift grows with speed: 50 gives 20000.
			rigidbody.AddRelativeForce(new Vector3(0, velAir * 400, 0));
		}

		//Glide
		if ((!(throttle >= 10)) && (flying))
		{
			// glideforce accumulates across steps and is not reset when this block is skipped;
			// pitch -30 adds 15 - 10 = 5 per step, and the sum is clamped at 0.
			glideforce += (0 - pitch) * 0.5f;
			glideforce += -10;
			if (!(glideforce >= 0)) glideforce = 0;
			rigidbody.AddRelativeForce((Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude)) * glideforce);
		}

		//Drag
		rigidbody.drag = 0.005f + (velAir * 0.008f);
		//Downthrust
		rigidbody.AddForce(Vector3.down * 200000);
		//Downwardsforce
		rigidbody.AddRelativeForce(new Vector3(0, velAir * 100, 0));
		//Engine
		if (!(Time.time - startTime <= 2) && !(throttle <= 2))
			rigidbody.AddForce(transform.forward * power * 30000);
	}

	/// <summary>
	/// Any contact clears flying, and Stay keeps it cleared while touching; flying starts false, so
	/// lift and glide stay off until the first collision exit.
	/// </summary>
	public void OnCollisionEnter()
	{
		flying = false;
	}

	public void OnCollisionStay()
	{
		flying = false;
	}

	/// <summary>
	/// Leaving contact sets flying, enabling flap lift and glide.
	/// </summary>
	public void OnCollisionExit()
	{
		flying = true;
	}
}
