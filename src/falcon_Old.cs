/*
 * Flies a rigidbody aircraft from two on-screen sticks and a flap and a gear switch. Each frame it
 * copies their values from static fields of DragControlRight, DragControlLeft, FlapSwitch and
 * GearSwitch. Update uses those values to pose the visible control surfaces, flaps, nosewheel and
 * landing gear. FixedUpdate turns the same values into roll, pitch and yaw torques, thrust, lift,
 * drag and a fixed downward force on the rigidbody. The collision callbacks maintain the flying
 * flag that gates the flap and glide forces, and FixedUpdate writes velAir, which Update reads to
 * scale nosewheel deflection.
 */
using UnityEngine;

[System.Serializable]
public class falcon_old : MonoBehaviour
{
	public float throttle;
	public float power;

	/// <summary>
	/// Airspeed, written from the rigidbody velocity magnitude at the start of every FixedUpdate;
	/// it stays 0 until the first physics step.
	/// </summary>
	public float velAir;

	public GameObject mainCamera;

	public WheelCollider nosewheel;
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;

	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevators;
	public GameObject rudder;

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

	/// <summary>
	/// Defaults to false and turns true only when a contact ends, so flap and glide forces stay off
	/// until the aircraft has touched something and left it.
	/// </summary>
	public bool flying;

	public float pitch;

	public float pitchUpStick;
	public float pitchDownStick;
	public float rollRightStick;
	public float rollLeftStick;
	public float yawRightStick;
	public float yawLeftStick;

	public bool gearDown = true;
	public bool flapDown;

	public AudioSource audio1;

	/// <summary>
	/// Kept across physics steps as an accumulated push; it only changes while gliding.
	/// </summary>
	public float glideforce;

	public float controlRightX;
	public float controlRightY;

	public float controlLeftX;
	public float controlLeftY;

