/*
 * Flies a rigidbody aircraft from two pairs of stick values. Update reads the sticks each frame,
 * from the drag pads or from input_keys, and handles pause and Escape. FixedUpdate turns the
 * sticks into roll, pitch and yaw torques, a lagged throttle, thrust, propeller visuals, engine
 * audio and tailwheel movement. modeNumber decides which stick drives the control surfaces and
 * which drives yaw and throttle. The collision callbacks set flying, which gates gliding force and
 * tailwheel lift. Start loads sensitivities, time scale and mode from PlayerPrefs.
 */
using UnityEngine;
using Random=UnityEngine.Random;

[System.Serializable]
public class camel : MonoBehaviour
{
	public bool rollLeft;
	public bool rollRight;
	public bool pitchUp;
	public bool pitchDown;
	public bool yawLeft;
	public bool yawRight;
	public bool throttleUp;
	public bool throttleDown;
	public float throttle;
	public float power;
	public float velAir;
	public WheelCollider tailwheel;
	public GameObject prop;
	public GameObject propblur;
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevators;
	public GameObject rudder;
	public GameObject mainCamera;
	public bool paused;
	public bool rightsideUp;
	public bool flying;
	public float glideforce;
	public float pitch;
	public float pitchUpStick;
	public float pitchDownStick;
	public float rollRightStick;
	public float rollLeftStick;
	public float yawRightStick;
	public float yawLeftStick;
	public AudioSource audioIdle1;
	public AudioSource audioIdle2;
	public AudioSource audio1;
	public AudioSource audio2;
	public float audioTime = 1.0F;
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
	public int modeNumber;
	public bool keyControl;
	public GUITexture leftControl;
	public GUITexture rightControl;

	public virtual void Start ()
	{
		keyControl = false;
		audio1.volume = 0;
		audioIdle1.volume = 0;
		// Sensitivities are stored as integers, so a stored 50 gives a factor of 1.0 and 100 gives
		// 2.0.
		rollSens = PlayerPrefs.GetInt("Roll") / 50F;
		pitchSens = PlayerPrefs.GetInt("Pitch") / 50F;
		yawSens = PlayerPrefs.GetInt("Yaw") / 50F;
		Vector3 angles = transform.eulerAngles;
		// 345 is the Euler form of -15 degrees about local x. FixedUpdate's pitch conversion turns
		// it into 15.
		angles.x = 345;
		transform.eulerAngles = angles;
		startTime = Time.time;
		throttle = 0;
		throttleLag = 0.0F;
		// A stored 80 gives normal speed, and 40 gives half speed.
		Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80F;
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
	}

