/*
 * Raises the stored Roll setting by one per click, up to 100, and keeps raising it while the
 * button is held.
 */
using UnityEngine;

[System.Serializable]
public class ButtonRollPlusClicked : MonoBehaviour
{
  public ButtonRollPlusClicked () {
  }
  public virtual void OnMouseDown (){
    roll = PlayerPrefs.GetInt("Roll");
    if (roll < 100 && buttonDown == false) {
      roll++;
      PlayerPrefs.SetInt("Roll", roll);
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
    if (buttonDown && iterate && Time.time > startTime + 0.5f && roll < 100) {
      roll++;
      PlayerPrefs.SetInt("Roll", roll);
    }
  }
  public virtual void Main (){
  }
  public int roll;
  public bool buttonDown;
  public bool iterate;
  public float startTime;
}
