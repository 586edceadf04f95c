/*
 * Flies a jump-jet style aircraft from stick values. Update picks those values from on-screen drag
 * controls or from the keyboard statics, handles pause, swings the exhaust nozzles and smoke
 * between hover and cruise, deflects the control surfaces and steps the landing gear. FixedUpdate
 * then turns the same stick fields into torques and forces on the rigidbody, with flapDown
 * choosing hover or normal flight and modeNumber choosing which stick drives which axis.
 * throttleLag is set each physics step and smoothed into throttle on the next one, and the
 * collision callbacks keep the flying flag that gates glide force.
 */
using System;
using UnityEngine;

[Serializable]
public class harrier : MonoBehaviour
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
    /// Smoothed engine level that trails throttleLag in FixedUpdate; power is a quarter of it.
    /// </summary>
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
    public bool gearDown = true;
    public bool flapDown = true;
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
    /// <summary>
    /// Target engine level, 100 plus the throttle stick axis, written in the flight branches of
    /// FixedUpdate.
    /// </summary>
    public float throttleLag;
    public float throttleDiff;
    /// <summary>
    /// Stick layout: 1 puts roll and pitch on the left stick, 2 puts them on the right; any other
    /// value applies no flight controls.
    /// </summary>
    public int modeNumber;
    public bool keyControl;
    public GUITexture leftControl;
    public GUITexture rightControl;
    public GUIText guiLeft;

    public virtual void Start()
    {
        keyControl = false;
        audio1.volume = 0;
        throttle = 0;
        throttleLag = 0;
        gearDown = false;
        flapDown = true;
        // A slider value of 50 gives a factor of 1.0. A key never saved reads as 0, which zeroes
        // the torque on that axis.
        rollSens = PlayerPrefs.GetInt("Roll") / 50.0f;
        pitchSens = PlayerPrefs.GetInt("Pitch") / 50.0f;
        yawSens = PlayerPrefs.GetInt("Yaw") / 50.0f;
        startTime = Time.time;
        modeNumber = PlayerPrefs.GetInt("ModeNumber");
    }

    public virtual void Update()
    {
        // A zero time scale stops FixedUpdate, so all forces freeze, while Update keeps reading
        // controls and animating.
        paused = ButtonPause.paused;
        if (!keyControl)
        {
            controlRightX = DragControlRight.controlRightX;
            controlRightY = DragControlRight.controlRightY;
            controlLeftX = DragControlLeft.controlLeftX;
            controlLeftY = DragControlLeft.controlLeftY;
            flapDown = FlapSwitch.flapDown;
            gearDown = GearSwitch.gearDown;
        }
        else
        {
            // In keyboard mode the on-screen stick textures are hidden every frame and the switch
            // states come from input_keys.
            controlRightX = input_keys.keyRightX;
            controlRightY = input_keys.keyRightY;
            controlLeftX = input_keys.keyLeftX;
            controlLeftY = input_keys.keyLeftY;
            flapDown = input_keys.flapDown;
            gearDown = input_keys.gearDown;
            leftControl.guiTexture.active = false;
            rightControl.guiTexture.active = false;
        }
        if (!paused)
        {
            Time.timeScale = 1;
            audio1.mute = false;
        }
        else
        {
            Time.timeScale = 0;
            audio1.mute = true;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel(0);
        // exhaust nozzle position and smoke emit position
        if (flapDown)
        {
            // In hover the nozzles point down at -80 degrees and the smoke is blown downward (y
            // -22) with a slight forward drift.
            SetLocalEulerX(nozzleFL, -80);
            SetLocalEulerX(nozzleBL, -80);
            SetLocalEulerX(nozzleFR, -80);
            SetLocalEulerX(nozzleBR, -80);
            Vector3 smokeVelocity = smoke.localVelocity;
            smokeVelocity.y = -22;
            smoke.localVelocity = smokeVelocity;
            // Each axis is a read-modify-assign because localVelocity returns a copy of the
            // vector.
            smokeVelocity = smoke.localVelocity;
            smokeVelocity.z = 1.5f;
            smoke.localVelocity = smokeVelocity;
        }
        if (!flapDown)
        {
            SetLocalEulerX(nozzleFL, 0);
            SetLocalEulerX(nozzleBL, 0);
            SetLocalEulerX(nozzleFR, 0);
            SetLocalEulerX(nozzleBR, 0);
            Vector3 smokeVelocity = smoke.localVelocity;
            smokeVelocity.y = 1.5f;
            smoke.localVelocity = smokeVelocity;
            smokeVelocity = smoke.localVelocity;
            smokeVelocity.z = -22;
            smoke.localVelocity = smokeVelocity;
        }
        if (modeNumber == 1)
        {
            // airelon/elevator/rudder
            SetLocalEulerX(aileronR, 0.3f * controlLeftX);
            // Ailerons move opposite ways, 0.3 degrees per stick unit, so a stick value of 50
            // gives +15 and -15 degrees.
            SetLocalEulerX(aileronL, -0.3f * controlLeftX);
            // These write a raw quaternion component, not an angle. Small values act like about
            // half the sine of the angle, so -0.0015 times 100 gives roughly 17 degrees.
            SetLocalRotationX(elevator, -0.0015f * controlLeftY);
            SetLocalRotationY(rudder, -0.002f * controlRightX);
            // turn nose gear
            if (transform.position.y < 10 && !flying && !gearDown)
                SetLocalRotationY(nosewheelGroup, -0.002f * controlRightX);
        }
        if (modeNumber == 2)
        {
            // airelon/elevator/rudder
            SetLocalEulerX(aileronR, 0.3f * controlRightX);
            SetLocalEulerX(aileronL, -0.3f * controlRightX);
            SetLocalRotationX(elevator, -0.0015f * controlRightY);
            SetLocalRotationY(rudder, -0.002f * controlLeftX);
            // turn nose gear
            if (transform.position.y < 10 && !flying && !gearDown)
                SetLocalRotationY(nosewheelGroup, -0.002f * controlLeftX);
        }
        // lower / raise gear
        if (!gearDown)
            // up
            if (nosewheelGroup.transform.localRotation.x > 0)
            {
                // One step per rendered frame, so retraction speed depends on frame rate. Only the
                // nose group's x is checked; the other groups and the wheel colliders move by
                // fixed amounts in lockstep.
                SetLocalRotationX(nosewheelGroup, nosewheelGroup.transform.localRotation.x - 0.01f);
                OffsetLocalPositionY(nosewheel, -0.012f);
                SetLocalRotationX(sidewheelGroup, sidewheelGroup.transform.localRotation.x - 0.0083f);
                SetLocalRotationX(mainwheelGroup, mainwheelGroup.transform.localRotation.x - 0.011f);
                OffsetLocalPositionY(leftwheel, -0.01f);
                OffsetLocalPositionY(mainwheel, -0.01f);
                OffsetLocalPositionY(rightwheel, -0.01f);
            }
        // down
        if (gearDown)
            if (nosewheelGroup.transform.localRotation.x < 0.77f)
            {
                // Extends until the nose group's quaternion x reaches 0.77, which is 77 frames
                // from 0 at 0.01 per frame.
                SetLocalRotationX(nosewheelGroup, nosewheelGroup.transform.localRotation.x + 0.01f);
                OffsetLocalPositionY(nosewheel, 0.012f);
                SetLocalRotationX(sidewheelGroup, sidewheelGroup.transform.localRotation.x + 0.0083f);
                SetLocalRotationX(mainwheelGroup, mainwheelGroup.transform.localRotation.x + 0.011f);
                OffsetLocalPositionY(leftwheel, 0.01f);
                OffsetLocalPositionY(mainwheel, 0.01f);
                OffsetLocalPositionY(rightwheel, 0.01f);
            }
    }

    private static void SetLocalEulerX(GameObject target, float value)
    {
        // Transform properties return copies, so the angles are changed locally and assigned back.
        Vector3 angles = target.transform.localEulerAngles;
        angles.x = value;
        target.transform.localEulerAngles = angles;
    }

    private static void SetLocalRotationX(GameObject target, float value)
    {
        Quaternion rotation = target.transform.localRotation;
        // Sets one quaternion component directly and leaves the others unchanged.
        rotation.x = value;
        target.transform.localRotation = rotation;
    }

    private static void SetLocalRotationY(GameObject target, float value)
    {
        Quaternion rotation = target.transform.localRotation;
        rotation.y = value;
        target.transform.localRotation = rotation;
    }

    private static void OffsetLocalPositionY(Component target, float delta)
    {
        Vector3 position = target.transform.localPosition;
        // Adds to the current height instead of setting it, so repeated calls build up the gear
        // travel.
        position.y = target.transform.localPosition.y + delta;
        target.transform.localPosition = position;
    }

    public virtual void FixedUpdate()
    {
        // Speed in any direction, including sideways or falling, scales the aerodynamic torques,
        // lift and drag below.
        velAir = rigidbody.velocity.magnitude;
        // calc pitch
        pitch = transform.eulerAngles.x;
        // Converts Unity's 0 to 360 x angle so that nose up is positive. For example, 10 (nose
        // down) becomes -10 and 350 becomes +10.
        if (pitch <= 180)
            pitch = 0 - pitch;
        else
            pitch = 360 - pitch;
        // throttle lag
        throttleDiff = throttleLag - throttle;
        // Closes 1/80 of the gap each physics step. From 0 toward 100, throttle becomes 1.25 after
        // the first step.
        throttle += throttleDiff / 80.0f;
        power = throttle * 0.25f;
        // Sound follows the target throttleLag, not the smoothed throttle, so it reacts at once.
        // At 120 the pitch is 8 and the volume 0.9.
        audio1.pitch = 2 + (throttleLag / 20);
        audio1.volume = 0.3f + (throttleLag / 200);
        // vtol flight
        if (flapDown && modeNumber == 1)
        {
            rigidbody.AddRelativeTorque(Vector3.forward * 80 * rollSens * -controlLeftX);
            rigidbody.AddRelativeTorque(Vector3.left * 80 * pitchSens * -controlLeftY);
            rigidbody.AddRelativeTorque(Vector3.up * 120 * yawSens * controlRightX);
            throttleLag = 100 + controlRightY;
            // Hover lift uses throttleLag directly, without lag. A neutral stick gives 140000
            // upward against the constant 200000 downforce added at the end.
            rigidbody.AddRelativeForce(Vector3.up * 1400 * throttleLag);
        }
        // normal flight
        if (!flapDown && modeNumber == 1)
        {
            rigidbody.AddRelativeTorque(Vector3.forward * velAir * 1.6f * rollSens * -controlLeftX);
            // Near the ground, below height 5, pitch torque and stick lift are stronger: factors 2
            // and 12 instead of 1 and 5.
            if (transform.position.y < 5)
            {
                rigidbody.AddRelativeTorque(Vector3.left * velAir * 2 * pitchSens * -controlLeftY);
                rigidbody.AddRelativeForce(Vector3.up * velAir * 12 * pitchSens * -controlLeftY);
            }
            else
            {
                rigidbody.AddRelativeTorque(Vector3.left * velAir * 1 * pitchSens * -controlLeftY);
                rigidbody.AddRelativeForce(Vector3.up * velAir * 5 * pitchSens * -controlLeftY);
            }
            rigidbody.AddRelativeTorque(Vector3.up * velAir * 1 * yawSens * controlRightX);
            // nosewheel steering
            if (velAir > 0)
                nosewheel.steerAngle = (1.5f / velAir) * controlRightX;
            // forward thrust
            throttleLag = 100 + controlRightY;
            // Thrust is along the world-space forward vector. A throttle of 100 gives power 25 and
            // a force of 750000.
            rigidbody.AddForce(transform.forward * (power) * 30000);
            // glide force
            if (throttle < 10 && flying)
            {
                // glideforce accumulates across steps and keeps its value when this branch is
                // skipped. Each step adds -pitch/2 - 10, so a 30 degree nose-down dive adds 5 and
                // level flight takes away 10, floored at 0.
                glideforce += (0 - pitch) * 0.5f;
                glideforce += -10;
                if (glideforce < 0)
                    glideforce = 0;
                rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
            }
            // stop killedRoll
            if (transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270)
                rightsideUp = true;
            else
                rightsideUp = false;
            // Fires only when falling faster than 40 units per second with a low throttle. The
            // angle test passes for x between 160 and 360, and the torque sign flips with
            // rightsideUp, which is true while roll stays within 90 degrees of level.
            if (rigidbody.velocity.y < -40 && throttle < 10)
                if (Mathf.Abs(transform.eulerAngles.x - 270) < 110)
                    if (rightsideUp)
                        rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0));
                    else
                        rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0));
        }
        // vtol flight
        if (flapDown && modeNumber == 2)
        {
            // Mirror of the mode 1 hover branch with the sticks swapped: right stick for roll and
            // pitch, left stick for yaw and throttle.
            rigidbody.AddRelativeTorque(Vector3.forward * 80 * rollSens * -controlRightX);
            rigidbody.AddRelativeTorque(Vector3.left * 80 * pitchSens * -controlRightY);
            rigidbody.AddRelativeTorque(Vector3.up * 120 * yawSens * controlLeftX);
            throttleLag = 100 + controlLeftY;
            rigidbody.AddRelativeForce(Vector3.up * 1400 * throttleLag);
        }
        // normal flight
        if (!flapDown && modeNumber == 2)
        {
            // Mirror of the mode 1 normal-flight branch with the sticks swapped; the same
            // constants and thresholds apply.
            rigidbody.AddRelativeTorque(Vector3.forward * velAir * 1.6f * rollSens * -controlRightX);
            if (transform.position.y < 5)
            {
                rigidbody.AddRelativeTorque(Vector3.left * velAir * 2 * pitchSens * -controlRightY);
                rigidbody.AddRelativeForce(Vector3.up * velAir * 12 * pitchSens * -controlRightY);
            }
            else
            {
                rigidbody.AddRelativeTorque(Vector3.left * velAir * 1 * pitchSens * -controlRightY);
                rigidbody.AddRelativeForce(Vector3.up * velAir * 5 * pitchSens * -controlRightY);
            }
            rigidbody.AddRelativeTorque(Vector3.up * velAir * 1 * yawSens * controlLeftX);
            // nosewheel steering
            if (velAir > 0)
                nosewheel.steerAngle = (1.5f / velAir) * controlLeftX;
            // forward thrust
            throttleLag = 100 + controlLeftY;
            rigidbody.AddForce(transform.forward * (power) * 30000);
            // glide force
            if (throttle < 10 && flying)
            {
                glideforce += (0 - pitch) * 0.5f;
                glideforce += -10;
                if (glideforce < 0)
                    glideforce = 0;
                // Scales with current speed, so at speed 50 and glideforce 5 the forward push is
                // 250.
                rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
            }
            // stop killedRoll
            if (transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270)
                rightsideUp = true;
            else
                rightsideUp = false;
            // Same steep-fall recovery as in mode 1, driven by the same throttle and
            // vertical-speed limits.
            if (rigidbody.velocity.y < -40 && throttle < 10)
                if (Mathf.Abs(transform.eulerAngles.x - 270) < 110)
                    if (rightsideUp)
                        rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0));
                    else
                        rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0));
        }
        // downforce/lift
        rigidbody.drag = 0.005f + velAir * 0.008f;
        rigidbody.AddForce(Vector3.down * 200000);
        rigidbody.AddRelativeForce(new Vector3(0, velAir * 100, 0));
    }

    public virtual void OnCollisionEnter()
    {
        // Any contact clears flying, which turns off glide force. Stay repeats it every step while
        // touching.
        flying = false;
    }

    public virtual void OnCollisionStay()
    {
        flying = false;
    }

    public virtual void OnCollisionExit()
    {
        // Set on leaving any contact, even if another collider is still touching.
        flying = true;
    }

    public virtual void Main()
    {
    }
}
