/*
 * Each frame, this reads the saved ModeNumber preference and places this GUI texture's inset over
 * one of two slots, at x -178 or x 33.
 */
using System;
using UnityEngine;

[System.Serializable]
public class OutlineMode : MonoBehaviour
{
	public int modeNumber = 0;
	
	public OutlineMode()
	{
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		modeNumber = PlayerPrefs.GetInt("ModeNumber");
		// A missing key reads as 0, so slot 1 is the default.
		if (modeNumber == 0)
		{
			modeNumber = 1;
		}
		if (modeNumber == 1)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(-178, -3, 156, 156);
		}
		if (modeNumber == 2)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(33, -3, 156, 156);
		}
	}
}
