/*
 * Each frame, this copies the saved integer Roll preference into the assigned GUIText, showing 0
 * when unset.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ReadoutRoll : MonoBehaviour
{
	public GUIText rollReadout;
	
	public ReadoutRoll()
	{
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		rollReadout.text = PlayerPrefs.GetInt("Roll").ToString();
	}
}
