/*
 * Drives a jet aircraft model from stick and switch inputs. Update copies the current inputs from
 * either the on-screen drag controls or the keyboard reader into fields, applies pause and time
 * scale, and animates the control surfaces and landing gear. FixedUpdate turns those same fields
 * into forces and torques on the rigidbody. The two methods share state only through fields, so
 * each physics step acts on whatever the latest Update stored. Flaps down selects hover lift from
 * the smoothed throttle; flaps up selects forward flight with thrust, a stabilising torque and,
 * together with the collision-driven flying flag, a glide force.
 */
using UnityEngine;

[System.Serializable()]
public class harrier_old : MonoBehaviour {

/// <summary>
/// Start overwrites both flags, and Update then replaces them every frame from the selected input
/// source.
/// </summary>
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

/// <summary>
/// Smoothed thrust level that FixedUpdate eases toward throttleLag; power is a quarter of it.
/// </summary>
public float throttle;
public float power;
public float velAir;

public GameObject mainCamera;

public WheelCollider nosewheel;
public WheelCollider leftwheel;
public WheelCollider mainwheel;
public WheelCollider rightwheel;
public GameObject aileronL;
public GameObject aileronR;
public GameObject elevator;
public GameObject rudder;
public GameObject flapL;
public GameObject flapR;
public GameObject nosewheelGroup;
public GameObject mainwheelGroup;
public GameObject sidewheelGroup;

public bool paused;

public bool rightsideUp;
public bool flying;

/// <summary>
/// Nose-up-positive pitch in degrees, rebuilt every physics step from the Euler x angle.
/// </summary>
public float pitch;

public float pitchUpStick;
public float pitchDownStick;
public float rollRightStick;
public float rollLeftStick;
public float yawRightStick;
public float yawLeftStick;

public AudioSource audio1;
/// <summary>
/// Carries over between physics steps while gliding; only the clamp at zero ever pulls it back.
/// </summary>
public float glideforce;

public float controlRightX;
public float controlRightY;
public float controlLeftX;
public float controlLeftY;

public float rollSens;
public float pitchSens;
public float yawSens;

public float startTime;

/// <summary>
/// Throttle target, 100 plus the left stick's Y, set inside the flap branches of FixedUpdate.
/// </summary>
public float throttleLag;
public float throttleDiff;

/// <summary>
/// Stick layout from preferences: 1 puts roll and pitch surfaces on the left stick, 2 on the right;
/// any other value skips the surface animation and the flaps-up flight forces.
/// </summary>
public int modeNumber;

/// <summary>
/// Start sets this true, so Update takes the keyboard branch unless something sets it false
/// afterwards.
/// </summary>
public bool keyControl;

public GUITexture leftControl;
public GUITexture rightControl;


public virtual void  Start (){
	keyControl = true;

	audio1.volume = 0.0f;

	throttle=0;
	throttleLag=0;

	gearDown=false;
	flapDown=true;

	// Integer preferences are scaled so that 50 gives sensitivity 1.0 and 100 gives 2.0; a missing
	// key reads as 0 and removes that axis's augmenting torque.
	rollSens = PlayerPrefs.GetInt("Roll")/50.0f;
	pitchSens = PlayerPrefs.GetInt("Pitch")/50.0f;
	yawSens = PlayerPrefs.GetInt("Yaw")/50.0f;

	// Reference point for the two-second thrust hold-off in FixedUpdate.
	startTime = Time.time;

	// A physics speed of 80 gives time scale 1.0 and 40 gives 0.5; Update re-applies this every
	// frame.
	Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed")/80.0f;

	modeNumber = PlayerPrefs.GetInt("ModeNumber");

}

public virtual void  Update (){
	// Pause comes from a static flag read each frame, not from state kept here.
	paused = ButtonPause.paused;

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
	
	// The on-screen stick graphics are switched off while the keyboard drives input.
	leftControl.guiTexture.active = false;
	rightControl.guiTexture.active = false;
	}

	if(paused == false){
		// Re-applied on every unpaused frame so leaving pause restores the preferred speed; a time
		// scale of 0 while paused also stops FixedUpdate.
		Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed")/80.0f;
		audio1.mute = false;
	}else{
		Time.timeScale = 0;
		audio1.mute = true;
	}

