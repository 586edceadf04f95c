/*
 * Switches between a follow camera and a chase camera whenever a touch begins inside this GUI
 * texture, with cameraNumber tracking which one is enabled.
 */
using UnityEngine;

[System.Serializable]
public class CameraSwitch : MonoBehaviour
{
  public float buttonWidth;
  public float buttonHeight;
  public Camera cameraFollow;
  public Camera cameraChase;
  public double cameraNumber;
  public CameraSwitch () {
    this.cameraNumber = 1;
  }
  public virtual void Start (){
    cameraFollow.enabled = true;
    cameraChase.enabled = false;
    // The hit area is a third of the screen in each direction, offset a sixth from the texture's
    // origin.
    guiTexture.pixelInset = new Rect((Screen.width) / 6, Screen.height / 6, (Screen.width) / 3, Screen.height / 3);
  }
  public virtual void Update (){
    if(Input.touches.Length>0){
      // Each touch that begins inside the area toggles once, so two touches starting in the same
      // frame cancel each other out.
      for(int i = 0;i < Input.touchCount ;i++){
        if(guiTexture.HitTest(Input.GetTouch(i).position))
          if (Input.GetTouch (i).phase == TouchPhase.Began) {
            if (cameraNumber == 1) {
              cameraFollow.enabled = false;
              cameraChase.enabled = true;
              cameraNumber = 2;
            } else {
              cameraFollow.enabled = true;
              cameraChase.enabled = false;
              cameraNumber = 1;
            }
          }
      }
    }
  }
  public virtual void Main (){
  }
}
