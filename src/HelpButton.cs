/*
 * Menu button that loads scene index 4 when pressed and shows hoverTex while the mouse is held
 * down on it.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour
{
	public Texture2D normalTex;
	public Texture2D hoverTex;
	
	public float buttonWidth, buttonHeight;
	public float buttonX, buttonY;
	public bool mouseOver;
	
	void OnMouseEnter()
	{
	}
	
	void OnMouseDown()
	{
		mouseOver = true;
		Application.LoadLevel(4);
	}
	
	void OnMouseUp()
	{
		mouseOver = false;
	}
	
	// Use this for initialization
	void Start ()
	{
		guiTexture.texture = normalTex;
		guiTexture.pixelInset = new Rect(buttonWidth*1.6f-buttonWidth,-buttonHeight*4,buttonWidth,buttonHeight);
	}
	
	// Update is called once per frame
	void Update()
	{
		// update button location
		buttonWidth = Screen.width/9;
		// Screen.height/9 divides integers, so a 700 px height gives 77, not 77.8; the sizes are
		// refreshed every frame to follow the screen.
		buttonHeight = Screen.height/9;
		
		// Both branches use the same rect; only the texture differs.
		if (mouseOver == false)
		{
			guiTexture.texture = normalTex;
			guiTexture.pixelInset = new Rect(buttonWidth*1.6f-buttonWidth,-buttonHeight*4,buttonWidth,buttonHeight);
		}
		else
		{
			guiTexture.texture = hoverTex;
			guiTexture.pixelInset = new Rect(buttonWidth*1.6f-buttonWidth,-buttonHeight*4,buttonWidth,buttonHeight);
		}
		
	}
}