    // Escape returns to the first scene in the build list.
    if (Input.GetKeyDown (KeyCode.Escape)) Application.LoadLevel (0);

	//CONTROL SURFACE SECTION

	if(modeNumber == 1){

	//Aileron Rolls
	Vector3 aileronRAngles = aileronR.transform.localEulerAngles;
	// The Euler x angle is overwritten with an absolute value rather than added to, so deflection
	// tracks the stick directly: a stick value of 1 gives 0.3 on the right aileron and -0.3 on the
	// left.
	aileronRAngles.x = 0.3f * controlLeftX;
	aileronR.transform.localEulerAngles = aileronRAngles;

	Vector3 aileronLAngles = aileronL.transform.localEulerAngles;
	aileronLAngles.x = -0.3f * controlLeftX;
	aileronL.transform.localEulerAngles = aileronLAngles;

    //Elevator Pitch
    Quaternion elevatorRotation = elevator.transform.localRotation;
    // Elevator and rudder write raw quaternion components rather than angles, which is why these
    // factors are so small; the other components keep their earlier values.
    elevatorRotation.x = -0.0015f * controlLeftY;
    elevator.transform.localRotation = elevatorRotation;

    //Rudder Yaw
    Quaternion rudderRotation = rudder.transform.localRotation;
    rudderRotation.y = -0.002f * controlRightX;
    rudder.transform.localRotation = rudderRotation;

    // Nose wheel steering follows the rudder stick only below height 2, while the collision flag
    // says not flying and gearDown is false.
    if(transform.position.y < 2 && flying == false && gearDown == false)
	    {
	    //Rudder Turn Necessary because nose wheel doesn't turn by itself like actual planes
	    Quaternion nosewheelRotation = nosewheelGroup.transform.localRotation;
	    nosewheelRotation.y = 0.002f * controlRightX;
	    nosewheelGroup.transform.localRotation = nosewheelRotation;
	    }
	} 

	// Mode 2 mirrors mode 1 with the sticks swapped: roll and pitch come from the right stick,
	// rudder and nose wheel from the left.
	if(modeNumber == 2){
	//Aileron Rolls
	Vector3 aileronRAngles = aileronR.transform.localEulerAngles;
	aileronRAngles.x = 0.3f * controlRightX;
	aileronR.transform.localEulerAngles = aileronRAngles;

	Vector3 aileronLAngles = aileronL.transform.localEulerAngles;
	aileronLAngles.x = -0.3f * controlRightX;
	aileronL.transform.localEulerAngles = aileronLAngles;

    //Elevator Pitch
    Quaternion elevatorRotation = elevator.transform.localRotation;
    elevatorRotation.x = -0.0015f * controlRightY;
    elevator.transform.localRotation = elevatorRotation;

    //Rudder Yaw
    Quaternion rudderRotation = rudder.transform.localRotation;
    rudderRotation.y = -0.002f * controlLeftX;
    rudder.transform.localRotation = rudderRotation;

		if(transform.position.y < 2 && flying == false && gearDown == false)
	    {
	    //Rudder Turn Necessary because nose wheel doesn't turn by itself like actual planes
	    Quaternion nosewheelRotation = nosewheelGroup.transform.localRotation;
	    nosewheelRotation.y = 0.002f * controlLeftX;
	    nosewheelGroup.transform.localRotation = nosewheelRotation;
	    }
	}



