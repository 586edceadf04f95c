using UnityEngine;

/// <summary>
/// Only saves lighting choice 2; nothing in this class applies it.
/// </summary>
[System.Serializable]
public class ButtonLight2 : MonoBehaviour
{
  public ButtonLight2 () {
  }
  public new virtual void  OnMouseDown (){
    PlayerPrefs.SetInt("LightNumber", 2);
  }
  public new virtual void  OnMouseUp (){
  }
  public new virtual void  Main (){
  }
}
