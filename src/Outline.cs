/*
 * Each frame, this reads the saved LightNumber preference and moves this GUI texture's pixel inset
 * to one of three slots, spaced 200 pixels apart.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Outline : MonoBehaviour
{
	public int lightNumber;
	
	public Outline()
	{
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		lightNumber = PlayerPrefs.GetInt("LightNumber");
		// A missing key reads as 0, so it falls back to slot 1. Values above 3 keep the last
		// inset.
		if (lightNumber == 0)
		{
			lightNumber = 1;
		}
		if (lightNumber == 1)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(-278, -3, 156, 156);
		}
		if (lightNumber == 2)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(-78, -3, 156, 156);
		}
		if (lightNumber == 3)
		{
			GetComponent<GUITexture>().pixelInset = new Rect(122, -3, 156, 156);
		}
	}
}
