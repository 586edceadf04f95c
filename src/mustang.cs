/*
 * Flies a propeller plane in Unity. Update picks stick, flap and gear input from either the
 * input_keys statics or the on-screen drag and switch statics. It then poses the control surfaces,
 * flaps, gear legs and doors by writing quaternion components directly. FixedUpdate turns the same
 * stick values into airspeed-scaled torques and forces on the Rigidbody, eases the throttle toward
 * its target, spins and fades the propeller, and alternates overlapping engine loops. It also
 * applies gravity, drag, lift, flap, glide and thrust forces. The collision callbacks keep the
 * flying flag that gates tyre spin, flap lift, gliding and the tail-wheel movement.
 */
using System;
using UnityEngine;

[Serializable]
public class mustang : MonoBehaviour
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
    /// Smoothed throttle; FixedUpdate moves it a fraction of the way toward throttleLag each
    /// physics step.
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
    
    public GameObject leftwheelDoor;
    
    public GameObject rightwheelDoor;
    
    public GameObject lefttyre;
    
    public GameObject righttyre;
    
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
    
    /// <summary>
    /// Accumulated forward push used only while gliding with the throttle below 10; it is floored
    /// at 0 and otherwise keeps its last value.
    /// </summary>
    public float glideforce;
    
    /// <summary>
    /// Set by the collision callbacks: false while touching anything, true after a contact ends.
    /// </summary>
    public bool flying;
    
    public float pitch;
    
    public float pitchUpStick;
    
    public float pitchDownStick;
    
    public float rollRightStick;
    
    public float rollLeftStick;
    
    public float yawRightStick;
    
    public float yawLeftStick;
    
    public bool gearDown;
    
    public bool flapDown;
    
    public float wheelRot;
    
    public AudioSource audioIdle1;
    
    public AudioSource audioIdle2;
    
    public AudioSource audio1;
    
    public AudioSource audio2;
    
    /// <summary>
    /// Seconds since the engine loops were last restarted; it starts at 1, so the first restart
    /// comes 1.5 seconds in.
    /// </summary>
    public float audioTime;
    
    public float controlRightX;
    
    public float controlRightY;
    
    public float controlLeftX;
    
    public float controlLeftY;
    
    public float rollSens;
    
    public float pitchSens;
    
    public float yawSens;
    
    public float startTime;
    
    public GUIText guiLeft;
    
    /// <summary>
    /// Throttle target: 100 plus the throttle stick axis, recomputed each physics step.
    /// </summary>
    public float throttleLag;
    
    public float throttleDiff;
    
    public bool keyControl;
    
    /// <summary>
    /// Read from PlayerPrefs; 1 and 2 choose which stick drives roll and pitch and which drives yaw
    /// and throttle, and other values apply no stick input.
    /// </summary>
    public int modeNumber;
    
    public GUITexture leftControl;
    
    public GUITexture rightControl;

    /// <summary>
    /// Defaults set before Start runs; Start then overrides gearDown to false.
    /// </summary>
    public mustang()
    {
        this.gearDown = true;
        this.flapDown = true;
        this.audioTime = 1;
    }

    public virtual void Start()
    {
        this.keyControl = true;
        this.audio1.volume = 0;
        this.audioIdle1.volume = 0;
        // Sensitivities are stored as integers, so a stored 50 gives 1.0 and 100 gives 2.0; a
        // missing key reads as 0, which removes that axis's torque in FixedUpdate.
        this.rollSens = PlayerPrefs.GetInt("Roll") / 50F;
        this.pitchSens = PlayerPrefs.GetInt("Pitch") / 50F;
        this.yawSens = PlayerPrefs.GetInt("Yaw") / 50F;
        // Sets the starting x angle to 343 degrees, which FixedUpdate's pitch conversion reads as
        // 17.
        float euler = 343;
        Vector3 eulerAnglesVector = this.transform.eulerAngles;
        eulerAnglesVector.x = euler;
        this.transform.eulerAngles = eulerAnglesVector;
        this.throttle = 0;
        this.throttleLag = 0;
        this.gearDown = false;
        this.flapDown = true;
        // FixedUpdate withholds thrust until two seconds after this time.
        this.startTime = Time.time;
        // A stored 80 gives normal speed, and 40 gives half speed.
        Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80F;
        this.modeNumber = PlayerPrefs.GetInt("ModeNumber");
    }

    public virtual void Update()
    {
        // Time scale is reapplied every frame while running, so a changed PhysicsSpeed setting
        // takes effect at once; a scale of 0 while paused also stops FixedUpdate from running.
        this.paused = ButtonPause.paused;
        if (!this.paused)
        {
            Time.timeScale = PlayerPrefs.GetInt("PhysicsSpeed") / 80F;
            this.audio1.mute = false;
            this.audio2.mute = false;
            this.audioIdle1.mute = false;
            this.audioIdle2.mute = false;
        }
        else
        {
            Time.timeScale = 0;
            this.audio1.mute = true;
            this.audio2.mute = true;
            this.audioIdle1.mute = true;
            this.audioIdle2.mute = true;
        }
        if (!this.paused)
        {
            // When keyControl is false, input comes from the drag controls and the flap and gear
            // switches; otherwise the two on-screen control textures are hidden and the keyboard
            // statics are used.
            if (!this.keyControl)
            {
                this.controlRightX = DragControlRight.controlRightX;
                this.controlRightY = DragControlRight.controlRightY;
                this.controlLeftX = DragControlLeft.controlLeftX;
                this.controlLeftY = DragControlLeft.controlLeftY;
                this.flapDown = FlapSwitch.flapDown;
                this.gearDown = GearSwitch.gearDown;
            }
            else
            {
                this.leftControl.active = false;
                this.rightControl.active = false;
                this.controlRightX = input_keys.keyRightX;
                this.controlRightY = input_keys.keyRightY;
                this.controlLeftX = input_keys.keyLeftX;
                this.controlLeftY = input_keys.keyLeftY;
                this.flapDown = input_keys.flapDown;
                this.gearDown = input_keys.gearDown;
            }
        }
        // Escape loads scene 0 whether or not the game is paused.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
        // Mode 1 uses left X for the ailerons, left Y for the elevators and right X for the
        // rudder. The ailerons get opposite x components and the same small z, so controlLeftX =
        // 20 gives aileronR x = 0.1 and aileronL x = -0.1. Each surface is read, changed and
        // written twice, so the second read already holds the first write.
        if (this.modeNumber == 1)
        {
            Quaternion localRotationQuat = this.aileronR.transform.localRotation;
            localRotationQuat.x = 0.005F * this.controlLeftX;
            this.aileronR.transform.localRotation = localRotationQuat;
            Quaternion localRotationQuat2 = this.aileronR.transform.localRotation;
            localRotationQuat2.z = 0.0005F * this.controlLeftX;
            this.aileronR.transform.localRotation = localRotationQuat2;
            Quaternion localRotationQuat3 = this.aileronL.transform.localRotation;
            localRotationQuat3.x = 0.005F * -this.controlLeftX;
            this.aileronL.transform.localRotation = localRotationQuat3;
            Quaternion localRotationQuat4 = this.aileronL.transform.localRotation;
            localRotationQuat4.z = 0.0005F * this.controlLeftX;
            this.aileronL.transform.localRotation = localRotationQuat4;
            Quaternion localRotationQuat5 = this.elevators.transform.localRotation;
            localRotationQuat5.x = 0.0025F * -this.controlLeftY;
            this.elevators.transform.localRotation = localRotationQuat5;
            Quaternion localRotationQuat6 = this.rudder.transform.localRotation;
            localRotationQuat6.y = 0.0025F * -this.controlRightX;
            this.rudder.transform.localRotation = localRotationQuat6;
        }
        // Mode 2 swaps the sticks: right X and Y drive the ailerons and elevators, and left X
        // drives the rudder.
        if (this.modeNumber == 2)
        {
            Quaternion localRotationQuat7 = this.aileronR.transform.localRotation;
            localRotationQuat7.x = 0.005F * this.controlRightX;
            this.aileronR.transform.localRotation = localRotationQuat7;
            Quaternion localRotationQuat8 = this.aileronR.transform.localRotation;
            localRotationQuat8.z = 0.0005F * this.controlRightX;
            this.aileronR.transform.localRotation = localRotationQuat8;
            Quaternion localRotationQuat9 = this.aileronL.transform.localRotation;
            localRotationQuat9.x = 0.005F * -this.controlRightX;
            this.aileronL.transform.localRotation = localRotationQuat9;
            Quaternion localRotationQuat10 = this.aileronL.transform.localRotation;
            localRotationQuat10.z = 0.0005F * this.controlRightX;
            this.aileronL.transform.localRotation = localRotationQuat10;
            Quaternion localRotationQuat11 = this.elevators.transform.localRotation;
            localRotationQuat11.x = 0.0025F * -this.controlRightY;
            this.elevators.transform.localRotation = localRotationQuat11;
            Quaternion localRotationQuat12 = this.rudder.transform.localRotation;
            localRotationQuat12.y = 0.0025F * -this.controlLeftX;
            this.rudder.transform.localRotation = localRotationQuat12;
        }
        // Flaps snap straight to the deflected pose with no animation, mirrored in z between the
        // two sides.
        if (this.flapDown && !this.paused)
        {
            Quaternion localRotationQuat13 = this.flapL.transform.localRotation;
            localRotationQuat13.x = -0.2F;
            this.flapL.transform.localRotation = localRotationQuat13;
            Quaternion localRotationQuat14 = this.flapL.transform.localRotation;
            localRotationQuat14.z = -0.02F;
            this.flapL.transform.localRotation = localRotationQuat14;
            Quaternion localRotationQuat15 = this.flapR.transform.localRotation;
            localRotationQuat15.x = -0.2F;
            this.flapR.transform.localRotation = localRotationQuat15;
            Quaternion localRotationQuat16 = this.flapR.transform.localRotation;
            localRotationQuat16.z = 0.02F;
            this.flapR.transform.localRotation = localRotationQuat16;
        }
        // With flaps up, both flaps return to zero x and z.
        if (!this.flapDown && !this.paused)
        {
            Quaternion localRotationQuat17 = this.flapL.transform.localRotation;
            localRotationQuat17.x = 0;
            this.flapL.transform.localRotation = localRotationQuat17;
            Quaternion localRotationQuat18 = this.flapL.transform.localRotation;
            localRotationQuat18.z = 0;
            this.flapL.transform.localRotation = localRotationQuat18;
            Quaternion localRotationQuat19 = this.flapR.transform.localRotation;
            localRotationQuat19.x = 0;
            this.flapR.transform.localRotation = localRotationQuat19;
            Quaternion localRotationQuat20 = this.flapR.transform.localRotation;
            localRotationQuat20.z = 0;
            this.flapR.transform.localRotation = localRotationQuat20;
        }
        // While gearDown is true, the gear groups step 0.01 per frame until the tail-wheel group's
        // x reaches 0.7, about 70 frames from 0. The three groups move in lockstep, so the tail
        // group's value alone gates all of them, and each wheel collider is shifted up in its own
        // space with every step.
        if (this.gearDown && !this.paused)
        {
            if (this.tailwheelGroup.transform.localRotation.x < 0.7F)
            {
                Quaternion tailwheelGroupQuat = this.tailwheelGroup.transform.localRotation;
                tailwheelGroupQuat.x = tailwheelGroupQuat.x + 0.01F;
                this.tailwheelGroup.transform.localRotation = tailwheelGroupQuat;
                Quaternion leftwheelGroupQuat = this.leftwheelGroup.transform.localRotation;
                leftwheelGroupQuat.z = leftwheelGroupQuat.z + 0.01F;
                this.leftwheelGroup.transform.localRotation = leftwheelGroupQuat;
                Quaternion rightwheelGroupQuat = this.rightwheelGroup.transform.localRotation;
                rightwheelGroupQuat.z = rightwheelGroupQuat.z - 0.01F;
                this.rightwheelGroup.transform.localRotation = rightwheelGroupQuat;
                this.tailwheel.transform.Translate(Vector3.up * 0.01F);
                this.leftwheel.transform.Translate(Vector3.up * 0.015F);
                this.rightwheel.transform.Translate(Vector3.up * 0.015F);
            }
            // Doors step 0.0033 per frame, mirrored left and right, until the left door's z passes
            // -0.55, about 167 frames; the tail door slides along its local up axis at the same
            // time.
            if (this.leftwheelDoor.transform.localRotation.z > -0.55F)
            {
                this.tailwheelDoor.transform.Translate(Vector3.up * 0.003F);
                Quaternion leftwheelDoorQuat = this.leftwheelDoor.transform.localRotation;
                leftwheelDoorQuat.z = leftwheelDoorQuat.z - 0.0033F;
                this.leftwheelDoor.transform.localRotation = leftwheelDoorQuat;
                Quaternion rightwheelDoorQuat = this.rightwheelDoor.transform.localRotation;
                rightwheelDoorQuat.z = rightwheelDoorQuat.z + 0.0033F;
                this.rightwheelDoor.transform.localRotation = rightwheelDoorQuat;
            }
        }
        // With gearDown false, the same group and collider steps run in reverse until the tail
        // group's x is back at 0.
        if (!this.gearDown && !this.paused)
        {
            if (this.tailwheelGroup.transform.localRotation.x > 0)
            {
                Quaternion tailwheelGroupQuat2 = this.tailwheelGroup.transform.localRotation;
                tailwheelGroupQuat2.x = tailwheelGroupQuat2.x - 0.01F;
                this.tailwheelGroup.transform.localRotation = tailwheelGroupQuat2;
                Quaternion leftwheelGroupQuat2 = this.leftwheelGroup.transform.localRotation;
                leftwheelGroupQuat2.z = leftwheelGroupQuat2.z - 0.01F;
                this.leftwheelGroup.transform.localRotation = leftwheelGroupQuat2;
                Quaternion rightwheelGroupQuat2 = this.rightwheelGroup.transform.localRotation;
                rightwheelGroupQuat2.z = rightwheelGroupQuat2.z + 0.01F;
                this.rightwheelGroup.transform.localRotation = rightwheelGroupQuat2;
                this.tailwheel.transform.Translate(Vector3.up * -0.01F);
                this.leftwheel.transform.Translate(Vector3.up * -0.015F);
                this.rightwheel.transform.Translate(Vector3.up * -0.015F);
            }
            // Door steps here are 20 times larger than in the other direction (0.066 against
            // 0.0033), so the doors come back to 0 in about nine frames.
            if (this.leftwheelDoor.transform.localRotation.z < 0)
            {
                this.tailwheelDoor.transform.Translate(Vector3.up * -0.06F);
                Quaternion leftwheelDoorQuat2 = this.leftwheelDoor.transform.localRotation;
                leftwheelDoorQuat2.z = leftwheelDoorQuat2.z + 0.066F;
                this.leftwheelDoor.transform.localRotation = leftwheelDoorQuat2;
                Quaternion rightwheelDoorQuat2 = this.rightwheelDoor.transform.localRotation;
                rightwheelDoorQuat2.z = rightwheelDoorQuat2.z - 0.066F;
                this.rightwheelDoor.transform.localRotation = rightwheelDoorQuat2;
            }
        }
    }

    public virtual void FixedUpdate()
    {
        // Airspeed scales every control torque below, so the controls have no effect at rest.
        this.velAir = this.rigidbody.velocity.magnitude;
        // Converts the x angle to a signed pitch: values above 180 become 360 minus the angle (343
        // gives 17), and the rest are negated (10 gives -10).
        this.pitch = this.transform.eulerAngles.x;
        if (this.pitch > 180)
        {
            this.pitch = 360 - this.pitch;
        }
        else
        {
            this.pitch = 0 - this.pitch;
        }
        // Mode 1 torques are scaled by airspeed and sensitivity; for example velAir 50, rollSens 1
        // and controlLeftX 10 give a roll torque of 1100 about the local -z axis. The pitch input
        // also adds a matching local up or down force.
        if (this.modeNumber == 1)
        {
            this.rigidbody.AddRelativeTorque(Vector3.forward * this.velAir * 2.2F * this.rollSens * -this.controlLeftX);
            this.rigidbody.AddRelativeTorque(Vector3.left * this.velAir * 1 * this.pitchSens * -this.controlLeftY);
            this.rigidbody.AddRelativeForce(Vector3.up * this.velAir * 1 * this.pitchSens * -this.controlLeftY);
            this.rigidbody.AddRelativeTorque(Vector3.up * this.velAir * 2 * this.yawSens * this.controlRightX);
            // Tail-wheel steering shrinks as speed rises: velAir 10 with stick 20 gives -3
            // degrees. The check on velAir avoids dividing by zero at rest.
            if (this.velAir > 0) this.tailwheel.steerAngle = 1.5F / this.velAir * -this.controlRightX;
            // A centred stick gives a throttle target of 100.
            this.throttleLag = 100 + this.controlRightY;
        }
        if (this.modeNumber == 2)
        {
            this.rigidbody.AddRelativeTorque(Vector3.forward * this.velAir * 2.2F * this.rollSens * -this.controlRightX);
            this.rigidbody.AddRelativeTorque(Vector3.left * this.velAir * 1 * this.pitchSens * -this.controlRightY);
            this.rigidbody.AddRelativeForce(Vector3.up * this.velAir * 1 * this.pitchSens * -this.controlRightY);
            this.rigidbody.AddRelativeTorque(Vector3.up * this.velAir * 2 * this.yawSens * this.controlLeftX);
            if (this.velAir > 0) this.tailwheel.steerAngle = 1.5F / this.velAir * -this.controlLeftX;
            this.throttleLag = 100 + this.controlLeftY;
        }
        // The throttle closes 1/80 of the remaining gap each step: from 0 toward 100 it reads
        // 1.25, then about 2.48, and so on. power is 22 at a throttle of 100.
        this.throttleDiff = this.throttleLag - this.throttle;
        this.throttle = this.throttle + this.throttleDiff / 80F;
        this.power = this.throttle * 0.22F;
        // The tyres turn by velAir degrees per step, and only while on the ground.
        if (!this.flying)
        {
            this.righttyre.transform.Rotate(this.velAir, 0, 0);
            this.lefttyre.transform.Rotate(this.velAir, 0, 0);
        }
        // The propeller advances 40 plus 3333 times the throttle in degrees per step.
        float euler = this.prop.transform.localEulerAngles.z - (40 + this.throttle * 3333);
        Vector3 localRotationVector = this.prop.transform.localEulerAngles;
        localRotationVector.z = euler;
        this.prop.transform.localEulerAngles = localRotationVector;
        // The solid propeller fades as the throttle rises and the blur disc brightens. The blur
        // alpha is throttle/170, capped at 0.35 from a throttle of 59.5. The solid alpha is (40 -
        // throttle) * 0.1, held at 0.035 from a throttle above 39.65.
        this.prop.renderer.material.color = new Color(0, 0, 0, (40 - this.throttle) * 0.1F);
        Color color = this.propblur.renderer.material.color;
        color.a = this.throttle / 170;
        this.propblur.renderer.material.color = color;
        if (this.propblur.renderer.material.color.a > 0.35F)
        {
            color = this.propblur.renderer.material.color;
            color.a = 0.35F;
            this.propblur.renderer.material.color = color;
        }
        if (this.prop.renderer.material.color.a < 0.035F)
        {
            color = this.prop.renderer.material.color;
            color.a = 0.035F;
            this.prop.renderer.material.color = color;
        }
        // Every 2.5 seconds each loop pair restarts whichever source is not playing, so the two
        // sources overlap and hide the seam between loops.
        this.audioTime = this.audioTime + Time.deltaTime;
        if (this.audioTime >= 2.5F)
        {
            if (this.audio1.isPlaying)
            {
                this.audio2.Play();
            }
            else
            {
                this.audio1.Play();
            }
            if (this.audioIdle1.isPlaying)
            {
                this.audioIdle2.Play();
            }
            else
            {
                this.audioIdle1.Play();
            }
            this.audioTime = 0;
        }
        // Sound follows throttleLag, the target, not the smoothed throttle, so it reacts to the
        // stick at once. For example, throttleLag 60 gives the main loop pitch 1.1 and volume 0.4,
        // and the idle loop pitch 1.75 and volume 0.3.
        this.audio1.pitch = 0.6F + this.throttleLag / 120;
        this.audio1.volume = 0.1F + this.throttleLag / 200;
        this.audioIdle1.pitch = 1 + this.throttleLag / 80;
        this.audioIdle1.volume = 0.8F - this.throttleLag / 120;
        // The second source of each pair copies the first, so switching sources leaves the sound
        // unchanged.
        this.audio2.pitch = this.audio1.pitch;
        this.audio2.volume = this.audio1.volume;
        this.audioIdle2.pitch = this.audioIdle1.pitch;
        this.audioIdle2.volume = this.audioIdle1.volume;
        // The plane counts as upright when its roll angle is within 90 degrees of zero.
        if (this.transform.eulerAngles.z <= 90 || this.transform.eulerAngles.z >= 270)
        {
            this.rightsideUp = true;
        }
        else
        {
            this.rightsideUp = false;
        }
        // When falling faster than 40 units per second with the throttle below 10, and the x angle
        // is above 160, a fixed local x torque is applied. Its sign follows rightsideUp.
        if (this.rigidbody.velocity.y < -40 && this.throttle < 10)
        {
            if (Mathf.Abs(this.transform.eulerAngles.x - 270) < 110)
            {
                if (this.rightsideUp)
                {
                    this.rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0));
                }
                else
                {
                    this.rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0));
                }
            }
        }
        // On the ground above speed 20 with the throttle over 50, the tail wheel is lowered by (y
        // - 1.5) * 0.005 per step until it reaches -1.5; from -0.3 that gives -0.309, and the
        // steps grow as it drops. A throttle stick below -1 on the active stick snaps it back to y
        // = 0.
        if (!this.flying && this.velAir > 20 && this.throttle > 50)
        {
            if (this.tailwheel.transform.localPosition.y > -1.5F)
            {
                Vector3 tailwheelPosition = this.tailwheel.transform.localPosition;
                tailwheelPosition.y = tailwheelPosition.y + (tailwheelPosition.y - 1.5F) * 0.005F;
                this.tailwheel.transform.localPosition = tailwheelPosition;
            }
            if ((this.modeNumber == 2 && this.controlRightY < -1F) || (this.modeNumber == 1 && this.controlLeftY < -1F))
            {
                Vector3 tailwheelPosition2 = this.tailwheel.transform.localPosition;
                tailwheelPosition2.y = 0;
                this.tailwheel.transform.localPosition = tailwheelPosition2;
            }
        }
        else
        {
            // Otherwise the tail wheel rises 0.01 per step until it is above -0.3.
            if (this.tailwheel.transform.localPosition.y < -0.3F)
            {
                Vector3 tailwheelPosition3 = this.tailwheel.transform.localPosition;
                tailwheelPosition3.y = tailwheelPosition3.y + 0.01F;
                this.tailwheel.transform.localPosition = tailwheelPosition3;
            }
        }
        // Flaps down in flight add a world-up force at a point 2 units behind centre,
        // 100000/velAir (2000 at speed 50), plus a local lift of velAir * 700.
        if (this.flapDown)
        {
            if (this.flying && this.velAir > 0)
            {
                this.rigidbody.AddForceAtPosition(new Vector3(0, 1 / this.velAir * 100000, 0), this.transform.TransformPoint(new Vector3(0, 0, -2)));
                this.rigidbody.AddRelativeForce(new Vector3(0, this.velAir * 700, 0));
            }
        }
        // When gliding, a negative pitch builds glideforce: pitch -40 adds 20 and then loses 10
        // per step. A positive pitch drains it to 0. The forward push is speed times glideforce.
        if (this.throttle < 10)
        {
            if (this.flying)
            {
                this.glideforce = this.glideforce + (0 - this.pitch) * 0.5F;
                this.glideforce = this.glideforce - 10;
                if (this.glideforce < 0)
                {
                    this.glideforce = 0;
                }
                this.rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(this.rigidbody.velocity.magnitude) * this.glideforce);
            }
        }
        // Drag rises linearly with speed: velAir 100 gives 1.41.
        this.rigidbody.drag = 0.01F + this.velAir * 0.014F;
        // A constant world-down force stands in for gravity, and a local-up lift grows with speed;
        // level, the two balance at velAir 1000.
        this.rigidbody.AddForce(Vector3.down * 200000);
        this.rigidbody.AddRelativeForce(new Vector3(0, this.velAir * 200, 0));
        // Thrust is power * 20000, which is 440000 at a throttle of 100. It applies only after the
        // two-second start delay and with the throttle above 2.
        if (Time.time - this.startTime > 2)
        {
            if (this.throttle > 2)
            {
                this.rigidbody.AddRelativeForce(Vector3.forward * this.power * 20000);
            }
        }
    }

    /// <summary>
    /// Any contact clears flying. When one of several contacts ends, flying turns true until the
    /// next OnCollisionStay clears it again.
    /// </summary>
    public virtual void OnCollisionEnter()
    {
        this.flying = false;
    }

    public virtual void OnCollisionStay()
    {
        this.flying = false;
    }

    public virtual void OnCollisionExit()
    {
        this.flying = true;
    }
    
}