	/// <summary>
	/// Input is copied first so that every pose set below reflects this frame's stick and switch
	/// values.
	/// </summary>
	public void Update ()
	{
		controlRightX = DragControlRight.controlRightX;
		controlRightY = DragControlRight.controlRightY;

		controlLeftX = DragControlLeft.controlLeftX;
		controlLeftY = DragControlLeft.controlLeftY;

		flapDown = FlapSwitch.flapDown;
		gearDown = GearSwitch.gearDown;

		if(Input.GetKeyDown (KeyCode.Escape))
		{
			// Escape loads scene index 0.
			Application.LoadLevel (0);
		}

		//controls

		Quaternion rotation;

		// Each surface gets one raw quaternion component written from a stick axis, so a right
		// stick X of 50 gives the right aileron an x of 0.5.
		rotation = aileronR.transform.localRotation;
		rotation.x = 0.01f * controlRightX;
		aileronR.transform.localRotation = rotation;

		rotation = aileronL.transform.localRotation;
		// The left aileron uses the opposite sign so the two ailerons deflect against each other.
		rotation.x = -0.01f * controlRightX;
		aileronL.transform.localRotation = rotation;

		rotation = elevators.transform.localRotation;
		rotation.x = 0.01f * controlRightY;
		elevators.transform.localRotation = rotation;

		rotation = rudder.transform.localRotation;
		rotation.y = 0.01f * controlLeftX;
		rudder.transform.localRotation = rotation;

		rotation = nosewheelGroup.transform.localRotation;
		// Nosewheel deflection shrinks as speed grows; at velAir 0, as before the first
		// FixedUpdate, it keeps its last value.
		if (velAir > 0) rotation.y = -1 / velAir * controlLeftX;
		nosewheelGroup.transform.localRotation = rotation;

		// Flaps snap between -0.2 and 0 on x with no travel in between.
		if(flapDown)
		{
			rotation = flapL.transform.localRotation;
			rotation.x = -0.2f;
			flapL.transform.localRotation = rotation;

			rotation = flapR.transform.localRotation;
			rotation.x = -0.2f;
			flapR.transform.localRotation = rotation;
		}

		if(!flapDown)
		{
			rotation = flapL.transform.localRotation;
			rotation.x = 0;
			flapL.transform.localRotation = rotation;

			rotation = flapR.transform.localRotation;
			rotation.x = 0;
			flapR.transform.localRotation = rotation;
		}

		// The gear deploys in fixed steps per frame, so its speed depends on frame rate. All three
		// wheel groups step together, but only the nosewheel group's x is checked, with 0.7 as the
		// stop.
		if(gearDown)
		{
			if(nosewheelGroup.transform.localRotation.x < 0.7f)
			{
				rotation = nosewheelGroup.transform.localRotation;
				rotation.x = nosewheelGroup.transform.localRotation.x + 0.01f;
				nosewheelGroup.transform.localRotation = rotation;

				rotation = leftwheelGroup.transform.localRotation;
				rotation.x = leftwheelGroup.transform.localRotation.x - 0.01f;
				leftwheelGroup.transform.localRotation = rotation;

				rotation = rightwheelGroup.transform.localRotation;
				rotation.x = rightwheelGroup.transform.localRotation.x - 0.01f;
				rightwheelGroup.transform.localRotation = rotation;

				rotation = leftwheelGroup.transform.localRotation;
				rotation.z = leftwheelGroup.transform.localRotation.z + 0.006f;
				leftwheelGroup.transform.localRotation = rotation;

				rotation = rightwheelGroup.transform.localRotation;
				rotation.z = rightwheelGroup.transform.localRotation.z - 0.006f;
				rightwheelGroup.transform.localRotation = rotation;

				// The wheel colliders move along their own up axis by the same step as the groups
				// rotate, so the physical wheels follow the animation.
				nosewheel.transform.Translate(Vector3.up * 0.01f);

				leftwheel.transform.Translate(Vector3.up * 0.01f);
				rightwheel.transform.Translate(Vector3.up * 0.01f);
			}
			// The doors open until the nose door's z reaches -0.8, taking 160 frames from 0 at
			// 0.005 per frame.
			if(nosewheelDoor.transform.localRotation.z > -0.8f)
			{
				rotation = nosewheelDoor.transform.localRotation;
				rotation.z = nosewheelDoor.transform.localRotation.z - 0.005f;
				nosewheelDoor.transform.localRotation = rotation;

				rotation = leftwheelDoor.transform.localRotation;
				rotation.z = leftwheelDoor.transform.localRotation.z + 0.0033f;
				leftwheelDoor.transform.localRotation = rotation;

				rotation = rightwheelDoor.transform.localRotation;
				rotation.z = rightwheelDoor.transform.localRotation.z - 0.0033f;
				rightwheelDoor.transform.localRotation = rotation;
			}
		}

		// Retraction mirrors deployment with every sign reversed and stops once the nosewheel
		// group's x is no longer above 0.
		if(!gearDown)
		{
			if(nosewheelGroup.transform.localRotation.x > 0)
			{
				rotation = nosewheelGroup.transform.localRotation;
				rotation.x = nosewheelGroup.transform.localRotation.x - 0.01f;
				nosewheelGroup.transform.localRotation = rotation;

				rotation = leftwheelGroup.transform.localRotation;
				rotation.x = leftwheelGroup.transform.localRotation.x + 0.01f;
				leftwheelGroup.transform.localRotation = rotation;

				rotation = rightwheelGroup.transform.localRotation;
				rotation.x = rightwheelGroup.transform.localRotation.x + 0.01f;
				rightwheelGroup.transform.localRotation = rotation;

				rotation = leftwheelGroup.transform.localRotation;
				rotation.z = leftwheelGroup.transform.localRotation.z - 0.006f;
				leftwheelGroup.transform.localRotation = rotation;

				rotation = rightwheelGroup.transform.localRotation;
				rotation.z = rightwheelGroup.transform.localRotation.z + 0.006f;
				rightwheelGroup.transform.localRotation = rotation;

				nosewheel.transform.Translate(Vector3.up * -0.01f);
				leftwheel.transform.Translate(Vector3.up * -0.01f);
				rightwheel.transform.Translate(Vector3.up * -0.01f);
			}

			// Doors close at 0.1 per frame on the nose door, twenty times the opening step, so
			// from -0.8 they shut in about eight frames.
			if(nosewheelDoor.transform.localRotation.z < 0)
			{
				rotation = nosewheelDoor.transform.localRotation;
				rotation.z = nosewheelDoor.transform.localRotation.z + 0.1f;
				nosewheelDoor.transform.localRotation = rotation;

				rotation = leftwheelDoor.transform.localRotation;
				rotation.z = leftwheelDoor.transform.localRotation.z - 0.066f;
				leftwheelDoor.transform.localRotation = rotation;

				rotation = rightwheelDoor.transform.localRotation;
				rotation.z = rightwheelDoor.transform.localRotation.z + 0.066f;
				rightwheelDoor.transform.localRotation = rotation;
			}
		}
	}

