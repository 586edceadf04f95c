/*
 * Flies the aircraft rigid body using two on-screen sticks, PlayerPrefs settings and the shared
 * pause flag. Start reads the sensitivities, control mode and time scale. Update applies pausing
 * and copies the stick values. FixedUpdate turns those copies into torques, forces, a smoothed
 * throttle, propeller and control-surface visuals, and engine sound. The collision callbacks keep
 * the flying flag, which selects between tailwheel ground handling and the unpowered glide boost.
 */
using UnityEngine;

[System.Serializable]
public class Albatros : MonoBehaviour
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
  /// <summary>
  /// Starting at 1 means the first engine-sound restart in FixedUpdate comes after 1.5 seconds
  /// instead of 2.5.
  /// </summary>
  public Albatros () {
    this.audioTime = 1;
  }
  public virtual void Start (){
    audio1.volume = 0;
    audioIdle1.volume = 0;
    // Settings of 0 to 100 map to factors of 0 to 2, so 50 gives 1.0. An unset key reads 0 and
    // switches that axis off.
    rollSens = (PlayerPrefs.GetInt("Roll") / 50.0f );
    pitchSens = (PlayerPrefs.GetInt("Pitch") / 50.0f );
    yawSens = (PlayerPrefs.GetInt("Yaw") / 50.0f );
    Vector3 angles = transform.eulerAngles;
    // An x angle of 345 comes out as a pitch of 15 in FixedUpdate.
    angles.x = 345;
    transform.eulerAngles = angles;
    startTime = Time.time;
    throttle = 0;
    throttleLag = 0;
    // PhysicsSpeed 80 gives normal time, 100 gives 1.25 and 0 freezes play. Update reapplies this
    // every unpaused frame.
    Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f );
    // Only modes 1 and 2 are handled below. Any other value leaves the sticks unmapped and
    // throttleLag at 0.
    modeNumber = PlayerPrefs.GetInt("ModeNumber");
  }
  public virtual void Update (){
    // A time scale of 0 stops FixedUpdate and physics. This Update keeps running and mutes all
    // four sources.
    paused = ButtonPause.paused;
    if (paused == false) {
      Time.timeScale = (PlayerPrefs.GetInt("PhysicsSpeed") / 80.0f );
      audio1.mute = false;
      audio2.mute = false;
      audioIdle1.mute = false;
      audioIdle2.mute = false;
    } else {
      Time.timeScale = 0;
      audio1.mute = true;
      audio2.mute = true;
      audioIdle1.mute = true;
      audioIdle2.mute = true;
    }
    if (paused == false) {
      // While paused, the last stick values are kept rather than read.
      controlRightX = DragControlRight.controlRightX;
      controlRightY = DragControlRight.controlRightY;
      controlLeftX = DragControlLeft.controlLeftX;
      controlLeftY = DragControlLeft.controlLeftY;
    }
    // Escape returns to scene 0 whether or not the game is paused.
    if (Input.GetKeyDown(KeyCode.Escape)) Application.LoadLevel(0);
  }
  public virtual void FixedUpdate (){
    velAir = rigidbody.velocity.magnitude;
    pitch = transform.eulerAngles.x;
    // Folds eulerAngles.x into a signed pitch: 345 becomes 15 and 10 becomes -10.
    if (pitch <= 180) pitch = 0 - pitch; else pitch = 360 - pitch;
    // Mode 1 puts roll and pitch on the left stick and yaw and throttle on the right; mode 2
    // mirrors this. Each torque scales with airspeed, so at rest the sticks move nothing. Pitch
    // input also adds a matching up force.
    if (modeNumber == 1) {
      rigidbody.AddRelativeTorque(Vector3.forward * velAir * 7 * rollSens * -controlLeftX);
      rigidbody.AddRelativeTorque(Vector3.left * velAir * 4 * pitchSens * -controlLeftY);
      rigidbody.AddRelativeForce(Vector3.up * velAir * 4 * pitchSens * -controlLeftY);
      rigidbody.AddRelativeTorque(Vector3.up * velAir * 2.2f * yawSens * controlRightX);
      // The speed guard is needed because the steer angle divides by speed. The angle shrinks as
      // speed rises: at speed 10 with a stick of 20 it is -3.
      if (velAir > 0) tailwheel.steerAngle = 1.5f / velAir * -controlRightX;
      // The stick Y offsets a base of 100, so a centred stick targets throttle 100.
      throttleLag = 100 + controlRightY;
    }
    if (modeNumber == 2) {
      rigidbody.AddRelativeTorque(Vector3.forward * velAir * 7 * rollSens * -controlRightX);
      rigidbody.AddRelativeTorque(Vector3.left * velAir * 4 * pitchSens * -controlRightY);
      rigidbody.AddRelativeForce(Vector3.up * velAir * 4 * pitchSens * -controlRightY);
      rigidbody.AddRelativeTorque(Vector3.up * velAir * 2.2f * yawSens * controlLeftX);
      if (velAir > 0) tailwheel.steerAngle = 1.5f / velAir * -controlLeftX;
      throttleLag = 100 + controlLeftY;
    }
    // Moves throttle 1/80 of the way to throttleLag each physics step. From 0 toward 100, the
    // first step is 1.25.
    throttleDiff = throttleLag - throttle;
    throttle += throttleDiff / 80.0f ;
    power = throttle * 0.22f ;
    Vector3 propAngles = prop.transform.localEulerAngles;
    // The prop turns 40 degrees per step plus 3333 per unit of throttle.
    propAngles.y = prop.transform.localEulerAngles.y - (40 + throttle * 3333);
    prop.transform.localEulerAngles = propAngles;
    // The solid prop fades as (40 - throttle) * 0.1, floored at 0.035 below. The blur disc grows
    // as throttle / 170, capped at 0.35, which it reaches near throttle 59.5.
    prop.renderer.material.color = new Color(0, 0, 0, (40 - throttle) * 0.1f);
    Color color = propblur.renderer.material.color;
    color.a = throttle / 170;
    propblur.renderer.material.color = color;
    if (propblur.renderer.material.color.a > 0.35f) {
      color = propblur.renderer.material.color;
      color.a = 0.35f;
      propblur.renderer.material.color = color;
    }
    if (prop.renderer.material.color.a < 0.035f) {
      color = prop.renderer.material.color;
      color.a = 0.035f;
      prop.renderer.material.color = color;
    }
    // Every 2.5 seconds of fixed steps, whichever source in each pair is idle is started, so the
    // two copies alternate and can overlap.
    audioTime += Time.deltaTime;
    if (audioTime >= 2.5f) {
      if (audio1.isPlaying) audio2.Play(); else audio1.Play();
      if (audioIdle1.isPlaying) audioIdle2.Play(); else audioIdle1.Play();
      audioTime = 0;
    }
    // Sound follows the target throttleLag, not the smoothed throttle. At 100, the main pitch is
    // about 1.31 at volume 0.6, and the idle volume reaches zero near 96.
    audio1.pitch = 0.6f + throttleLag / 140;
    audio1.volume = 0.1f + throttleLag / 200;
    audioIdle1.pitch = 1 + throttleLag / 140;
    audioIdle1.volume = 0.8f - throttleLag / 120;
    audio2.pitch = audio1.pitch;
    audio2.volume = audio1.volume;
    audioIdle2.pitch = audioIdle1.pitch;
    audioIdle2.volume = audioIdle1.volume;
    if (modeNumber == 1) {
      // Writes the quaternion component directly, so deflection grows linearly with the stick. A
      // value of 50 gives 0.15, with opposite signs on the two ailerons.
      Quaternion rotation = aileronR.transform.localRotation;
      rotation.x = 0.003f * controlLeftX;
      aileronR.transform.localRotation = rotation;
      rotation = aileronL.transform.localRotation;
      rotation.x = 0.003f * -controlLeftX;
      aileronL.transform.localRotation = rotation;
      rotation = elevators.transform.localRotation;
      rotation.x = 0.0025f * -controlLeftY;
      elevators.transform.localRotation = rotation;
      rotation = rudder.transform.localRotation;
      rotation.z = 0.0025f * controlRightX;
      rudder.transform.localRotation = rotation;
    }
    if (modeNumber == 2) {
      Quaternion rotation = aileronR.transform.localRotation;
      rotation.x = 0.003f * controlRightX;
      aileronR.transform.localRotation = rotation;
      rotation = aileronL.transform.localRotation;
      rotation.x = 0.003f * -controlRightX;
      aileronL.transform.localRotation = rotation;
      rotation = elevators.transform.localRotation;
      rotation.x = 0.0025f * -controlRightY;
      elevators.transform.localRotation = rotation;
      rotation = rudder.transform.localRotation;
      rotation.z = 0.0025f * controlLeftX;
      rudder.transform.localRotation = rotation;
    }
    // A roll within 90 degrees of level counts as right side up.
    if (transform.eulerAngles.z <= 90 || transform.eulerAngles.z >= 270) {
      rightsideUp = true;
    } else {
      rightsideUp = false;
    }
    // When falling faster than 40 with throttle under 10, and eulerAngles.x within 110 of 270, a
    // fixed pitch torque is applied. Its sign flips when upside down.
    if (rigidbody.velocity.y < -40 && throttle < 10) if (Mathf.Abs(transform.eulerAngles.x - 270) < 110) if (rightsideUp) rigidbody.AddRelativeTorque(new Vector3(30000, 0, 0)); else rigidbody.AddRelativeTorque(new Vector3(-30000, 0, 0));
    // On the ground above speed 20 and throttle 50, the tailwheel creeps down, by 0.0035 per step
    // from y 0. Pushing the pitch stick below -1 snaps it to 0. Otherwise it rises 0.01 per step up
    // to 0.1.
    if (flying == false && velAir > 20 && throttle > 50) {
      if (tailwheel.transform.localPosition.y > -0.7f) {
        Vector3 position = tailwheel.transform.localPosition;
        position.y = tailwheel.transform.localPosition.y + (tailwheel.transform.localPosition.y - 0.7f) * 0.005f;
        tailwheel.transform.localPosition = position;
      }
      if ((modeNumber == 2 && controlRightY < -1) || (modeNumber == 1 && controlLeftY < -1)) {
        Vector3 position = tailwheel.transform.localPosition;
        position.y = 0;
        tailwheel.transform.localPosition = position;
      }
    } else {
      if (tailwheel.transform.localPosition.y < 0.1f) {
        Vector3 position = tailwheel.transform.localPosition;
        position.y = tailwheel.transform.localPosition.y + 0.01f;
        tailwheel.transform.localPosition = position;
      }
    }
    // Unpowered in the air, glideforce gains 0.6 per degree of negative pitch and loses 10 each
    // step, floored at 0. Pitch -30 adds 8; pitch 15 subtracts 19. Nothing resets it between
    // glides.
    if (throttle < 10 && flying == true) {
      glideforce = glideforce + (0 - pitch) * 0.6f;
      glideforce = glideforce + -10;
      if (glideforce < 0) glideforce = 0;
      rigidbody.AddRelativeForce(Vector3.forward * Mathf.Abs(rigidbody.velocity.magnitude) * glideforce);
    }
    // Drag rises with speed: 0.02 at rest and 2.02 at speed 50.
    rigidbody.drag = 0.02f + velAir * 0.04f;
    // The constant world-down force is offset by 200 per unit of speed along the body's up axis.
    // When level, the two balance at speed 1000.
    rigidbody.AddForce(Vector3.down * 200000);
    rigidbody.AddRelativeForce(new Vector3(0, velAir * 200, 0));
    // Thrust waits 2 seconds after Start and needs throttle above 2. At throttle 100 it is 352000.
    if (Time.time - startTime > 2 && throttle > 2) rigidbody.AddRelativeForce(Vector3.forward * power * 16000);
  }
  /// <summary>
  /// Any contact clears flying. Leaving one contact sets it, and any remaining contact clears it
  /// again on its next stay callback.
  /// </summary>
  public virtual void OnCollisionEnter (){
    flying = false;
  }
  public virtual void OnCollisionStay (){
    flying = false;
  }
  public virtual void OnCollisionExit (){
    flying = true;
  }
  public virtual void Main (){
  }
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
  public float audioTime;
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
}
