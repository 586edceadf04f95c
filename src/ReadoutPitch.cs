/*
 * Each frame, this copies the saved integer Pitch preference into the assigned GUIText, showing 0
 * when the key is missing.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ReadoutPitch : MonoBehaviour
{
	public GUIText pitchReadout;
	
	public ReadoutPitch()
	{
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		pitchReadout.text = PlayerPrefs.GetInt("Pitch").ToString();
	}
}
