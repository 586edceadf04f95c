/*
 * A click stores control mode 2 in ModeNumber, which Albatros reads at Start.
 */
using UnityEngine;

[System.Serializable]
public class ButtonMode2 : MonoBehaviour
{
  public ButtonMode2 () {
  }
  public virtual void OnMouseDown (){
    PlayerPrefs.SetInt("ModeNumber", 2);
  }
  public virtual void OnMouseUp (){
  }
  public virtual void Main (){
  }
}
