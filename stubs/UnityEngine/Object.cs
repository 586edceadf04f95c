// A stand-in for Unity's engine API, written from the scripts' calls: objects, components and
// the messages the engine sends them. It keeps the state that the scripts set; it renders nothing.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// if (!target) reads a missing object as false.
		public static implicit operator bool (Object o)
		{
			return !ReferenceEquals(o, null);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// The engine's log, kept apart from what the example prints.
		public static void print (object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		public bool active = true;
		readonly List<Component> components = new List<Component>();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T> () where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent (Type type)
		{
			var component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent (Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T[] GetComponents<T> () where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		// Calls the method, public or not and without arguments, on every script that has one.
		public void SendMessage (string methodName)
		{
			foreach (var component in components.ToArray())
			{
				if (!(component is MonoBehaviour))
					continue;
				var method = component.GetType().GetMethod(methodName,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
				if (method != null)
					method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
