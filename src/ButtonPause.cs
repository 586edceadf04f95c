/*
 * Each click flips the static paused flag; Albatros reads it every frame to stop time and mute
 * sound.
 */
using UnityEngine;

[System.Serializable]
public class ButtonPause : MonoBehaviour
{
  public ButtonPause () {
  }
  static ButtonPause () {
    ButtonPause.paused = false;
  }
  
  public virtual void OnMouseDown (){
    if (paused == false) paused = true; else paused = false;
  }
  public virtual void Start (){
    buttonWidth = (Screen.width) / 16;
    buttonHeight = (Screen.height) / 16;
    // Start clears the flag, so a freshly loaded scene begins unpaused.
    paused = false;
    // The square inset is raised 1.2 widths, below the close button's 3.6.
    guiTexture.pixelInset = new Rect(-(Screen.width) / 2, (-(Screen.height) / 2) + buttonWidth * 1.2f, buttonWidth, buttonWidth);
  }
  public virtual void Main (){
  }
  public float buttonWidth;
  public float buttonHeight;
  [System.NonSerialized]
  public static bool paused;
}