	public virtual void Update ()
	{
		// Pausing sets timeScale to 0, which stops FixedUpdate from stepping. The else branch
		// restores timeScale on the first unpaused frame.
		paused = ButtonPause.paused;
		if (!paused)
		{
			Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80F;
			audio1.mute = false;
			audio2.mute = false;
			audioIdle1.mute = false;
			audioIdle2.mute = false;
		}
		else
		{
			Time.timeScale = 0.0F;
			audio1.mute = true;
			audio2.mute = true;
			audioIdle1.mute = true;
			audioIdle2.mute = true;
		}
		if (!paused)
		{
			// Sticks only refresh while unpaused. Start sets keyControl false, so the key branch
			// runs only if it is set elsewhere.
			if (keyControl==false)
			{
				controlRightX = DragControlRight.controlRightX;
				controlRightY = DragControlRight.controlRightY;
				controlLeftX = DragControlLeft.controlLeftX;
				controlLeftY = DragControlLeft.controlLeftY;
			}
			else
			{
				// Hides the on-screen pads while keys drive the plane.
				leftControl.active = false;
				rightControl.active = false;
				controlRightX = input_keys.keyRightX;
				controlRightY = input_keys.keyRightY;
				controlLeftX = input_keys.keyLeftX;
				controlLeftY = input_keys.keyLeftY;
				leftControl.guiTexture.active = false;
				rightControl.guiTexture.active = false;
			}
		}
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// Escape loads scene 0 even while paused.
			Application.LoadLevel(0);
		}
	}

	public virtual void FixedUpdate ()
	{
		velAir = rigidbody.velocity.magnitude;
		pitch = transform.eulerAngles.x;
		// Maps eulerAngles.x (0 to 360) to a signed pitch. For example, 345 gives 15 and 10 gives
		// -10.
		if (pitch > 180)
		{
			pitch = 360 - pitch;
		}
		else
		{
			pitch = 0 - pitch;
		}
		if (modeNumber==1)
		{
			// Every torque scales with velAir, so the controls have no authority at rest.
			rigidbody.AddRelativeTorque(Vector3.forward * velAir * 7 * rollSens * -controlLeftX);
			rigidbody.AddRelativeTorque(Vector3.left * velAir * 4 * pitchSens * -controlLeftY);
			// Pitch input also pushes directly along local up, as well as turning the plane.
			rigidbody.AddRelativeForce(Vector3.up * velAir * 4 * pitchSens * -controlLeftY);
			rigidbody.AddRelativeTorque(Vector3.up * velAir * 3.2F * yawSens * controlRightX);
			// Steering shrinks as speed rises, and the guard avoids dividing by zero. For example,
			// velAir 3 with stick -10 gives 5 degrees.
			if (velAir > 0) tailwheel.steerAngle = 1.5F / velAir * -controlRightX;
			// The throttle target is 100 plus the stick Y, so a centred stick gives 100.
			throttleLag = 100 + controlRightY;
		}
		if (modeNumber==2)
		{
			rigidbody.AddRelativeTorque(Vector3.forward * velAir * 7 * rollSens * -controlRightX);
			rigidbody.AddRelativeTorque(Vector3.left * velAir * 4 * pitchSens * -controlRightY);
			rigidbody.AddRelativeForce(Vector3.up * velAir * 4 * pitchSens * -controlRightY);
			rigidbody.AddRelativeTorque(Vector3.up * velAir * 3.2F * yawSens * controlLeftX);
			if (velAir > 0) tailwheel.steerAngle = 1.5F / velAir * -controlLeftX;
			throttleLag = 100 + controlLeftY;
		}
		throttleDiff = throttleLag - throttle;
		// Each step closes 1/80 of the gap. From 0 toward 100, throttle reaches 1.25, then about
		// 2.48.
		throttle += throttleDiff / 80F;
		power = throttle * 0.22F;
		Vector3 angles = prop.transform.localEulerAngles;
		// The prop turns 40 + throttle×3333 degrees each step.
		angles.x = prop.transform.localEulerAngles.x - (40 + throttle * 3333);
		prop.transform.localEulerAngles = angles;
		// The solid prop fades as throttle rises, down to a floor of 0.035. The blur alpha is
		// throttle/170, capped at 0.35, which is reached at throttle 59.5.
		prop.renderer.material.color = new Color(0, 0, 0, (40 - throttle) * 0.1F);
		Color color = propblur.renderer.material.color;
		color.a = throttle / 170;
		propblur.renderer.material.color = color;
		if (propblur.renderer.material.color.a > 0.35F)
		{
			color = propblur.renderer.material.color;
			color.a = .35F;
			propblur.renderer.material.color = color;
		}
		if (prop.renderer.material.color.a < 0.035F)
		{
			color = prop.renderer.material.color;
			color.a = .035F;
			prop.renderer.material.color = color;
		}
		// The sounds restart every 2.5 s. If the first source is still playing, the second starts
		// so that the loops overlap.
		audioTime += Time.deltaTime;
		if (audioTime >= 2.5F)
		{
	    	if (audio1.isPlaying)
	    	{
				audio2.Play();
	    	}
	    	else
	        {
	        	audio1.Play();
	        }
	    	if (audioIdle1.isPlaying)
	    	{
				audioIdle2.Play();
	    	}
	    	else
	        {
	        	audioIdle1.Play();
	        }
			audioTime = 0;
		}
		// Audio follows the unsmoothed target throttleLag. At 100, audio1 pitch is about 1.31 and
		// volume is 0.6, while idle volume reaches 0 near 96.
		audio1.pitch = 0.6F + throttleLag / 140;
		audio1.volume = 0.1F + throttleLag / 200;
		audioIdle1.pitch = 1.0F + throttleLag / 140;
		audioIdle1.volume = 0.8F - throttleLag / 120;
		audio2.pitch = audio1.pitch;
		audio2.volume = audio1.volume;
		audioIdle2.pitch = audioIdle1.pitch;
		audioIdle2.volume = audioIdle1.volume;
		if (modeNumber==1)
		{
			// Deflection is written straight into a small quaternion component, in proportion to
			// the stick.
			Quaternion rotation = aileronR.transform.localRotation;
			rotation.x = 0.003F * controlLeftX;
			aileronR.transform.localRotation = rotation;
			rotation = aileronL.transform.localRotation;
			rotation.x = 0.003F * -controlLeftX;
			aileronL.transform.localRotation = rotation;
			rotation = elevators.transform.localRotation;
			rotation.x = 0.0025F * -controlLeftY;
			elevators.transform.localRotation = rotation;
			rotation = rudder.transform.localRotation;
			rotation.y = -0.0025F * controlRightX;
			rudder.transform.localRotation = rotation;
		}
		if (modeNumber==2)
		{
			Quaternion rotation = aileronR.transform.localRotation;
			rotation.x = 0.003F * controlRightX;
			aileronR.transform.localRotation = rotation;
			rotation = aileronL.transform.localRotation;
			rotation.x = 0.003F * -controlRightX;
			aileronL.transform.localRotation = rotation;
			rotation = elevators.transform.localRotation;
			rotation.x = 0.0025F * -controlRightY;
			elevators.transform.localRotation = rotation;
			rotation = rudder.transform.localRotation;
			rotation.y = -0.0025F * controlLeftX;
			rudder.transform.localRotation = rotation;
		}
		// Counts as upright when roll z is within 90 degrees of level.
		if (transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270)
		{
			rightsideUp = true;
		}
		else
		{
			rightsideUp = false;
		}
		// Applies a fixed pitch torque when falling faster than 40 with throttle under 10 and x
		// between 160 and 360. The sign flips when inverted.
		if (rigidbody.velocity.y < -40 && throttle < 10)
		{
			if (Mathf.Abs(transform.eulerAngles.x - 270) < 110)
			{
				if (rightsideUp)
				{
					rigidbody.AddRelativeTorque(30000, 0, 0);
				}
				else
				{
					rigidbody.AddRelativeTorque(-30000, 0, 0);
				}
			}
		}
		// On the ground above speed 20 and throttle 50, pulling back raises the tailwheel 0.02 per
		// step up to -0.05. Otherwise y changes by (y-0.7)×0.005; for example, -0.5 moves by
		// -0.006 toward -0.7.
		if (flying == false && velAir > 20 && throttle > 50)
		{
			// && binds tighter than ||, so each mode tests only its own throttle stick.
			if (modeNumber==1 && controlLeftY < -1 || modeNumber==2 && controlRightY < -1)
			{
				if (tailwheel.transform.localPosition.y < -0.05F)
				{
					Vector3 position = tailwheel.transform.localPosition;
					position.y = tailwheel.transform.localPosition.y + 0.02F;
					tailwheel.transform.localPosition = position;
				}
			}
			else
			{
				if (tailwheel.transform.localPosition.y > -0.7F)
				{
					Vector3 position = tailwheel.transform.localPosition;
					position.y = tailwheel.transform.localPosition.y + (tailwheel.transform.localPosition.y - 0.7F) * 0.005F;
					tailwheel.transform.localPosition = position;
				}
			}
		}
		else
		{
			// In the air, or below take-off speed or throttle, the tailwheel rises 0.01 per step
			// up to 0.1.
			if (tailwheel.transform.localPosition.y < 0.1F)
			{
				Vector3 position = tailwheel.transform.localPosition;
				position.y = tailwheel.transform.localPosition.y + 0.01F;
				tailwheel.transform.localPosition = position;
			}
		}
		if (throttle < 10 && flying)
	    {
		    // glideforce builds across steps and is never reset here. Each step adds -0.6×pitch -
		    // 10, floored at 0; for example, pitch -30 adds 8.
		    glideforce += (0 - pitch) * 0.6F;
			glideforce += -10;
			if (glideforce < 0)
			{
			    glideforce = 0;
			}
			rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
	    }
		// Drag grows with speed; at 50 it is 2.02.
		rigidbody.drag = 0.02F + velAir * 0.04F;
		// A constant world-down force is opposed by a local-up lift of 200×velAir.
		rigidbody.AddForce(Vector3.down * 200000);
		rigidbody.AddRelativeForce(0, velAir * 200, 0);
		// Thrust waits 2 s after Start and needs throttle above 2. At throttle 100, power is 22,
		// which gives 352000.
		if (Time.time - startTime > 2 && throttle > 2)
	    {
			rigidbody.AddRelativeForce(Vector3.forward * power * 16000);
	    }
	}

	/// <summary>
	/// Any contact clears flying, and only OnCollisionExit sets it. So flying stays false until the
	/// first contact ends.
	/// </summary>
	public virtual void OnCollisionEnter ()
	{
		flying = false;
	}

	public virtual void OnCollisionStay ()
	{
		flying = false;
	}

	public virtual void OnCollisionExit ()
	{
		flying = true;
	}

	public virtual void Main ()
	{
	}
}
