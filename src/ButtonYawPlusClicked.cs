/*
 * Raises the stored Yaw setting by one per click, up to 100, and keeps raising it while the button
 * is held.
 */
using UnityEngine;

[System.Serializable]
public class ButtonYawPlusClicked : MonoBehaviour
{
  public ButtonYawPlusClicked () {
  }
  public virtual void OnMouseDown (){
    yaw = PlayerPrefs.GetInt("Yaw");
    if (yaw < 100 && buttonDown == false) {
      yaw++;
      PlayerPrefs.SetInt("Yaw", yaw);
    }
    buttonDown = true;
    startTime = Time.time;
  }
  public virtual void OnMouseUp (){
    buttonDown = false;
  }
  public virtual void Update (){
    iterate = Timer.iterate;
    // Once held past 0.5 seconds, adds one on every frame Timer.iterate is true, working from the
    // value read on press.
    if (buttonDown && iterate && Time.time > startTime + 0.5f && yaw < 100) {
      yaw++;
      PlayerPrefs.SetInt("Yaw", yaw);
    }
  }
  public virtual void Main (){
  }
  public int yaw;
  public bool buttonDown;
  public bool iterate;
  public float startTime;
}
