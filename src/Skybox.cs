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
		Vector3 vector;
		Quaternion quaternion;
		Vector3 vector2;
		Quaternion quaternion2;
		Vector3 vector3;
		Quaternion quaternion3;
		// An unsaved key reads as 0 and is treated as lighting 1. Values above 3 leave the scene's
		// skybox, light angle and intensity as they were.
		lightNumber = PlayerPrefs.GetInt("LightNumber");
		if ((lightNumber == 0))
		{
			lightNumber = 1;
		}
		if ((lightNumber == 1))
		{
			RenderSettings.skybox = afternoonMat;
			// All three choices use the same light position. Only the skybox, angle and intensity
			// differ.
			transform.position = new Vector3((float)61, (float)10, (float)-824);
			vector = new Vector3(20.5f, 216.2f, 328.13f);
			// The rotation is a struct copy. Its Euler angles are set and then assigned back.
			quaternion = transform.rotation;
			Quaternion quaternion4;
			Vector3 vector4;
			quaternion.eulerAngles = vector4 = vector;
			transform.rotation = quaternion4 = quaternion;
			light.intensity = 0.8f;
		}
		if ((lightNumber == 2))
		{
			RenderSettings.skybox = overcastMat;
			transform.position = new Vector3((float)61, (float)10, (float)-824);
			vector2 = new Vector3(55.37f, 289.0483f, 287.0984f);
			quaternion2 = transform.rotation;
			Quaternion quaternion5;
			Vector3 vector5;
			quaternion2.eulerAngles = vector5 = vector2;
			transform.rotation = quaternion5 = quaternion2;
			light.intensity = 0.7f;
		}
		if ((lightNumber == 3))
		{
			RenderSettings.skybox = stormyMat;
			transform.position = new Vector3((float)61, (float)10, (float)-824);
			vector3 = new Vector3(66.06f, (float)180, (float)180);
			quaternion3 = transform.rotation;
			Quaternion quaternion6;
			Vector3 vector6;
			quaternion3.eulerAngles = vector6 = vector3;
			transform.rotation = quaternion6 = quaternion3;
			light.intensity = 0.5f;
		}
	}
}
