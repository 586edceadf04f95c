using System;
using UnityEngine;
using Xunit;

// The scripts talk through statics and the engine's state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	// A scene with the prefs that the menus write on a first run.
	public static Scene Prefs (int mode = 2)
	{
		var s = new Scene();
		PlayerPrefs.SetInt("Roll", 50);
		PlayerPrefs.SetInt("Pitch", 50);
		PlayerPrefs.SetInt("Yaw", 50);
		PlayerPrefs.SetInt("PhysicsSpeed", 80);
		PlayerPrefs.SetInt("ModeNumber", mode);
		return s;
	}

	public static T Field<T> (object script, string name)
	{
		return (T)script.GetType().GetField(name).GetValue(script);
	}

	// A press and release of the pointer at the middle of the texture.
	public static void Click (Scene s, GUITexture texture, bool release = true)
	{
		Input.mousePosition = new Vector3(texture.transform.position.x * Screen.width + texture.pixelInset.x + texture.pixelInset.width / 2,
			texture.transform.position.y * Screen.height + texture.pixelInset.y + texture.pixelInset.height / 2, 0);
		s.Frame(true, release);
	}

	public static void Touch (Scene s, TouchPhase phase, float x, float y)
	{
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
		s.Frame();
		Input.touches = new Touch[0];
	}

	public static void Key (Scene s, KeyCode key)
	{
		Input.downKeys.Add(key);
		s.Frame();
		Input.downKeys.Clear();
	}

	public static void Frames (Scene s, int count)
	{
		for (int i = 0; i < count; i++)
			s.Frame();
	}

	// Starts the aircraft with the touch sticks and switches at rest, at 50 forward, then flies
	// one frame with the sticks the test sets.
	public static MonoBehaviour Fly (Scene s, Type aircraft, Action sticks)
	{
		var plane = s.Add(aircraft);
		s.Add<DragControlLeft>();
		s.Add<DragControlRight>();
		s.Add<FlapSwitch>();
		s.Add<GearSwitch>();
		plane.rigidbody.velocity = new Vector3(0, 0, 50);
		s.Frame();
		sticks();
		s.Frame();
		return plane;
	}

	// Starts a keyboard-flown aircraft at 50 forward.
	public static MonoBehaviour FlyByKeys (Scene s, Type aircraft)
	{
		var plane = s.Add(aircraft);
		s.Add<input_keys>();
		plane.rigidbody.velocity = new Vector3(0, 0, 50);
		s.Frame();
		return plane;
	}

	// Mode 2: the right stick full right, the throttle stick centred.
	public static void RollRight ()
	{
		DragControlRight.controlRightX = 100;
		DragControlLeft.controlLeftY = 0;
	}

	public static void AssertEscapeLoadsMenu (Scene s)
	{
		Application.loadedLevel = 9;
		Key(s, KeyCode.Escape);
		Assert.Equal(0, Application.loadedLevel);
	}
}
