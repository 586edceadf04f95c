/*
 * Drives the touch sticks, the flap and gear switches, the keyboard script, the pause button and
 * the camera scripts through a Scene, then checks the statics and components they write. Each test
 * adds its scripts and runs one frame so they start before any input arrives, because Play.Touch
 * and Play.Key hold input for a single frame and then clear it. The sticks and switches are read
 * as statics shared across tests, which is why Play.cs turns off parallel test runs.
 */
using UnityEngine;
using Xunit;

public class ControlTests
{
	[Fact]
	public void TouchSetsTheStickAndTapsToggleFlapsAndGear ()
	{
		var s = Play.Prefs();
		var right = s.Add<DragControlRight>();
		var flap = s.Add<FlapSwitch>();
		var gear = s.Add<GearSwitch>();
		s.Frame();
		// A drag at 880,184 in mode 2 is expected to put the right stick at full right, X 100 and
		// Y 0, and to move its texture inset from 160 to 280 so the knob follows the stick.
		Play.Touch(s, TouchPhase.Moved, 880, 184);
		Assert.Equal(100, DragControlRight.controlRightX);
		Assert.Equal(0, DragControlRight.controlRightY);
		Assert.Equal(280, right.myRightControl.pixelInset.x);
		// Ending the touch at the same point must bring X back to 0 and the inset back to 160.
		Play.Touch(s, TouchPhase.Ended, 880, 184);
		Assert.Equal(0, DragControlRight.controlRightX);
		Assert.Equal(160, right.myRightControl.pixelInset.x);

		// Flaps start down; one Began tap at 530,100 flips them up and swaps in the off texture,
		// and a tap at 430,100 is expected to leave gearDown true with the gear's off texture.
		Assert.True(FlapSwitch.flapDown);
		Play.Touch(s, TouchPhase.Began, 530, 100);
		Assert.False(FlapSwitch.flapDown);
		Assert.Same(flap.switchOff, flap.guiTexture.texture);
		Play.Touch(s, TouchPhase.Began, 430, 100);
		Assert.True(GearSwitch.gearDown);
		Assert.Same(gear.switchOff, gear.guiTexture.texture);
	}

	/// <summary>
	/// In each row, the stick that rests at -100 after the first frame holds 50 after the release,
	/// and the other stick's Y is 0: the right stick in mode 1, the left in mode 2.
	/// </summary>
	[Theory]
	[InlineData(1, 0f, -100f, 0f, 50f)]
	[InlineData(2, -100f, 0f, 50f, 0f)]
	public void ReleaseRecentresTheSticksAsTheModeSays (int mode, float leftRestY, float rightRestY, float leftY, float rightY)
	{
		var s = Play.Prefs(mode);
		s.Add<DragControlLeft>();
		s.Add<DragControlRight>();
		s.Frame();
		Assert.Equal(leftRestY, DragControlLeft.controlLeftY);
		Assert.Equal(rightRestY, DragControlRight.controlRightY);
		// A drag at 880,244 is expected to set the left stick's Y to 50 in both modes.
		Play.Touch(s, TouchPhase.Moved, 880, 244);
		Assert.Equal(50, DragControlLeft.controlLeftY);
		Play.Touch(s, TouchPhase.Ended, 880, 244);
		Assert.Equal(0, DragControlLeft.controlLeftX);
		Assert.Equal(0, DragControlRight.controlRightX);
		Assert.Equal(leftY, DragControlLeft.controlLeftY);
		Assert.Equal(rightY, DragControlRight.controlRightY);
	}

	[Fact]
	public void KeysSetTheSticksAndToggleFlapsAndGear ()
	{
		var s = Play.Prefs();
		// FlyByKeys starts the Mustang at 50 forward with the keyboard script, one frame already
		// run.
		var plane = (mustang)Play.FlyByKeys(s, typeof(mustang));
		Input.heldKeys.Add(KeyCode.RightArrow);
		Input.heldKeys.Add(KeyCode.W);
		// Two frames with right arrow and W held should give the right aileron a rotation x of
		// 0.5, torque near 11000 and throttleLag 200, with the touch stick hidden.
		Play.Frames(s, 2);
		Assert.Equal(0.5f, plane.aileronR.transform.localRotation.x);
		Assert.Equal(11000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(200, plane.throttleLag);
		Assert.False(plane.leftControl.active);
		// Clearing first makes S the only held key, which must bring throttleLag and the roll
		// input back to 0.
		Input.heldKeys.Clear();
		Input.heldKeys.Add(KeyCode.S);
		Play.Frames(s, 2);
		Assert.Equal(0, plane.throttleLag);
		Assert.Equal(0, plane.controlRightX);

		float up = plane.tailwheelGroup.transform.localRotation.x;
		// G is a one-frame press; a second G must reverse the tailwheel, so its angle falls again
		// within two frames.
		Play.Key(s, KeyCode.G);
		Play.Frames(s, 3);
		float lowering = plane.tailwheelGroup.transform.localRotation.x;
		Assert.True(lowering > up);
		Play.Key(s, KeyCode.G);
		Play.Frames(s, 2);
		Assert.True(plane.tailwheelGroup.transform.localRotation.x < lowering);
		Play.Key(s, KeyCode.F);
		s.Frame();
		Assert.False(plane.flapDown);
	}

	[Fact]
	public void PauseStopsTimeAndMutesAndASecondPressResumes ()
	{
		var s = Play.Prefs();
		// PhysicsSpeed 40, half the usual 80, is why resuming gives a time scale of 0.5.
		PlayerPrefs.SetInt("PhysicsSpeed", 40);
		var plane = s.Add<Albatros>();
		var pause = s.Add<ButtonPause>();
		s.Frame();
		// The click presses and releases in one frame; throttle is read after it so the next frame
		// at time scale 0 can be checked for no change.
		Play.Click(s, pause.guiTexture);
		float throttle = plane.throttle;
		s.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(plane.audio1.mute);
		Assert.Equal(throttle, plane.throttle);
		Play.Click(s, pause.guiTexture);
		Assert.Equal(0.5f, Time.timeScale);
		Assert.False(plane.audio1.mute);
	}

	[Fact]
	public void TapSwapsCamerasTheCloseCameraKeeps30AndTheShadowFollows ()
	{
		var s = new Scene();
		var cameras = s.Add<CameraSwitch>();
		var follow = s.Add<SmoothFollowClose>();
		var shadow = s.Add<ShadowFollow>();
		follow.mainCamera.position = new Vector3(0, 0, 0);
		// The target sits about 42.4 away on a 45 degree bearing, and the follow transform is
		// expected to end 30 from it facing 45 degrees.
		follow.target.position = new Vector3(30, 0, 30);
		// The shadow should take the caster's X and Z but a height of 0.5.
		shadow.shadowCaster.transform.position = new Vector3(5, 7, 9);
		s.Frame();
		Assert.True(cameras.cameraFollow.enabled);
		// Each Began tap at 800,500 swaps the follow and chase cameras, so two taps restore
		// follow.
		Play.Touch(s, TouchPhase.Began, 800, 500);
		Assert.False(cameras.cameraFollow.enabled);
		Assert.True(cameras.cameraChase.enabled);
		Play.Touch(s, TouchPhase.Began, 800, 500);
		Assert.True(cameras.cameraFollow.enabled);

		Vector3 gap = follow.target.position - follow.transform.position;
		Assert.Equal(30, gap.magnitude, 3);
		Assert.Equal(45, follow.transform.eulerAngles.y, 3);
		Assert.Equal(new Vector3(5, 0.5f, 9), shadow.transform.position);
	}
}
