/*
 * Each frame, this places the object on the mainCamera side of the target and turns it to face the
 * target. It sits 30 units back horizontally along the camera-to-target heading, and is raised or
 * lowered by the sine of the pitch times 30. The angles come from the offset between mainCamera
 * and the target.
 */
using System;
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowClose : MonoBehaviour
{
	public Transform mainCamera;
	
	public double diffX;
	
	public double diffY;
	
	public double diffZ;
	
	public double angleH;
	
	public double angleV;
	
	public double distX;
	
	public double distY;
	
	public double distZ;
	
	public GUIText myGui;
	
	public Transform target;
	
	public SmoothFollowClose()
	{
	}
	
	public virtual void Update()
	{
		// With no target assigned, the object stays where it is.
		if (!target)
		{
			return;
		}
		diffX = target.position.x - mainCamera.transform.position.x;
		diffY = target.position.y - mainCamera.transform.position.y;
		diffZ = target.position.z - mainCamera.transform.position.z;
		// Atan2(dx, dz) measures the heading from +z toward +x. For example, dx 30 and dz 0 give
		// 90 degrees, so distX is 30 and distZ is 0.
		angleH = Mathf.Atan2((float)diffX, (float)diffZ);
		distZ = Mathf.Cos((float)angleH) * 30;
		distX = Mathf.Sin((float)angleH) * 30;
		// The vertical angle is taken over the horizontal distance. So dy 30 with dx 0 and dz 30
		// gives 45 degrees and distY of about 21.2.
		angleV = Mathf.Atan2((float)diffY, Mathf.Sqrt((float)(diffX * diffX + diffZ * diffZ)));
		distY = Mathf.Sin((float)angleV) * 30;
		Vector3 position = transform.position;
		// Subtracting moves toward the camera's side of the target. The horizontal offset stays 30
		// at any pitch, so the total distance grows above 30 when the pitch is steep.
		position.x = (float)(target.position.x - distX);
		transform.position = position;
		position = transform.position;
		position.y = (float)(target.position.y - distY);
		transform.position = position;
		position = transform.position;
		position.z = (float)(target.position.z - distZ);
		transform.position = position;
		transform.LookAt(target);
	}
}
