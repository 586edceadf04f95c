using UnityEngine;

/// <summary>
/// Saves layout 1. Albatros reads ModeNumber only in Start, so the change applies on the next load.
/// </summary>
[System.Serializable]
public class ButtonMode1 : MonoBehaviour
{
  public ButtonMode1 () {
  }
  public new virtual void  OnMouseDown (){
    PlayerPrefs.SetInt("ModeNumber", 1);
  }
  public new virtual void  OnMouseUp (){
  }
  public new virtual void  Main (){
  }
}
