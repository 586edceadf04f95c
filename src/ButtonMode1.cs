/*
 * A click stores control mode 1 in ModeNumber, which Albatros reads at Start.
 */
using UnityEngine;

[System.Serializable]
public class ButtonMode1 : MonoBehaviour
{
  public ButtonMode1 () {
  }
  public virtual void OnMouseDown (){
    PlayerPrefs.SetInt("ModeNumber", 1);
  }
  public virtual void OnMouseUp (){
  }
  public virtual void Main (){
  }
}
