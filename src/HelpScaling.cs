using UnityEngine;

public class HelpScaling : MonoBehaviour {
	
	public Texture2D normalTex;
	// Update is called once per frame
	void Update () {
		guiTexture.texture = normalTex;
		// Reapplied every frame to follow resolution changes. A screen-sized inset starting at
		// minus half size centres on the anchor.
		guiTexture.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width,Screen.height);
	}
}
