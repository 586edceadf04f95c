/*
 * A click stores 2 in the LightNumber preference; the other handlers do nothing.
 */
using UnityEngine;

[System.Serializable]
public class ButtonLight2 : MonoBehaviour
{
  public ButtonLight2 () {
  }
  public virtual void OnMouseDown (){
    PlayerPrefs.SetInt("LightNumber", 2);
  }
  public virtual void OnMouseUp (){
  }
  public virtual void Main (){
  }
}
