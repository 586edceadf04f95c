/*
 * At start, this turns on soft shadows for this object's light when the hardware supports shadows.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Shadows : MonoBehaviour
{
	public Shadows()
	{
	}
	
	public virtual void Start()
	{
		if (SystemInfo.supportsShadows)
		{
			light.shadows = LightShadows.Soft;
		}
	}
}