	// Gear moves by fixed steps per rendered frame, not scaled by deltaTime; retraction continues
	// while the nose group's quaternion x is above 0, lowering each group rotation and wheel
	// height by about 0.01 per frame.
	if(gearDown == false){
	if(nosewheelGroup.transform.localRotation.x > 0.0f){
	Quaternion nosewheelGroupRotation = nosewheelGroup.transform.localRotation;
	nosewheelGroupRotation.x = nosewheelGroup.transform.localRotation.x  -0.01f;
	nosewheelGroup.transform.localRotation = nosewheelGroupRotation;

	Vector3 nosewheelPosition = nosewheel.transform.localPosition;
	nosewheelPosition.y = nosewheel.transform.localPosition.y - 0.012f;
	nosewheel.transform.localPosition = nosewheelPosition;


	Quaternion sidewheelGroupRotation = sidewheelGroup.transform.localRotation;
	sidewheelGroupRotation.x = sidewheelGroup.transform.localRotation.x  -0.009f;
	sidewheelGroup.transform.localRotation = sidewheelGroupRotation;

	Quaternion mainwheelGroupRotation = mainwheelGroup.transform.localRotation;
	mainwheelGroupRotation.x = mainwheelGroup.transform.localRotation.x  -0.01f;
	mainwheelGroup.transform.localRotation = mainwheelGroupRotation;

	Vector3 leftwheelPosition = leftwheel.transform.localPosition;
	leftwheelPosition.y = leftwheel.transform.localPosition.y - 0.01f;
	leftwheel.transform.localPosition = leftwheelPosition;

	Vector3 mainwheelPosition = mainwheel.transform.localPosition;
	mainwheelPosition.y = mainwheel.transform.localPosition.y - 0.011f;
	mainwheel.transform.localPosition = mainwheelPosition;

	Vector3 rightwheelPosition = rightwheel.transform.localPosition;
	rightwheelPosition.y = rightwheel.transform.localPosition.y - 0.01f;
	rightwheel.transform.localPosition = rightwheelPosition;
	}
	}


	if(gearDown == true){
	// Extension runs until the nose group's quaternion x reaches 0.75, so starting from 0 it takes
	// about 75 frames; every other part stops on the same frame because they all share this one
	// test.
	if(nosewheelGroup.transform.localRotation.x < 0.75f){
	Quaternion nosewheelGroupRotation = nosewheelGroup.transform.localRotation;
	nosewheelGroupRotation.x = nosewheelGroup.transform.localRotation.x +0.01f;
	nosewheelGroup.transform.localRotation = nosewheelGroupRotation;

	Vector3 nosewheelPosition = nosewheel.transform.localPosition;
	nosewheelPosition.y = nosewheel.transform.localPosition.y + 0.012f;
	nosewheel.transform.localPosition = nosewheelPosition;


	Quaternion sidewheelGroupRotation = sidewheelGroup.transform.localRotation;
	sidewheelGroupRotation.x = sidewheelGroup.transform.localRotation.x  + 0.009f;
	sidewheelGroup.transform.localRotation = sidewheelGroupRotation;

	Quaternion mainwheelGroupRotation = mainwheelGroup.transform.localRotation;
	mainwheelGroupRotation.x = mainwheelGroup.transform.localRotation.x  +0.011f;
	mainwheelGroup.transform.localRotation = mainwheelGroupRotation;

	Vector3 leftwheelPosition = leftwheel.transform.localPosition;
	leftwheelPosition.y = leftwheel.transform.localPosition.y + 0.01f;
	leftwheel.transform.localPosition = leftwheelPosition;

	Vector3 mainwheelPosition = mainwheel.transform.localPosition;
	mainwheelPosition.y = mainwheel.transform.localPosition.y + 0.01f;
	mainwheel.transform.localPosition = mainwheelPosition;

	Vector3 rightwheelPosition = rightwheel.transform.localPosition;
	rightwheelPosition.y = rightwheel.transform.localPosition.y + 0.01f;
	rightwheel.transform.localPosition = rightwheelPosition;
	}
	}
}

