/*
 * Shows a GUITexture button near the bottom-right corner, resized to a ninth of each screen
 * dimension every frame; a click swaps in the hover texture and loads scene index 3.
 */
using System;
using UnityEngine;

[Serializable]
public class OKButton : MonoBehaviour {
	public Texture2D normalTex;
	public Texture2D hoverTex;
	public float buttonWidth;
	public float buttonHeight;
	public float buttonX;
	public float buttonY;
	public bool mouseOver;

	public virtual void OnMouseDown () {
		mouseOver = true;
		Application.LoadLevel(3);
	}

	public virtual void Start () {
		// A z of 2 draws this GUITexture in front of those with lower z.
		var newZ = 2;
		var guiPos = this.guiTexture.transform.position;
		guiPos.z = newZ;
		this.guiTexture.transform.position = guiPos;
		this.guiTexture.texture = this.normalTex;
		this.guiTexture.pixelInset = new Rect((Screen.width / 2) - (buttonWidth * 1.2f), -(Screen.height / 2) + (buttonHeight * 0.3f), buttonWidth, buttonHeight);
	}

	public virtual void Update () {
		// Integer division: a 900 by 720 screen gives 100 by 80, so the inset x is 450 - 120 = 330
		// and y is -360 + 24 = -336.
		buttonWidth = Screen.width / 9;
		buttonHeight = Screen.height / 9;
		if (!mouseOver) {
			this.guiTexture.texture = this.normalTex;
			this.guiTexture.pixelInset = new Rect((Screen.width / 2) - (buttonWidth * 1.2f), -(Screen.height / 2) + (buttonHeight * 0.3f), buttonWidth, buttonHeight);
		} else {
			this.guiTexture.texture = this.hoverTex;
			this.guiTexture.pixelInset = new Rect((Screen.width / 2) - (buttonWidth * 1.2f), -(Screen.height / 2) + (buttonHeight * 0.3f), buttonWidth, buttonHeight);
		}
	}
}
