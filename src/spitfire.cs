using UnityEngine;

/// <summary>
/// Flight model for one plane. Forces are scaled by airspeed and applied every physics step, and
/// the gear animates one small step per frame.
/// </summary>
[System.Serializable]
public class spitfire : MonoBehaviour 
{
	//this object is attached to spitfire, no colliders, rigid body (drag 0, angular drag 1, no gravity, 50 mass)
	
	public bool rollLeft = false; //key controls
	public bool rollRight = false;
	public bool pitchUp = false;
	public bool pitchDown = false;
	public bool yawLeft = false;
	public bool yawRight = false;
	
	public bool throttleUp = false;
	public bool throttleDown = false;
	
	public float throttle = 0; //0 - 100, input variable
	public float power = 0; //output variable from throttle, = throttle * 0.22
	public float velAir = 0; //velocity based on rigidbody.velocity.magnitude, used heavily
	
	public GameObject mainCamera;
	
	public WheelCollider tailwheel; //wheel colliders on geometry
	public WheelCollider leftwheel;
	public WheelCollider rightwheel;
	
	public GameObject tailwheelGroup; //the split meshes that are subsets of the geometry (for rotating the hinged wheels)
	public GameObject leftwheelGroup;
	public GameObject rightwheelGroup;
	
	public GameObject prop; //propellor mesh
	public GameObject propblur; //propellor effect
	
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevators;
	public GameObject rudder;
	public GameObject flapL;
	public GameObject flapR;
	
	public bool paused;
	
	public bool rightsideUp; //roll over variables
	
	public float glideforce; //glide variables
	
	public bool flying = false;
	
	public float pitch;
	
	public float pitchUpStick; //stick controls
	public float pitchDownStick;
	public float rollRightStick;
	public float rollLeftStick;
	
	public float yawRightStick;
	public float yawLeftStick;
	
	public bool gearDown = true; //flap and gear toggle flags
	public bool flapDown = true;
	
	public float wheelRot = 0f;
	
	//audio
	public AudioSource audioIdle1; //sounds alternate with the other source every 2.5 seconds
	public AudioSource audioIdle2;
	public AudioSource audio1;
	public AudioSource audio2;
	public float audioTime = 1;
	
	//player input (from touchscreen or keys)
	public float controlRightX;
	public float controlRightY;
	public float controlLeftX;
	public float controlLeftY;
	
	public float rollSens;
	public float pitchSens;
	public float yawSens;
	
	public float startTime;
	
	public GUIText guiLeft; //arrows around each control
	
	public float throttleLag;
	public float throttleDiff;
	
	public int modeNumber = 0;
	
	public bool keyControl = false;

	public GUITexture leftControl;
	public GUITexture rightControl;

	//initialisation
	public virtual void Start () 
	{
		keyControl = false;

		//audio levels init
		audio1.volume = 0f;
		audioIdle1.volume = 0f;

		//gets the control sensitivities
		rollSens = PlayerPrefs.GetInt("Roll")/50F;
		// A stored 50 gives sensitivity 1.0. A missing key reads as 0, which gives zero control
		// torque on that axis.
		pitchSens = PlayerPrefs.GetInt("Pitch")/50F;
		yawSens = PlayerPrefs.GetInt("Yaw")/50F;

		//init throttle vars
		throttle = 0;
		throttleLag = 0;

		//init gear to be up and flaps to be down
		gearDown = false;
		flapDown = true;

		//container to check spawn time, for powering the plane long enough after spawning
		startTime = Time.time;

		//physics speed adjusted from 0.25 to 2.5 (to account for lower integers in menu selection) 
		//(PlayerPrefs method was the only way to communicate menu info to this level)
		Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed")/80F;
		
		// Only 1 and 2 are handled. Any other value animates no surfaces, applies no control
		// torque and leaves throttleLag at 0.
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
	}
	