	public void FixedUpdate ()
	{
		velAir = rigidbody.velocity.magnitude;

		// Converts Euler x in the range 0 to 360 into a signed pitch where positive is nose up:
		// 350 becomes 10, and 20 becomes -20.
		pitch = transform.eulerAngles.x;

		if (pitch > 180) pitch = 360 - pitch;
		else pitch = 0 - pitch;

		// Every stick torque is multiplied by airspeed, so at rest the sticks have no effect.
		// Right X rolls, right Y pitches and also lifts along local up, and left X yaws.
		rigidbody.AddRelativeTorque (Vector3.forward * velAir * 3 * -controlRightX);
		rigidbody.AddRelativeTorque (Vector3.left * velAir * 1 * -controlRightY);
		rigidbody.AddRelativeForce (Vector3.up * velAir * 1 * -controlRightY);
		rigidbody.AddRelativeTorque (Vector3.up * velAir * 2 * controlLeftX);

		// Steering narrows with speed: at stick 10 the angle is 10 at velAir 1.5 and 1 at velAir
		// 15.
		if (velAir > 0) nosewheel.steerAngle = 1.5f / velAir * controlLeftX;

		// The left stick Y shifts a base of 98, so a Y of -95 gives 3, which the dead zone below
		// then zeroes.
		throttle = 98 + controlLeftY;

		if(Mathf.Abs(throttle) < 5) throttle = 0;

		// At throttle 98, power is 21.56, which the last line turns into 646,800 of thrust.
		power = throttle * 0.22f;

		// At throttle 98 the engine sound plays at pitch 6.9 and volume 0.79; at 0 it plays at 2
		// and 0.3.
		audio1.pitch = 2 + throttle / 20;
		audio1.volume = 0.3f + throttle / 200;

		// Roll between 90 and 270 degrees counts as upside down.
		if(transform.eulerAngles.z > 90 && transform.eulerAngles.z < 270) rightsideUp = false;
		else rightsideUp = true;

		// Falling faster than 40 with throttle under 10 triggers a pitch torque. It applies when
		// Euler x is between 160 and 360, and the sign flips when the aircraft is inverted.
		if(rigidbody.velocity.y < -40 && throttle < 10)
		{
			if(Mathf.Abs(transform.eulerAngles.x - 270) < 110)
			{
				if(rightsideUp)
				{
					rigidbody.AddRelativeTorque (new Vector3(30000, 0, 0));
				}
				else
				{
					rigidbody.AddRelativeTorque (new Vector3(-30000, 0, 0));
				}
			}
		}

		if (flapDown && flying && velAir > 0)
		{
			// Flap force is applied behind the centre and falls with speed; velAir 50 gives 2000
			// upward, while near zero speed it grows without limit (at zero it is skipped).
			rigidbody.AddForceAtPosition(new Vector3(0, 1 / velAir * 100000, 0), transform.TransformPoint(new Vector3(0, 0, -2)));
			// While the flaps are down, extra local lift of 400 per unit of speed is added.
			rigidbody.AddRelativeForce(new Vector3(0, velAir * 400, 0));
		}

		// Gliding builds glideforce from a nose-down attitude: pitch -30 adds 15, minus 10, for a
		// net 5 per step. Level flight loses 10 per step down to 0.
		if (throttle < 10 && flying)
		{
			glideforce = glideforce + (0 - pitch) * 0.5f;
			glideforce = glideforce - 10;
			if(glideforce < 0) glideforce = 0;

			// The forward push is speed times glideforce, so it disappears at 0 speed or 0
			// glideforce.
			rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
		}

		// Drag grows linearly with speed: velAir 100 gives 0.805.
		rigidbody.drag = 0.005f + velAir * 0.008f;

		// A constant world-space downward force is applied every step, whatever the orientation.
		rigidbody.AddForce(Vector3.down * 200000);

		// Lift along the aircraft's own up axis is 100 per unit of speed, so it only balances the
		// downward force at velAir 2000.
		rigidbody.AddRelativeForce(new Vector3(0, velAir * 100, 0));

		rigidbody.AddForce(transform.forward * (power) * 30000);
	}

	/// <summary>
	/// Enter and stay keep flying false for as long as any contact lasts; only exit sets it true.
	/// </summary>
	public void OnCollisionEnter ()
	{
		flying = false;
	}
	public void OnCollisionStay ()
	{
		flying = false;
	}
	public void OnCollisionExit ()
	{
		flying = true;
	}
}
