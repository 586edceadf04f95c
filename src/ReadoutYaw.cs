/*
 * Each frame, this copies the saved integer Yaw preference into the assigned GUIText, showing 0
 * when unset.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ReadoutYaw : MonoBehaviour
{
	public GUIText yawReadout;
	
	public ReadoutYaw()
	{
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		yawReadout.text = PlayerPrefs.GetInt("Yaw").ToString();
	}
}
