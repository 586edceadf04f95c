/*
 * Each frame, this copies the shadowCaster's x and z onto this object while keeping its own y, so
 * it tracks the caster across the ground.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ShadowFollow : MonoBehaviour
{
	public GameObject shadowCaster;
	
	public ShadowFollow()
	{
	}
	
	public virtual void Update()
	{
		Vector3 position = transform.position;
		position.x = shadowCaster.transform.position.x;
		transform.position = position;
		position = transform.position;
		position.z = shadowCaster.transform.position.z;
		transform.position = position;
	}
}
