/*
 * Lowers the stored PhysicsSpeed, which Albatros divides by 80 for the time scale, by one per
 * click down to 0, and repeats while the button is held.
 */
using UnityEngine;

[System.Serializable]
public class ButtonSpeedMinusClicked : MonoBehaviour
{
  public ButtonSpeedMinusClicked () {
  }
  public virtual void OnMouseDown (){
    physicsSpeed = PlayerPrefs.GetInt("PhysicsSpeed");
    if (physicsSpeed > 0 && buttonDown == false) {
      physicsSpeed--;
      PlayerPrefs.SetInt("PhysicsSpeed", physicsSpeed);
    }
    buttonDown = true;
    startTime = Time.time;
  }
  public virtual void OnMouseUp (){
    buttonDown = false;
  }
  public virtual void Update (){
    iterate = Timer.iterate;
    // After 0.5 seconds held, steps down on each frame Timer.iterate is set, from the value read
    // at press time.
    if (buttonDown && iterate && Time.time > startTime + 0.5f && physicsSpeed > 0) {
      physicsSpeed--;
      PlayerPrefs.SetInt("PhysicsSpeed", physicsSpeed);
    }
  }
  public virtual void Main (){
  }
  public int physicsSpeed;
  public bool buttonDown;
  public bool iterate;
  public float startTime;
}
