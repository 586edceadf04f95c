/*
 * Drives a rigidbody aircraft from static stick, flap and gear values that it copies each frame.
 * Update deflects the surfaces and flaps and steps the gear and doors. FixedUpdate applies
 * speed-scaled control torques, thrust, lift, drag, dive recovery and a glide push, and on a fast
 * takeoff run it lowers the nosewheel collider. The collision callbacks set the flying flag, which
 * chooses between the ground and air branches.
 */
using UnityEngine;

[System.Serializable]
public class falcon_old2 : MonoBehaviour
{
	public float throttle;
	public float power;

	/// <summary>
	/// This starting value is replaced by the measured speed on the first physics step.
	/// </summary>
	public float velAir = 0.1f;

	public GameObject mainCamera;

	public WheelCollider nosewheel;
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;

	public GameObject nosewheelGroup;
	public GameObject leftwheelGroup;
	public GameObject rightwheelGroup;
	public GameObject nosewheelDoor;

	public GameObject leftwheelDoor;
	public GameObject rightwheelDoor;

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
	public bool flapDown;

	public AudioSource audio1;
	public float audioTime = 1;

	public float controlRightX;
	public float controlRightY;

	public float controlLeftX;
	public float controlLeftY;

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
			Application.LoadLevel (0);
		}

		//controls

		Quaternion rotation;

		// Each aileron writes x and then z. The second write re-reads the rotation, so the x just
		// set is kept.
		rotation = aileronR.transform.localRotation;
		rotation.x = 0.005f * controlRightX;
		aileronR.transform.localRotation = rotation;
		rotation = aileronR.transform.localRotation;
		rotation.z = 0.0005f * controlRightX;
		aileronR.transform.localRotation = rotation;

		rotation = aileronL.transform.localRotation;
		// The left aileron's x sign is reversed while both share the same z sign.
		rotation.x = 0.005f * -controlRightX;
		aileronL.transform.localRotation = rotation;
		rotation = aileronL.transform.localRotation;
		rotation.z = 0.0005f * controlRightX;
		aileronL.transform.localRotation = rotation;

		rotation = elevators.transform.localRotation;
		// The elevator and rudder take the negated stick, at a quarter of the aileron scale on x.
		rotation.x = 0.0025f * -controlRightY;
		elevators.transform.localRotation = rotation;

		rotation = rudder.transform.localRotation;
		rotation.y = 0.0025f * -controlLeftX;
		rudder.transform.localRotation = rotation;

		// Flaps jump straight to their down or up pose, adding a small mirrored z of ±0.02 when
		// down.
		if(flapDown)
		{
			rotation = flapL.transform.localRotation;
			rotation.x = -0.2f;
			flapL.transform.localRotation = rotation;
			rotation = flapL.transform.localRotation;
			rotation.z = 0.02f;
			flapL.transform.localRotation = rotation;
			rotation = flapR.transform.localRotation;
			rotation.x = -0.2f;
			flapR.transform.localRotation = rotation;
			rotation = flapR.transform.localRotation;
			rotation.z = -0.02f;
			flapR.transform.localRotation = rotation;
		}

		if(!flapDown)
		{
			rotation = flapL.transform.localRotation;
			rotation.x = 0;
			flapL.transform.localRotation = rotation;
			rotation = flapL.transform.localRotation;
			rotation.z = 0;
			flapL.transform.localRotation = rotation;
			rotation = flapR.transform.localRotation;
			rotation.x = 0;
			flapR.transform.localRotation = rotation;
			rotation = flapR.transform.localRotation;
			rotation.z = 0;
			flapR.transform.localRotation = rotation;
		}

		// The gear steps once per frame until the nosewheel group's x reaches 0.7. The side groups
		// rotate on z in mirrored directions.
		if(gearDown)
		{
			if(nosewheelGroup.transform.localRotation.x < 0.7f)
			{
				rotation = nosewheelGroup.transform.localRotation;
				rotation.x = nosewheelGroup.transform.localRotation.x + 0.01f;
				nosewheelGroup.transform.localRotation = rotation;
				rotation = leftwheelGroup.transform.localRotation;
				rotation.z = leftwheelGroup.transform.localRotation.z + 0.01f;
				leftwheelGroup.transform.localRotation = rotation;
				rotation = rightwheelGroup.transform.localRotation;
				rotation.z = rightwheelGroup.transform.localRotation.z - 0.01f;
				rightwheelGroup.transform.localRotation = rotation;

				// The side wheel colliders move 0.015 per frame against 0.01 for the nose, so they
				// travel farther over the same number of frames.
				nosewheel.transform.Translate(Vector3.up * 0.01f);
				leftwheel.transform.Translate(Vector3.up * 0.015f);
				rightwheel.transform.Translate(Vector3.up * 0.015f);
			}
			// The door stop depends only on the left door's z, limited at -0.55. The nose door
			// slides along its up axis instead of rotating.
			if(leftwheelDoor.transform.localRotation.z > -0.55f)
			{
				nosewheelDoor.transform.Translate(Vector3.up * 0.003f);

				rotation = leftwheelDoor.transform.localRotation;
				rotation.z = leftwheelDoor.transform.localRotation.z - 0.0033f;
				leftwheelDoor.transform.localRotation = rotation;
				rotation = rightwheelDoor.transform.localRotation;
				rotation.z = rightwheelDoor.transform.localRotation.z + 0.0033f;
				rightwheelDoor.transform.localRotation = rotation;
			}
		}

		if(!gearDown)
		{
			if(nosewheelGroup.transform.localRotation.x > 0)
			{
				rotation = nosewheelGroup.transform.localRotation;
				rotation.x = nosewheelGroup.transform.localRotation.x - 0.01f;
				nosewheelGroup.transform.localRotation = rotation;
				rotation = leftwheelGroup.transform.localRotation;
				rotation.z = leftwheelGroup.transform.localRotation.z - 0.01f;
				leftwheelGroup.transform.localRotation = rotation;
				rotation = rightwheelGroup.transform.localRotation;
				rotation.z = rightwheelGroup.transform.localRotation.z + 0.01f;
				rightwheelGroup.transform.localRotation = rotation;

				nosewheel.transform.Translate(Vector3.up * -0.01f);
				leftwheel.transform.Translate(Vector3.up * -0.015f);
				rightwheel.transform.Translate(Vector3.up * -0.015f);
			}
			// The doors close in much larger steps: the left door gains 0.066 per frame, so from
			// -0.55 it closes within nine frames.
			if(leftwheelDoor.transform.localRotation.z < 0)
			{
				nosewheelDoor.transform.Translate(Vector3.up * -0.06f);

				rotation = leftwheelDoor.transform.localRotation;
				rotation.z = leftwheelDoor.transform.localRotation.z + 0.066f;
				leftwheelDoor.transform.localRotation = rotation;
				rotation = rightwheelDoor.transform.localRotation;
				rotation.z = rightwheelDoor.transform.localRotation.z - 0.066f;
				rightwheelDoor.transform.localRotation = rotation;
			}
		}
	}

	public void FixedUpdate ()
	{
		velAir = rigidbody.velocity.magnitude;

		pitch = transform.eulerAngles.x;

		// Euler x of 350 gives pitch 10 (nose up), and 20 gives -20.
		if (pitch > 180) pitch = 360 - pitch;
		else pitch = 0 - pitch;

		rigidbody.AddRelativeTorque (Vector3.forward * velAir * 3 * -controlRightX);
		rigidbody.AddRelativeTorque (Vector3.left * velAir * 1 * -controlRightY);
		rigidbody.AddRelativeForce (Vector3.up * velAir * 1 * -controlRightY);
		rigidbody.AddRelativeTorque (Vector3.up * velAir * 2 * controlLeftX);

		// Steering uses the negated left stick and shrinks with speed: stick 10 at velAir 3 gives
		// -5 degrees.
		if (velAir > 0) nosewheel.steerAngle = 1.5f / velAir * -controlLeftX;

		throttle = 98 + controlLeftY;

		// Any throttle within 5 of zero is treated as zero.
		if(Mathf.Abs(throttle) < 5) throttle = 0;

		power = throttle * 0.22f;

		audio1.pitch = 2 + throttle / 20;
		audio1.volume = 0.3f + throttle / 200;

		if(transform.eulerAngles.z > 90 && transform.eulerAngles.z < 270) rightsideUp = false;
		else rightsideUp = true;

		// A steep, fast, unpowered descent gets a fixed pitch torque whose sign depends on whether
		// the aircraft is upright.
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

		Vector3 position;

		// On the ground above speed 20 with throttle over 50, the nosewheel collider sinks in
		// growing steps until its local y reaches -1.5. At y 0 the step is -0.0075, and at y -1 it
		// is -0.0125.
		if(!flying && velAir > 20 && throttle > 50)
		{
			if(nosewheel.transform.localPosition.y > -1.5f)
			{
				position = nosewheel.transform.localPosition;
				position.y = nosewheel.transform.localPosition.y + (nosewheel.transform.localPosition.y - 1.5f) * 0.005f;
				nosewheel.transform.localPosition = position;
			}

			// A right stick Y below -1 snaps the nosewheel straight back to local y 0.
			if(controlRightY < -1)
			{
				position = nosewheel.transform.localPosition;
				position.y = 0;
				nosewheel.transform.localPosition = position;
			}
		}
		else
		{
			// Otherwise the nosewheel rises 0.01 per step until its local y reaches -0.3.
			if(nosewheel.transform.localPosition.y < -0.3f)
			{
				position = nosewheel.transform.localPosition;
				position.y = nosewheel.transform.localPosition.y + 0.01f;
				nosewheel.transform.localPosition = position;
			}
		}

		if (flapDown && flying && velAir > 0)
		{
			// This force falls as speed rises: velAir 50 gives 2000 upward, applied 2 units behind
			// the centre.
			rigidbody.AddForceAtPosition(new Vector3(0, 1 / velAir * 100000, 0), transform.TransformPoint(new Vector3(0, 0, -2)));
			rigidbody.AddRelativeForce(new Vector3(0, velAir * 700, 0));
		}

		if (throttle < 10 && flying)
		{
			// Glideforce accumulates across steps, gaining half the nose-down pitch and losing 10
			// each step, with a floor of 0.
			glideforce = glideforce + (0 - pitch) * 0.5f;
			glideforce = glideforce - 10;
			if(glideforce < 0) glideforce = 0;

			rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
		}

		// Drag at velAir 50 is 0.71.
		rigidbody.drag = 0.01f + velAir * 0.014f;

		// A constant world-space downward force is added on every step.
		rigidbody.AddForce(Vector3.down * 200000);

		// Local lift is 200 per unit of speed, so 10,000 at velAir 50.
		rigidbody.AddRelativeForce(new Vector3(0, velAir * 200, 0));

		// Thrust pushes along the aircraft's own forward axis: throttle 98 gives 431,200.
		rigidbody.AddRelativeForce(Vector3.forward * power * 20000);

		// Logs the glide force on every physics step.
		print(glideforce);
	}

	/// <summary>
	/// Any contact, on entry or while it lasts, clears flying, and only leaving contact sets it.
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
