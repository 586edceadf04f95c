// A stand-in for Unity's engine API: the transform. There is no parenting, so the local values
// are the world values. The rotation is kept exactly as written, not normalised, since the scripts
// write one quaternion component and read it back; Euler angles are in degrees, 0..360, in
// Unity's order (z, then x, then y).
using System;

namespace UnityEngine
{
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);

		public Vector3 localPosition
		{
			get { return position; }
			set { position = value; }
		}

		public Quaternion localRotation
		{
			get { return rotation; }
			set { rotation = value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation.eulerAngles = value; }
		}

		public Vector3 localEulerAngles
		{
			get { return eulerAngles; }
			set { eulerAngles = value; }
		}

		public Vector3 forward { get { return rotation.Apply(Vector3.forward); } }

		// Moves along the object's own axes.
		public void Translate (Vector3 translation)
		{
			position = position + rotation.Apply(translation);
		}

		// Turns by Euler angles in degrees about the object's own axes.
		public void Rotate (Vector3 eulers)
		{
			var turn = new Quaternion();
			turn.eulerAngles = eulers;
			rotation = Quaternion.Multiply(rotation, turn);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		// Points forward at the target, keeping world up.
		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
			rotation.eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		public Vector3 TransformPoint (Vector3 point)
		{
			return position + rotation.Apply(point);
		}

		public Vector3 TransformPoint (float x, float y, float z)
		{
			return TransformPoint(new Vector3(x, y, z));
		}
	}
}
