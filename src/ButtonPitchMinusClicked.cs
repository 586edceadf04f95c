/*
 * Lowers the stored Pitch setting by one per click, not below 0, and keeps lowering it while the
 * button is held.
 */
using UnityEngine;

[System.Serializable]
public class ButtonPitchMinusClicked : MonoBehaviour
{
  public ButtonPitchMinusClicked () {
  }
  public virtual void OnMouseDown (){
    pitch = PlayerPrefs.GetInt("Pitch");
    if (pitch > 0 && buttonDown == false) {
      pitch--;
      PlayerPrefs.SetInt("Pitch", pitch);
    }
    buttonDown = true;
    startTime = Time.time;
  }
  public virtual void OnMouseUp (){
    buttonDown = false;
  }
  public virtual void Update (){
    iterate = Timer.iterate;
    // After half a second held, steps once on each frame Timer.iterate is set, using the copy read
    // at press time.
    if (buttonDown && iterate && Time.time > startTime + 0.5f && pitch > 0) {
      pitch--;
      PlayerPrefs.SetInt("Pitch", pitch);
    }
  }
  public virtual void Main (){
  }
  public int pitch;
  public bool buttonDown;
  public bool iterate;
  public float startTime;
}
