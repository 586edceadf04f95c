/*
 * Sets a square inset a sixteenth of the screen width on each side, offset half the screen left
 * and down and raised by 3.6 widths, and loads scene 0 on click.
 */
using UnityEngine;

[System.Serializable]
public class ButtonClose : MonoBehaviour
{
  public ButtonClose () {
  }
  public virtual void OnMouseDown (){
    Application.LoadLevel(0);
  }
  public virtual void Start (){
    buttonWidth = (Screen.width) / 16;
    buttonHeight = (Screen.height) / 16;
    guiTexture.pixelInset = new Rect(-(Screen.width) / 2, (-(Screen.height) / 2) + buttonWidth * 3.6f, buttonWidth, buttonWidth);
  }
  public virtual void Main (){
  }
  public float buttonWidth;
  public float buttonHeight;
}
