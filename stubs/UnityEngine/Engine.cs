// A stand-in for Unity's engine API: the engine's own state. Where Unity's is read-only, the
// program playing the engine (the example, or a test) sets it here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode
	{
		Escape,
		A,
		D,
		F,
		G,
		S,
		W,
		UpArrow,
		DownArrow,
		RightArrow,
		LeftArrow
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		// The keys held this frame, and those that went down this frame.
		public static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> downKeys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index)
		{
			return touches[index];
		}

		public static bool GetKey (KeyCode key)
		{
			return heldKeys.Contains(key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return downKeys.Contains(key);
		}
	}

	// Kept in memory for one run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear();
		}
	}

	public static class Application
	{
		public static int loadedLevel;
		public static event Action quitting;

		public static void LoadLevel (int index)
		{
			loadedLevel = index;
		}

		public static void Quit ()
		{
			if (quitting != null)
				quitting();
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class SystemInfo
	{
		public static bool supportsShadows = true;
	}
}
