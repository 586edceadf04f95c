/*
 * A click stores 3 in the LightNumber preference; the other handlers do nothing.
 */
using UnityEngine;

[System.Serializable]
public class ButtonLight3 : MonoBehaviour
{
  public ButtonLight3 () {
  }
  public virtual void OnMouseDown (){
    PlayerPrefs.SetInt("LightNumber", 3);
  }
  public virtual void OnMouseUp (){
  }
  public virtual void Main (){
  }
}
