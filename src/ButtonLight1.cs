/*
 * A click stores 1 in the LightNumber preference; the other handlers do nothing.
 */
using UnityEngine;

[System.Serializable]
public class ButtonLight1 : MonoBehaviour
{
  public ButtonLight1 () {
  }
  public virtual void OnMouseDown (){
    PlayerPrefs.SetInt("LightNumber", 1);
  }
  public virtual void OnMouseUp (){
  }
  public virtual void Main (){
  }
}
