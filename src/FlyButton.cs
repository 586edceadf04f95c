using UnityEngine;

public class FlyButton : MonoBehaviour
{
	public Texture2D normalTex;
	public Texture2D hoverTex;
	
	public float buttonWidth, buttonHeight;
	public float buttonX, buttonY;
	public bool mouseOver;
	
	public int levelNo;
	
	void OnMouseEnter()
	{
	}
	
	
	void OnMouseDown()
	{
		mouseOver = true;
		// The scene index is copied from MenuSpitfire.levelNo in every Update.
		Application.LoadLevel(levelNo);
	}
	
	void OnMouseUp()
	{
		mouseOver = false;
	}
	
	// Use this for initialization
	void Start ()
	{
		guiTexture.texture = normalTex;
		// Start uses the inspector size until the first Update recomputes it.
		guiTexture.pixelInset = new Rect(-buttonWidth/2,-buttonHeight*4,buttonWidth,buttonHeight);
	}
	
	// Update is called once per frame
	void Update()
	{
		//Access MenuSpitfire to find out which level we're at and set this button
		levelNo = MenuSpitfire.levelNo;
		// update button location
		buttonWidth = Screen.width/9;
		buttonHeight = Screen.height/9;
		
		if (mouseOver == false)
		{
			guiTexture.texture = normalTex;
			guiTexture.pixelInset = new Rect(-buttonWidth/2,-buttonHeight*4,buttonWidth,buttonHeight);
		}
		else
		{
			guiTexture.texture = hoverTex;
			guiTexture.pixelInset = new Rect(-buttonWidth/2,-buttonHeight*4,buttonWidth,buttonHeight);
		}
		
	}
}
