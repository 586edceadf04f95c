/*
 * Once at start, this reads the saved LightNumber preference and sets up the scene lighting to
 * match. It picks one of three skybox materials, moves this light to a fixed position, and sets
 * its rotation and intensity. Intensity falls from 0.8 to 0.7 to 0.5 across the three options.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Skybox : MonoBehaviour
{
	public int lightNumber;
	
	public Material afternoonMat;
	
	public Material overcastMat;
	
	public Material stormyMat;
	
	public Skybox()
	{
	}
	
	public virtual void Start()
	{
		lightNumber = PlayerPrefs.GetInt("LightNumber");
		// A missing key reads as 0 and becomes option 1. Values outside 1 to 3 leave the skybox,
		// transform and light unchanged.
		if (lightNumber == 0)
		{
			lightNumber = 1;
		}
		if (lightNumber == 1)
		{
			RenderSettings.skybox = afternoonMat;
			transform.position = new Vector3(61, 10, -824);
			// The rotation is edited through a local copy and written back, because
			// transform.rotation returns a value rather than a reference.
			Quaternion rotation = transform.rotation;
			rotation.eulerAngles = new Vector3(20.5f, 216.2f, 328.13f);
			transform.rotation = rotation;
			light.intensity = 0.8f;
		}
		if (lightNumber == 2)
		{
			RenderSettings.skybox = overcastMat;
			transform.position = new Vector3(61, 10, -824);
			Quaternion rotation = transform.rotation;
			rotation.eulerAngles = new Vector3(55.37f, 289.0483f, 287.0984f);
			transform.rotation = rotation;
			light.intensity = 0.7f;
		}
		if (lightNumber == 3)
		{
			RenderSettings.skybox = stormyMat;
			transform.position = new Vector3(61, 10, -824);
			Quaternion rotation = transform.rotation;
			rotation.eulerAngles = new Vector3(66.06f, 180, 180);
			transform.rotation = rotation;
			light.intensity = 0.5f;
		}
	}
}
