// A stand-in for Unity's engine API: the components the scripts drive. Each keeps what the
// scripts set. The Rigidbody is no physics engine: its forces and torques add up, in world space,
// to two sums that the program playing the engine reads and clears each physics step.
using System;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public Vector3 force;
		public Vector3 torque;

		public void AddForce (Vector3 f)
		{
			force = force + f;
		}

		public void AddRelativeForce (Vector3 f)
		{
			AddForce(transform.rotation.Apply(f));
		}

		public void AddRelativeForce (float x, float y, float z)
		{
			AddRelativeForce(new Vector3(x, y, z));
		}

		public void AddRelativeTorque (Vector3 t)
		{
			torque = torque + transform.rotation.Apply(t);
		}

		public void AddRelativeTorque (float x, float y, float z)
		{
			AddRelativeTorque(new Vector3(x, y, z));
		}

		// Off the centre, a force also turns the body.
		public void AddForceAtPosition (Vector3 f, Vector3 position)
		{
			AddForce(f);
			torque = torque + Vector3.Cross(position - transform.position, f);
		}
	}

	public class WheelCollider : Component
	{
		public float steerAngle;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = true;
		}
	}

	public class Camera : Behaviour
	{
	}

	public enum LightShadows
	{
		None,
		Hard,
		Soft
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
		public LightShadows shadows;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Texture2D : Object
	{
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		// The inset is placed from the object's position, read as a fraction of the screen.
		public bool HitTest (Vector3 screenPosition)
		{
			float left = transform.position.x * Screen.width + pixelInset.x;
			float bottom = transform.position.y * Screen.height + pixelInset.y;
			return screenPosition.x >= left && screenPosition.x < left + pixelInset.width
				&& screenPosition.y >= bottom && screenPosition.y < bottom + pixelInset.height;
		}
	}

	public class ParticleEmitter : Component
	{
		public Vector3 localVelocity;
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName)
		{
		}
	}
}
