/*
 * Each frame, this copies the saved integer PhysicsSpeed preference into the assigned GUIText,
 * showing 0 when unset.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ReadoutSpeed : MonoBehaviour
{
	public GUIText physicsSpeedReadout;
	
	public ReadoutSpeed()
	{
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		physicsSpeedReadout.text = PlayerPrefs.GetInt("PhysicsSpeed").ToString();
	}
}
