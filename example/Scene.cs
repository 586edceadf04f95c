// The engine's part: a scene of scripts, each on its own object, run frame by frame as Unity
// would run them. The example program and the tests both build their scenes with it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class Scene
{
	public static bool quitCalled;
	public readonly List<GameObject> objects = new List<GameObject>();
	public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
	public int frame;

	static Scene ()
	{
		Application.quitting += () => quitCalled = true;
	}

	// A new scene starts from a fresh engine: time, input and saved prefs cleared.
	public Scene (int width = 960, int height = 640)
	{
		Screen.width = width;
		Screen.height = height;
		Time.time = 0;
		Time.deltaTime = 0;
		Time.timeScale = 1;
		Input.mousePosition = new Vector3(0, 0, 0);
		Input.touches = new Touch[0];
		Input.heldKeys.Clear();
		Input.downKeys.Clear();
		PlayerPrefs.DeleteAll();
		Application.loadedLevel = 0;
		quitCalled = false;
		RenderSettings.skybox = null;
		SystemInfo.supportsShadows = true;
	}

	public T Add<T> () where T : MonoBehaviour
	{
		return (T)Add(typeof(T));
	}

	// The script gets an object named after it; each of its public object fields still empty
	// gets a new object named after the field.
	public MonoBehaviour Add (Type type)
	{
		var script = (MonoBehaviour)NewObject(type.Name).AddComponent(type);
		scripts.Add(script);
		foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			Type kind = field.FieldType;
			if (field.GetValue(script) != null)
				continue;
			if (kind == typeof(GameObject))
				field.SetValue(script, NewObject(field.Name));
			else if (typeof(Component).IsAssignableFrom(kind))
			{
				GameObject o = NewObject(field.Name);
				field.SetValue(script, o.GetComponent(kind) ?? o.AddComponent(kind));
			}
			else if (kind == typeof(Texture2D) || kind == typeof(Material))
			{
				var asset = (UnityEngine.Object)Activator.CreateInstance(kind);
				asset.name = field.Name;
				field.SetValue(script, asset);
			}
		}
		return script;
	}

	GameObject NewObject (string name)
	{
		var o = new GameObject(name);
		o.transform.position = new Vector3(0.5f, 0.5f, 0);
		o.AddComponent<Light>();
		o.AddComponent<GUITexture>().pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		o.AddComponent<GUIText>();
		o.AddComponent<Renderer>().material = new Material { name = name };
		o.AddComponent<Rigidbody>();
		o.AddComponent<AudioSource>();
		o.AddComponent<Camera>();
		o.AddComponent<ParticleEmitter>();
		objects.Add(o);
		return o;
	}

	public GameObject Find (string name)
	{
		return objects.Find(o => o.name == name);
	}

	public void Send (string message)
	{
		foreach (MonoBehaviour script in scripts)
			script.gameObject.SendMessage(message);
	}

	// One frame, with the input already set: a press and a release of the pointer go to the
	// scripts whose GUITexture it is over.
	public void Frame (bool mouseDown = false, bool mouseUp = false, params string[] messages)
	{
		Time.deltaTime = 0.02f * Time.timeScale;
		Time.time += Time.deltaTime;
		if (frame == 0)
			Send("Start");
		if (mouseDown)
			SendUnderPointer("OnMouseDown");
		if (mouseUp)
			SendUnderPointer("OnMouseUp");
		foreach (string message in messages)
			Send(message);
		Send("Update");
		if (Time.timeScale > 0)
		{
			foreach (GameObject o in objects)
			{
				Rigidbody body = o.GetComponent<Rigidbody>();
				body.force = body.torque = new Vector3(0, 0, 0);
			}
			Send("FixedUpdate");
		}
		frame++;
	}

	void SendUnderPointer (string message)
	{
		foreach (MonoBehaviour script in scripts)
			if (script.guiTexture.HitTest(Input.mousePosition))
				script.gameObject.SendMessage(message);
	}
}
