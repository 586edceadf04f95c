/*
 * Shows a screen-scaled GUI texture button that switches to its hover texture and loads scene 5
 * when pressed.
 */
using UnityEngine;

[System.Serializable]
public class BackToChoicesButton : MonoBehaviour
{
  public BackToChoicesButton () {
  }
  public virtual void OnMouseEnter (){
  }
  public virtual void OnMouseDown (){
    mouseOver = true;
    Application.LoadLevel(5);
  }
  public virtual void OnMouseUp (){
    mouseOver = false;
  }
  public virtual void Start (){
    Vector3 position = guiTexture.transform.position;
    // The z of 2 sets this texture's draw order against other GUI elements.
    position.z = 2;
    guiTexture.transform.position = position;
    guiTexture.texture = normalTex;
    guiTexture.pixelInset = new Rect(((Screen.width) / 2) - buttonWidth * 1.2f, (-(Screen.height) / 2) + buttonHeight * 0.3f, buttonWidth, buttonHeight);
  }
  public virtual void Update (){
    // Width and height are recomputed every frame with integer division, so 720 / 9 gives 80. The
    // inset sits 1.2 widths left of half the screen and 0.3 heights above minus half.
    buttonWidth = (Screen.width) / 9;
    buttonHeight = (Screen.height) / 9;
    // The rect is identical in both cases; only the texture changes.
    if (mouseOver == false) {
      guiTexture.texture = normalTex;
      guiTexture.pixelInset = new Rect(((Screen.width) / 2) - buttonWidth * 1.2f, (-(Screen.height) / 2) + buttonHeight * 0.3f, buttonWidth, buttonHeight);
    } else {
      guiTexture.texture = hoverTex;
      guiTexture.pixelInset = new Rect(((Screen.width) / 2) - buttonWidth * 1.2f, (-(Screen.height) / 2) + buttonHeight * 0.3f, buttonWidth, buttonHeight);
    }
  }
  public virtual void Main (){
  }
  public Texture2D normalTex;
  public Texture2D hoverTex;
  public float buttonWidth;
  public float buttonHeight;
  public float buttonX;
  public float buttonY;
  public bool mouseOver;
}
