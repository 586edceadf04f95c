/*
 * Flies the same kind of jet model from stick and switch inputs. Update copies inputs from the
 * on-screen drag controls (selected by Start) or the keyboard reader, sets the throttle target by
 * stick mode and smooths the throttle. FixedUpdate applies hover or forward-flight forces from
 * those fields. In hover the three torques are fixed rather than scaled by airspeed, and lift
 * follows the throttle target directly. Forward flight thrusts without delay and keeps the glide
 * force inside its own branch.
 */
using UnityEngine;

[System.Serializable()]
public class harrier_test : MonoBehaviour 
	{

    public bool gearDown = true;
	public bool flapDown = true;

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
	
	public GameObject mainCamera;
	
	public WheelCollider nosewheel;
	public WheelCollider leftwheel;
	public WheelCollider mainwheel;
	public WheelCollider rightwheel;
	public ParticleEmitter smoke;
	public GameObject aileronL;
	public GameObject aileronR;
	public GameObject elevator;
	public GameObject rudder;
	public GameObject flapL;
	public GameObject flapR;
	public GameObject nosewheelGroup;
	public GameObject mainwheelGroup;
	public GameObject sidewheelGroup;
	public GameObject nozzleFL;
	public GameObject nozzleBL;
	public GameObject nozzleFR;
	public GameObject nozzleBR;
	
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
	
	public AudioSource audio1;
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

	public int modeNumber;

	/// <summary>
	/// Start forces this false, so input comes from the drag controls and switches unless it is
	/// changed later.
	/// </summary>
	public bool keyControl = false;

	public GUITexture leftControl;
	public GUITexture rightControl;

	public GUIText guiLeft;


public virtual void  Start (){
	throttle=0;

	// A preference of 50 gives sensitivity 1.0; a missing key gives 0.
	rollSens = PlayerPrefs.GetInt("Roll")/50.0f;
	pitchSens = PlayerPrefs.GetInt("Pitch")/50.0f;
	yawSens = PlayerPrefs.GetInt("Yaw")/50.0f;

	modeNumber = PlayerPrefs.GetInt("ModeNumber");

	keyControl = false;
	}

public virtual void  Update (){
	if(keyControl == false){
	controlRightX = DragControlRight.controlRightX;
	controlRightY = DragControlRight.controlRightY;
	controlLeftX = DragControlLeft.controlLeftX;
	controlLeftY = DragControlLeft.controlLeftY;

	flapDown = FlapSwitch.flapDown;
	gearDown = GearSwitch.gearDown;
	}else if (keyControl == true){
	controlRightX = input_keys.keyRightX;
	controlRightY = input_keys.keyRightY;
	controlLeftX = input_keys.keyLeftX;
	controlLeftY = input_keys.keyLeftY;

	flapDown = input_keys.flapDown;
	gearDown = input_keys.gearDown;
	}


// FixedUpdate sets the left-stick target again in each flap branch, except in mode 1.
if(modeNumber == 2) throttleLag = 100+controlLeftY;
// In mode 1 the target follows the right stick's Y; for a mode other than 1 or 2 it is set only in
// FixedUpdate.
if(modeNumber == 1) throttleLag = 100+controlRightY;





	// Smoothing runs per rendered frame, so its rate depends on frame rate: each frame closes 1/80
	// of the gap, taking 0 toward 100 to 1.25 and then about 2.48.
	throttleDiff = throttleLag-throttle;
	throttle += throttleDiff/80.0f;
	power = throttle * 0.25f;
}

public virtual void  FixedUpdate (){
//PHYSICS SECTION

    //Get the air velocity for augmenting aerodynamics
    velAir = rigidbody.velocity.magnitude;

    //Get the pitch for Gliding calculations
    pitch = transform.eulerAngles.x;
    // Maps Euler x to nose-up-positive degrees: 10 becomes -10 and 350 becomes 10.
    if (pitch <= 180) pitch = 0 - pitch; else pitch = 360 - pitch;

if (flapDown == true){

    //Aileron Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.forward * 80 * rollSens* -controlRightX);

    //Elevator Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.left * 80 * pitchSens* -controlRightY);

    //Rudder Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.up * 120 * yawSens* controlLeftX);

    if(modeNumber != 1) throttleLag = 100+controlLeftY;

    // Lift uses the target itself, not the smoothed throttle: a target of 100 gives 200000, the
    // same size as the fixed downward push below, so when level the stick offset from centre
    // decides climb or sink.
    rigidbody.AddRelativeForce (Vector3.up * 2000*throttleLag);
}

if (flapDown == false){

    //Aileron Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.forward * (velAir * 1.6f)* rollSens* -controlRightX);

        // Below height 5 the elevator doubles its torque and more than doubles its vertical force.
        if(transform.position.y < 5){
        //Elevator Augmenting Torque
    	rigidbody.AddRelativeTorque (Vector3.left * (velAir * 2)* pitchSens* -controlRightY);
    	rigidbody.AddRelativeForce (Vector3.up * (velAir * 12)* pitchSens* -controlRightY);
    	}else{
     	//Elevator Augmenting Torque
    	rigidbody.AddRelativeTorque (Vector3.left * (velAir * 1)* pitchSens* -controlRightY);
    	rigidbody.AddRelativeForce (Vector3.up * (velAir * 5)* pitchSens* -controlRightY);
    	}

    //Rudder Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.up * (velAir * 1)* yawSens* controlLeftX);

	if(modeNumber != 1) throttleLag = 100+controlLeftY;

    // Thrust has no start delay or minimum throttle here: throttle 100 gives power 25 and 750000
    // along the nose.
    rigidbody.AddForce (transform.forward * power*30000);

	// Gliding builds only with flaps up; glideforce persists between steps, is clamped at zero,
	// and grows by 5 per step at 30 degrees nose down.
	if(throttle < 10 && flying == true){
	glideforce += (0 - pitch) * 0.5f;
	glideforce += -10;

	if (glideforce < 0) glideforce = 0;
	rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
	}

	}

// Drag grows with speed, starting from 0.005 at rest.
rigidbody.drag = 0.005f + velAir*0.008f;

rigidbody.AddForce (Vector3.down * 200000);

// Speed-based lift along the local up axis, 100 per unit of speed.
rigidbody.AddRelativeForce (new Vector3(0, velAir * 100, 0));

}

public virtual void Main(){}

}