/// <summary>
/// Runs at the physics rate on the inputs and flags last stored by Update and the collision
/// callbacks.
/// </summary>
public virtual void  FixedUpdate (){
//PHYSICS SECTION

    //Get the air velocity for augmenting aerodynamics
    velAir = rigidbody.velocity.magnitude;

    //Get the pitch for Gliding calculations
    pitch = transform.eulerAngles.x;

    // Euler x lies in 0 to 360 with positive values nose down, so this gives a signed nose-up
    // angle: 10 becomes -10 and 350 becomes 10.
    if (pitch <= 180){
    pitch =0 - pitch;
    }else{
    pitch = 360 - pitch;
    }

    // Each step closes 1/80 of the gap to the target: from 0 toward 100 the throttle goes to 1.25,
    // then about 2.48, and reaches about 63 after 80 steps.
    throttleDiff = throttleLag-throttle;
    throttle += throttleDiff/80.0f;
    power = throttle * 0.25f;

	// Sound follows the target, not the smoothed throttle, using the value stored on the previous
	// step because the branches below set it later; a target of 100 gives pitch 7 and volume 0.8.
	audio1.pitch = 2+(throttleLag/20.0f);
	audio1.volume = 0.3f + (throttleLag/200.0f);

// Hover mode reads the fields chosen in Update, as forward flight does.
if (flapDown == true){
    //Aileron Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.forward * (velAir * 5)* rollSens* -controlRightX);

    //Elevator Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.left * (velAir * 4)* pitchSens* -controlRightY);
    // Hover torques still scale with airspeed, so they vanish at rest; the pitch stick also adds a
    // direct vertical force.
    rigidbody.AddRelativeForce (Vector3.up * (velAir * 7.5f)* pitchSens* -controlRightY);

    //Rudder Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.up * (velAir * 4.6f)* yawSens* controlLeftX);

    // A centred left stick gives a target of 100, and stick travel moves it up or down from there.
    throttleLag = 100+controlLeftY;

    // Lift uses the smoothed throttle, so a target of 100 settles toward 150000, less than the
    // fixed 200000 downward push at the end of this method before speed-based lift is added.
    rigidbody.AddRelativeForce (Vector3.up * throttle*1500);
}

// Thrust and flight controls with flaps up run in modes 1 and 2, on the sticks hover uses.
if (flapDown == false && (modeNumber == 1 || modeNumber == 2)){

     //Aileron Augmenting Torque
    rigidbody.AddRelativeTorque (Vector3.forward * (velAir * 0.7f)* rollSens* -controlRightX);

        // Below height 5 the elevator doubles its torque and gives 12 rather than 5 times airspeed
        // of vertical force.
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

    // Both flap branches set the same target, so switching flaps does not make the throttle jump.
    throttleLag = 100+controlLeftY;

    	// Thrust is held off for the first two seconds after Start and whenever throttle is 2 or
    	// less; otherwise throttle 100 gives power 25 and 750000 along the nose.
    	if(Time.time - startTime <= 2.0f ||	throttle <= 2){
    	}else{
    	rigidbody.AddForce (transform.forward * power*30000);
    	}

    	//Set left or right side up
    	if(transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270){
    	// Roll within 90 degrees either side of level counts as upright.
    	rightsideUp = true;
    	}else{
    	rightsideUp = false;
    	}

    	//Stabilise Plane
    	if(rigidbody.velocity.y >= -40 || throttle >= 10){
    	}else{
    	  	// Correction applies only when falling faster than 40 with throttle under 10 and when
    	  	// the Euler x angle is in the open range 160 to 360.
    	  	if(Mathf.Abs(transform.eulerAngles.x - 270) < 110){


    	// The fixed 30000 pitch torque reverses sign when inverted.
    	if(rightsideUp == true){
    	rigidbody.AddRelativeTorque (new Vector3 (30000,0,0));
    	}else{
    	rigidbody.AddRelativeTorque (new Vector3 (-30000,0,0));
    	}

    	}
    	}
    	}

//Base glide ratio and glide surfaces
if(throttle < 10 && flying == true){
// Each step adds half the nose-down angle and subtracts 10: at pitch -30 glideforce grows by 5 per
// step, while in level flight it drops by 10 until clamped. This runs whichever way the flaps are
// set.
glideforce += (0 - pitch) * 0.5f;
glideforce += -10;

if (glideforce < 0) glideforce = 0;
// The forward push scales with both current speed and the accumulated glide value.
rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
}

// Drag rises with speed: 0.005 at rest and about 0.805 at speed 100.
rigidbody.drag = 0.005f + velAir*0.008f;

// A constant world-space downward force applied on every step.
rigidbody.AddForce (Vector3.down * 200000);

// Speed-based lift along the aircraft's own up axis: speed 100 gives 10000.
rigidbody.AddRelativeForce (new Vector3(0, velAir * 100, 0));

}

/// <summary>
/// Any contact clears flying and leaving contact sets it; flying starts false, so gliding waits for
/// the first exit.
/// </summary>
public virtual void  OnCollisionEnter (){
	flying = false;
	}

public virtual void  OnCollisionStay (){
	flying = false;
	}

public virtual void  OnCollisionExit (){
	flying = true;
	}

public virtual void Main(){}

}