	//update deals with input and output, i.e. audio, visuals, functions related to control interaction
	public virtual void Update () 
	{
		paused = ButtonPause.paused;
		
		if (!paused)
		{
			// Read again every unpaused frame, so leaving pause restores the menu speed.
			Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed")/80F;
			audio1.mute = false;
	        audio2.mute = false;
	        audioIdle1.mute = false;
	        audioIdle2.mute = false;
		}
		else
		{
			// At time scale 0 FixedUpdate stops running, so forces, throttle easing and audio
			// switching all freeze.
			Time.timeScale = 0;
			audio1.mute = true;
	        audio2.mute = true;
	        audioIdle1.mute = true;
	        audioIdle2.mute = true;
		}
				
		//input position mapping   
		if ((!paused) && (!keyControl))
		{
			controlRightX = DragControlRight.controlRightX;
			controlRightY = DragControlRight.controlRightY;
			controlLeftX = DragControlLeft.controlLeftX;
			controlLeftY = DragControlLeft.controlLeftY;
			
			flapDown = FlapSwitch.flapDown;
			gearDown = GearSwitch.gearDown;
		}
		
		//turn off screen controls if keyboard control used
		if ((!paused) && (keyControl))
		{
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

		//quit demo
		if ( Input.GetKeyDown(KeyCode.Escape) )
			Application.LoadLevel(0);  
		
		float tempFloat;
		Vector3 tempVector;
		Quaternion tempQuat;
			
		//control surface animation (applied to game objects)
		if (modeNumber == 1)
		{
			// Mode 1: the left stick rolls and pitches, the right stick yaws and sets throttle.
			// Mode 2 swaps the sticks.
			tempFloat = 0.20F * controlLeftX;
			tempVector = aileronR.transform.localEulerAngles;
			tempVector.x = tempFloat;
			aileronR.transform.localEulerAngles = tempVector;
		
			tempFloat = 0.20F * -controlLeftX;
			tempVector = aileronL.transform.localEulerAngles;
			tempVector.x = tempFloat;
			aileronL.transform.localEulerAngles = tempVector;
		
			tempFloat = 0.20F * -controlLeftY;
			tempVector = elevators.transform.localEulerAngles;
			tempVector.x = tempFloat;
			elevators.transform.localEulerAngles = tempVector;
		
			// This writes the raw quaternion component. The small factor keeps it small: an input
			// of 100 gives 0.25.
			tempFloat = 0.0025F * -controlRightX;
			tempQuat = rudder.transform.localRotation;
			tempQuat.y = tempFloat;
			rudder.transform.localRotation = tempQuat;
			
			// The tail wheel only turns with the rudder while on the ground.
			if (!flying)
			{
				tempFloat = 0.0025F * -controlRightX;
				tempQuat = tailwheelGroup.transform.localRotation;
				tempQuat.y = tempFloat;
				tailwheelGroup.transform.localRotation = tempQuat;
			}
		
		}
			
		if (modeNumber == 2)
		{
			tempFloat = 0.20F * controlRightX;
			tempVector = aileronR.transform.localEulerAngles;
			tempVector.x = tempFloat;
			aileronR.transform.localEulerAngles = tempVector;
		
			tempFloat = 0.20F * -controlRightX;
			tempVector = aileronL.transform.localEulerAngles;
			tempVector.x = tempFloat;
			aileronL.transform.localEulerAngles = tempVector;
		
			tempFloat = 0.20F * -controlRightY;
			tempVector = elevators.transform.localEulerAngles;
			tempVector.x = tempFloat;
			elevators.transform.localEulerAngles = tempVector;
		
			tempFloat = 0.0025F * -controlLeftX;
			tempQuat = rudder.transform.localRotation;
			tempQuat.y = tempFloat;
			rudder.transform.localRotation = tempQuat;
		
			if (!flying)
			{
				tempFloat = 0.0025F * -controlLeftX;
				tempQuat = tailwheelGroup.transform.localRotation;
				tempQuat.y = tempFloat;
				tailwheelGroup.transform.localRotation = tempQuat;
			}
		}
	
		if ((flapDown) && (!paused))
		{
			// Flaps snap straight to their angle with no easing.
			tempFloat = -30;
			tempVector = flapL.transform.localEulerAngles;
			tempVector.x = tempFloat;
			flapL.transform.localEulerAngles = tempVector;
		
			tempFloat = -30;
			tempVector = flapR.transform.localEulerAngles;
			tempVector.x = tempFloat;
			flapR.transform.localEulerAngles = tempVector;
		}
	
		if ((!flapDown) && (!paused))
		{
			tempFloat = 0;
			tempVector = flapL.transform.localEulerAngles;
			tempVector.x = tempFloat;
			flapL.transform.localEulerAngles = tempVector;
		
			tempFloat = 0;
			tempVector = flapR.transform.localEulerAngles;
			tempVector.x = tempFloat;
			flapR.transform.localEulerAngles = tempVector;
		}
			
		//NOTE: WHEELs are linked to localRotation.x -> localRotation becomes = 0.70, stops looking like a wheel		
		//bottom rotation = 0.70
		//home rotation = 0
		//time to change: 0.01 increments
			
		if ((gearDown) && (!paused))
		{		
			// The tail wheel group's x component marks the gear state for all three wheels. Each
			// frame moves 0.01, so a full swing from 0 takes about 71 frames. The speed depends on
			// frame rate.
			if (tailwheelGroup.transform.localRotation.x < 0.705f)
			{
				tempFloat = tailwheelGroup.transform.localRotation.x + 0.01f;
				tempQuat = tailwheelGroup.transform.localRotation;
				tempQuat.x = tempFloat;
				tailwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = leftwheelGroup.transform.localRotation.z - 0.01f;
				tempQuat = leftwheelGroup.transform.localRotation;
				tempQuat.z = tempFloat;
				leftwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = leftwheelGroup.transform.localRotation.y - 0.002f;
				tempQuat = leftwheelGroup.transform.localRotation;
				tempQuat.y = tempFloat;
				leftwheelGroup.transform.localRotation = tempQuat;
				
				tempFloat = leftwheelGroup.transform.localRotation.x + 0.002f;
				tempQuat = leftwheelGroup.transform.localRotation;
				tempQuat.x = tempFloat;
				leftwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = rightwheelGroup.transform.localRotation.z + 0.01f;
				tempQuat = rightwheelGroup.transform.localRotation;
				tempQuat.z = tempFloat;
				rightwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = rightwheelGroup.transform.localRotation.y + 0.002f;
				tempQuat = rightwheelGroup.transform.localRotation;
				tempQuat.y = tempFloat;
				rightwheelGroup.transform.localRotation = tempQuat;
				
				tempFloat = rightwheelGroup.transform.localRotation.x + 0.002f;
				tempQuat = rightwheelGroup.transform.localRotation;
				tempQuat.x = tempFloat;
				rightwheelGroup.transform.localRotation = tempQuat;
			
				//tires compress during innitial 20% of the roll (not during rest due to rotation)
				tailwheel.transform.Translate(Vector3.up * 0.01f);
				leftwheel.transform.Translate(Vector3.up * 0.0144f);
				rightwheel.transform.Translate(Vector3.up * 0.0144f);
			}
		}
			
		if ((!gearDown) && (!paused))
		{
			if (tailwheelGroup.transform.localRotation.x > 0)
			{
				tempFloat = tailwheelGroup.transform.localRotation.x - 0.01f;
				tempQuat = tailwheelGroup.transform.localRotation;
				tempQuat.x = tempFloat;
				tailwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = leftwheelGroup.transform.localRotation.z + 0.01f;
				tempQuat = leftwheelGroup.transform.localRotation;
				tempQuat.z = tempFloat;
				leftwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = leftwheelGroup.transform.localRotation.y + 0.002f;
				tempQuat = leftwheelGroup.transform.localRotation;
				tempQuat.y = tempFloat;
				leftwheelGroup.transform.localRotation = tempQuat;
				
				tempFloat = leftwheelGroup.transform.localRotation.x - 0.002f;
				tempQuat = leftwheelGroup.transform.localRotation;
				tempQuat.x = tempFloat;
				leftwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = rightwheelGroup.transform.localRotation.z - 0.01f;
				tempQuat = rightwheelGroup.transform.localRotation;
				tempQuat.z = tempFloat;
				rightwheelGroup.transform.localRotation = tempQuat;
			
				tempFloat = rightwheelGroup.transform.localRotation.y - 0.002f;
				tempQuat = rightwheelGroup.transform.localRotation;
				tempQuat.y = tempFloat;
				rightwheelGroup.transform.localRotation = tempQuat;
				
				tempFloat = rightwheelGroup.transform.localRotation.x - 0.002f;
				tempQuat = rightwheelGroup.transform.localRotation;
				tempQuat.x = tempFloat;
				rightwheelGroup.transform.localRotation = tempQuat;
			
				tailwheel.transform.Translate(Vector3.up * -0.01f);
				leftwheel.transform.Translate(Vector3.up * -0.0144f);
				rightwheel.transform.Translate(Vector3.up * -0.0144f);
			}
		}

		
	}
	
	public virtual void FixedUpdate ()
	{
		velAir = rigidbody.velocity.magnitude;
		
		// This maps eulerAngles.x so that positive means nose up: 350 becomes 10, and 20 becomes
		// -20.
		pitch = transform.eulerAngles.x;
		if (pitch > 180)
			pitch = 360 - pitch;
		else
			pitch = 0 - pitch;
		
		//the vertical stabilizers are on the middle of the geometry, so unlike the flaps and ailerons, torques applied to the plane 
		//result in immediate movement (no delay due to control surfaces)
		
		//changed the order of if statements to precedence from one mode to the other -- multi-touch messed up using the proper setup
		if (modeNumber == 1)
		{
			// Every control torque scales with velAir, so a plane at rest cannot be turned by the
			// sticks.
			rigidbody.AddRelativeTorque(Vector3.forward * velAir * 2.2f * rollSens * -controlLeftX);
			rigidbody.AddRelativeTorque(Vector3.left * velAir * 1 * pitchSens * -controlLeftY);
			rigidbody.AddRelativeForce(Vector3.up * velAir * 1 * pitchSens * -controlLeftY);
			rigidbody.AddRelativeTorque(Vector3.up * velAir * 2 * yawSens * controlRightX);
			
			// Steering falls off with speed. At velAir 3 the angle is 0.5 per unit of input.
			if (velAir > 0) tailwheel.steerAngle = 1.5f/velAir * -controlRightX;
			
			// A centred stick gives 100, and a stick Y of -100 gives 0.
			throttleLag = 100 + controlRightY;
		}
		
		if (modeNumber == 2)
		{
			rigidbody.AddRelativeTorque(Vector3.forward * velAir * 2.2f * rollSens * -controlRightX);
			rigidbody.AddRelativeTorque(Vector3.left * velAir * 1 * pitchSens * -controlRightY);
			rigidbody.AddRelativeForce(Vector3.up * velAir * 1 * pitchSens * -controlRightY);
			rigidbody.AddRelativeTorque(Vector3.up * velAir * 2 * yawSens * controlLeftX);
			
			if (velAir > 0) tailwheel.steerAngle = 1.5f/velAir * -controlLeftX;
			
			throttleLag = 100 + controlLeftY;
		}
		
		throttleDiff = throttleLag - throttle;
		// Throttle closes 1/80 of the gap each physics step. From 0 toward 100, the first step
		// adds 1.25.
		throttle += throttleDiff/80;
		
		power = throttle * 0.22f;
		
		float tempFloat;
		Vector3 tempVector;
		Color tempColor;
	
		// The propeller turns by 40 + throttle*3333 degrees per step.
		tempFloat = prop.transform.localEulerAngles.z - (40 + throttle*3333);
		tempVector = prop.transform.localEulerAngles;
		tempVector.z = tempFloat;
		prop.transform.localEulerAngles = tempVector;
	
		// Alpha falls as throttle rises. The 0.035 floor below takes over from about throttle
		// 39.7, and the blur reaches its 0.35 cap at about throttle 59.5.
		prop.renderer.material.color = new Color(0, 0, 0, (40-throttle)*0.1f);
		tempFloat = throttle/170;
		tempColor = propblur.renderer.material.color;
		tempColor.a = tempFloat;
		propblur.renderer.material.color = tempColor;
					
		if (propblur.renderer.material.color.a > 0.35f)
		{
			tempFloat = 0.35f;
			tempColor = propblur.renderer.material.color;
			tempColor.a = tempFloat;
			propblur.renderer.material.color = tempColor;
		}
	
		if (prop.renderer.material.color.a < 0.035f)
		{
			tempFloat = 0.035f;
			tempColor = prop.renderer.material.color;
			tempColor.a = tempFloat;
			prop.renderer.material.color = tempColor;
		}
	
		// Inside FixedUpdate, deltaTime is the fixed step. Starting at 1, the first switch happens
		// after 1.5 s.
		audioTime += Time.deltaTime;
	
		if (audioTime >= 2.5f)
		{
	       if (audio1.isPlaying == true)
	            audio2.Play();
	        else
	            audio1.Play();
	        
	        if (audioIdle1.isPlaying == true)
	            audioIdle2.Play();
	        else
	            audioIdle1.Play();
	        
	        audioTime = 0;
		}
		
		//audio function -> changes the pitch of the sound depending on throttle navigation
		audio1.pitch = 0.6f + throttleLag/120;
		audio1.volume = 0.1f + throttleLag/200;
		
		audioIdle1.pitch = 1 + throttleLag/80;
		audioIdle1.volume = 0.8f - throttleLag/120;
		
		// The alternate sources copy the settings so that switching does not jump in pitch or
		// level.
		audio2.pitch = audio1.pitch;
		audio2.volume = audio1.volume;
		
		audioIdle2.pitch = audioIdle1.pitch;
		audioIdle2.volume = audioIdle1.volume;
		
		//checks if plane is not rightside up (on its side or roof)
		if ((transform.eulerAngles.z > 90) && (transform.eulerAngles.z < 270))
		{
			rightsideUp = false;
		}
		else
		{
			rightsideUp = true;
		}
		
		//anti-flipping -> when falling fast with low throttle, adds relative torque around the pitch axis
		if ((rigidbody.velocity.y < -40) && (throttle < 10))
		{
			if ((Mathf.Abs(transform.eulerAngles.x - 270) < 110))
			{
				if (rightsideUp)
				{
					rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0));
				}
				else
				{
					rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0));
				}
			}
		}

		//moves the tailwheel up or down depending on ground contact, speed, throttle and pitch input
		//also aids in the retracting of the gear tire
		if ((!flying) && (velAir > 20) && (throttle > 50))
		{
			if (((modeNumber == 2) && (controlRightY < -1)) || ((modeNumber == 1) && (controlLeftY < -1)))
			{			
				if (tailwheel.transform.localPosition.y < -0.05f)
				{
					tempFloat = tailwheel.transform.localPosition.y + 0.02f;
					tempVector = tailwheel.transform.localPosition;
					tempVector.y = tempFloat;
					tailwheel.transform.localPosition = tempVector;
				}
			}
			else
			{
				if (tailwheel.transform.localPosition.y > -1)
				{
					tempFloat = tailwheel.transform.localPosition.y + (tailwheel.transform.localPosition.y - 1.5f) * 0.005f;
					tempVector = tailwheel.transform.localPosition;
					tempVector.y = tempFloat;
					tailwheel.transform.localPosition = tempVector;
				}
			}
		}
		else
		{
			// Slow, airborne or low throttle: the tail wheel returns 0.01 per step up to -0.3.
			if (tailwheel.transform.localPosition.y < -0.3f)
			{
				tempFloat = tailwheel.transform.localPosition.y + 0.01f;
				tempVector = tailwheel.transform.localPosition;
				tempVector.y = tempFloat;
				tailwheel.transform.localPosition = tempVector;
			}
		}
		
		//flaps -> add extra upward force while lowered
		if (flapDown)
		{
			// This is added on top of the base lift of velAir*200, so lowered flaps roughly double
			// lift.
			rigidbody.AddRelativeForce(new Vector3(0, velAir*210, 0));
		}
		
		//"gliding" -> with low throttle in the air, adds forward force that grows as the nose points down
		if ((throttle < 10) && (flying))
		{
			// glideforce accumulates and is never reset here. Each step adds -pitch*0.5 - 10, so
			// it only grows with the nose more than 20° down: at -30 it grows by 5 per step.
			glideforce += (0 - pitch) * 0.5f;
			glideforce += -10;
			if (glideforce < 0)
				glideforce = 0;
				
			rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
		}
					
		//drag is directly proportional to velocity (used to be relative torque, but computer decided against this)
		rigidbody.drag = 0.01f + velAir*0.014f;
		
		//gravitational acceleration applied differently, as objects do not move independent of mass
		//NOTE THAT real gravity is applied by the engine to the WHOLE object, just with the rigidbody weight defined (not real)
		rigidbody.AddForce(Vector3.down * 200000);
		
		//lift is essentially an arbitrary amount right now, equalized so that it does not center out at 0 velocity or maximum
		rigidbody.AddRelativeForce(new Vector3(0, velAir*200, 0));
		
		//power applied after 2 seconds from spawn, only if throttle > 2
		//100 as maximum throttle adds 0.22 * 100 = 22 -> 20000 * 22 = 440000 force in the forward direction (it is very powerful)
		if ((Time.time - startTime > 2) && (throttle > 2))
		{
			// Time.time is scaled time, so the 2 s delay stretches with the physics speed setting.
			rigidbody.AddRelativeForce(Vector3.forward * power * 20000);
		}
		
	}
	
	//the three next functions detect collision -> when there is collision the flying flag is set to false until collision ends
	public virtual void OnCollisionEnter ()
	{
		// Any contact counts, not only the ground. Stay resets the flag if Exit fires while
		// another contact remains.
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
}
