/*
 * This button loads the scene at build index 5 when pressed. Each frame it resizes itself to a
 * ninth of the screen in each direction and keeps its lower-left anchor at minus 1.6 widths and
 * minus 4 heights. It shows hoverTex while mouseOver is set and normalTex otherwise.
 */
using System;
using UnityEngine;

[System.Serializable]
public class SettingsButton : MonoBehaviour
{
	public Texture2D normalTex;
	
	public Texture2D hoverTex;
	
	public float buttonWidth;
	
	public float buttonHeight;
	
	public float buttonX;
	
	public float buttonY;
	
	public bool mouseOver;
	
	public SettingsButton()
	{
	}
	
	public virtual void OnMouseEnter()
	{
	}

	public virtual void OnMouseDown()
	{
		// Pressing, not hovering, switches to the hover texture. OnMouseUp switches it back.
		mouseOver = true;
		Application.LoadLevel(5);
	}

	public virtual void OnMouseUp()
	{
		mouseOver = false;
	}

	public virtual void Start()
	{
		GetComponent<GUITexture>().texture = normalTex;
		// Start uses the inspector values for width and height, because Update has not yet
		// recomputed them.
		GetComponent<GUITexture>().pixelInset = new Rect((buttonWidth * -1.6f), (-buttonHeight * 4), buttonWidth, buttonHeight);
	}

	public virtual void Update()
	{
		// Integer division truncates first. A 1000 by 600 screen gives 111 by 66, which puts the
		// inset at x -177.6 and y -264.
		buttonWidth = (Screen.width / 9);
		buttonHeight = (Screen.height / 9);
		if (!mouseOver)
		{
			GetComponent<GUITexture>().texture = normalTex;
			GetComponent<GUITexture>().pixelInset = new Rect((buttonWidth * -1.6f), (-buttonHeight * 4), buttonWidth, buttonHeight);
		}
		else
		{
			GetComponent<GUITexture>().texture = hoverTex;
			GetComponent<GUITexture>().pixelInset = new Rect((buttonWidth * -1.6f), (-buttonHeight * 4), buttonWidth, buttonHeight);
		}
	}
}
