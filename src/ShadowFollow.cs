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
		float num;
		Vector3 vector;
		float num2;
		Vector3 vector2;
		// Only x and z follow the caster, so the shadow keeps its own height.
		num = shadowCaster.transform.position.x;
		vector = transform.position;
		num2 = (vector.x = num);
		Vector3 vector3;
		// The position is a struct copy and must be assigned back.
		transform.position = vector3 = vector;
		num = shadowCaster.transform.position.z;
		vector = transform.position;
		num2 = (vector.z = num);
		transform.position = vector2 = vector;
	}
}
