/*
 * Drives the aircraft scripts through a Scene frame by frame and checks what they leave on their
 * parts and Rigidbody: throttle, control-surface rotations, summed torque and force, and engine
 * pitch, plus gear and thrust timing. Each case starts from Play.Prefs. It sets the sticks through
 * the statics of DragControlLeft, DragControlRight, input_keys and the switches, steps with
 * Play.Frames or Scene.Frame, then reads public fields, some through Play.Field. Scene.Frame
 * clears force and torque just before sending FixedUpdate, so the sums read here hold only what
 * FixedUpdate added in the last frame.
 */
using System;
using UnityEngine;
using Xunit;

// Each aircraft at 50 forward with the first-run prefs in mode 2: the right stick full right.
public class AircraftTests
{
	// The aircraft's throttle, right aileron (Euler x in degrees or the raw quaternion x), roll
	// torque and engine pitch; harrier hovers, and its throttle follows the previous step's target.
	[Theory]
	[InlineData(typeof(Albatros), 0, 1.25f, false, 0.3f, 35000, 0.6f + 100 / 140f)]
	[InlineData(typeof(camel), 0, 1.25f, false, 0.3f, 35000, 0.6f + 100 / 140f)]
	[InlineData(typeof(spitfire), 0, 1.25f, true, 20, 11000, 0.6f + 100 / 120f)]
	[InlineData(typeof(AirplaneController), 0, 1.25f, true, 20, 11000, 0.6f + 100 / 120f)]
	[InlineData(typeof(falcon), 0, 1.25f, false, 0.4f, 8000, 7)]
	[InlineData(typeof(falcon_old), 0, 98, false, 1, 15000, 2 + 98 / 20f)]
	[InlineData(typeof(falcon_old2), 0, 98, false, 0.5f, 15000, 2 + 98 / 20f)]
	[InlineData(typeof(JetFlightController), 0, 1.25f, true, 30, 8000, 7)]
	[InlineData(typeof(JetFlightController2), 0, 1.25f, false, -0.4f, 8000, 7)]
	[InlineData(typeof(harrier), 1, 1.25f, true, 30, 8000, 7)]
	public void FliesFromPrefsAndSticks (Type type, int moreFrames, float throttle, bool euler, float aileron, float torque, float enginePitch)
	{
		var s = Play.Prefs();
		var plane = Play.Fly(s, type, Play.RollRight);
		Play.Frames(s, moreFrames);
		// The last argument rounds both values to that many decimal places before comparing.
		Assert.Equal(throttle, Play.Field<float>(plane, "throttle"), 3);
		Transform aileronR = Play.Field<GameObject>(plane, "aileronR").transform;
		Assert.Equal(aileron, euler ? aileronR.localEulerAngles.x : aileronR.localRotation.x, 3);
		Assert.Equal(torque, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(enginePitch, Play.Field<AudioSource>(plane, "audio1").pitch, 4);
		// GetField gives null for a type without an audio2 field, so the second engine is checked
		// only where one exists.
		if (type.GetField("audio2") != null)
			Assert.Equal(enginePitch, Play.Field<AudioSource>(plane, "audio2").pitch, 4);
		Play.AssertEscapeLoadsMenu(s);
	}

	// At rest in the air, flaps down: the steering and the flap lift that divide by the airspeed
	// leave nothing infinite or NaN.
	[Theory]
	[InlineData(typeof(Albatros), 1)]
	[InlineData(typeof(Albatros), 2)]
	[InlineData(typeof(camel), 1)]
	[InlineData(typeof(camel), 2)]
	[InlineData(typeof(spitfire), 1)]
	[InlineData(typeof(spitfire), 2)]
	[InlineData(typeof(AirplaneController), 1)]
	[InlineData(typeof(AirplaneController), 2)]
	[InlineData(typeof(mustang), 1)]
	[InlineData(typeof(mustang), 2)]
	[InlineData(typeof(falcon_old), 2)]
	[InlineData(typeof(falcon_old2), 2)]
	[InlineData(typeof(falcon), 2)]
	[InlineData(typeof(JetFlightController), 2)]
	[InlineData(typeof(JetFlightController2), 2)]
	public void AtRestNothingTurnsInfinite (Type type, int mode)
	{
		var s = Play.Prefs(mode);
		var plane = s.Add(type);
		s.Add<DragControlLeft>();
		s.Add<DragControlRight>();
		s.Add<FlapSwitch>();
		s.Add<input_keys>();
		// Scene.Frame sends this message after Start and before Update on the first frame; the
		// second frame runs from the state it left.
		s.Frame(false, false, "OnCollisionExit");
		s.Frame();
		// float.IsFinite is false for both infinities and NaN, so one check covers each.
		Assert.True(float.IsFinite(plane.rigidbody.force.y));
		// Each public field is checked: every WheelCollider's steer angle and every part's
		// rotation y.
		foreach (var field in type.GetFields())
		{
			if (field.GetValue(plane) is WheelCollider wheel)
				Assert.True(float.IsFinite(wheel.steerAngle), field.Name);
			if (field.GetValue(plane) is GameObject part)
				Assert.True(float.IsFinite(part.transform.localRotation.y), field.Name);
		}
	}

	// Mode 1 on the take-off roll: the throttle stick below full leaves the tail wheel moving.
	[Theory]
	[InlineData(typeof(Albatros))]
	[InlineData(typeof(AirplaneController))]
	[InlineData(typeof(mustang))]
	public void OnlyThePitchStickResetsTheTailWheel (Type type)
	{
		var s = Play.Prefs(1);
		// Sets both the touch stick and the key value to -50, half of the 100 a held key gives.
		var plane = Play.Fly(s, type, () => DragControlRight.controlRightY = input_keys.keyRightY = -50);
		type.GetField("throttle").SetValue(plane, 90f);
		s.Frame();
		Assert.NotEqual(0, Play.Field<WheelCollider>(plane, "tailwheel").transform.localPosition.y);
	}

	[Fact]
	public void Mustang ()
	{
		var s = Play.Prefs();
		var plane = (mustang)Play.FlyByKeys(s, typeof(mustang));
		Assert.Equal(1.25f, plane.throttle);
		Input.heldKeys.Add(KeyCode.RightArrow);
		Play.Frames(s, 2);
		// Three steps, each closing 1/80 of the gap to 100: the first gives 100 * (1 - 79/80) =
		// 1.25, checked above, and the two frames bring it to about 2.484 and then 3.703.
		Assert.Equal(100 * (1 - Math.Pow(79 / 80.0, 3)), plane.throttle, 3);
		Assert.Equal(0.5f, plane.aileronR.transform.localRotation.x);
		Assert.Equal(-0.2f, plane.flapL.transform.localRotation.x);
		Assert.Equal(11000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(0.6f + 100 / 120f, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	// Keyboard only; in hover the keys roll the jet, whatever the touch sticks hold.
	[Fact]
	public void HarrierOld ()
	{
		var s = Play.Prefs();
		// A new Scene does not reset these statics, so they may hold an earlier test's values;
		// they are zeroed here so only the keys steer.
		DragControlRight.controlRightX = DragControlRight.controlRightY = DragControlLeft.controlLeftX = 0;
		var plane = (harrier_old)Play.FlyByKeys(s, typeof(harrier_old));
		Input.heldKeys.Add(KeyCode.RightArrow);
		Play.Frames(s, 2);
		// Two steps of the same approach: 100 * (1 - 0.97515625) is about 2.484.
		Assert.Equal(100 * (1 - Math.Pow(79 / 80.0, 2)), plane.throttle, 3);
		Assert.Equal(30, plane.aileronR.transform.localEulerAngles.x, 3);
		Assert.Equal(25000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(7, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);

		// Mode 1 flies with the flaps up too.
		s = Play.Prefs(1);
		plane = (harrier_old)Play.FlyByKeys(s, typeof(harrier_old));
		// F toggles input_keys.flapDown on the frame it goes down, so one press turns it from true
		// to false.
		Play.Key(s, KeyCode.F);
		Input.heldKeys.Add(KeyCode.RightArrow);
		Play.Frames(s, 2);
		Assert.NotEqual(0, plane.rigidbody.torque.magnitude);
	}

	[Fact]
	public void HarrierTest ()
	{
		var s = Play.Prefs();
		var plane = (harrier_test)Play.Fly(s, typeof(harrier_test), Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(8000, plane.rigidbody.torque.magnitude, 1);
		// 2000 * 100 - 200000 + 50 * 100 is 200000 - 200000 + 5000, an upward force of 5000.
		Assert.Equal(2000 * 100 - 200000 + 50 * 100, plane.rigidbody.force.y, 1);

		// Gliding, flaps up and throttle closed, 40 degrees nose down.
		FlapSwitch.flapDown = false;
		DragControlLeft.controlLeftY = -100;
		plane.flying = true;
		plane.transform.eulerAngles = new Vector3(40, 0, 0);
		s.Frame();
		// The expected glide force is 10, written as the difference of its two terms.
		Assert.Equal(20 - 10, plane.glideforce, 3);

		// Mode 1 hovers on the right stick's throttle.
		s = Play.Prefs(1);
		plane = (harrier_test)Play.Fly(s, typeof(harrier_test), () => DragControlRight.controlRightY = 50);
		Assert.Equal(150, plane.throttleLag);
	}

	/// <summary>
	/// Mode 1 rows expect a roll (aileron 0.3, torque 35000, rudder still); mode 2 rows expect a
	/// yaw (rudder 0.25, torque 11000, aileron still).
	/// </summary>
	[Theory]
	[InlineData(1, 35000, 0.3f, 0)]
	[InlineData(2, 11000, 0, 0.25f)]
	public void ModeOneRollsWithTheLeftStickModeTwoYaws (int mode, float torque, float aileron, float rudder)
	{
		var s = Play.Prefs(mode);
		var plane = (Albatros)Play.Fly(s, typeof(Albatros), () => DragControlLeft.controlLeftX = 100);
		Assert.Equal(torque, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(aileron, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(rudder, plane.rudder.transform.localRotation.z, 5);
	}

	[Fact]
	public void ThrustWaitsTwoSecondsAndNeedsThrottleAboveTwo ()
	{
		var s = Play.Prefs();
		var plane = (spitfire)Play.Fly(s, typeof(spitfire), Play.RollRight);
		// 93 frames of 0.02 s are 1.86 s more scene time, under two seconds; 15 more make 2.16 s,
		// and the forward force appears.
		Play.Frames(s, 93);
		Assert.True(plane.throttle > 2);
		Assert.Equal(0, plane.rigidbody.force.z);
		Play.Frames(s, 15);
		Assert.Equal(plane.power * 20000, plane.rigidbody.force.z, 0);

		s = Play.Prefs();
		// With no stick input the throttle stays at 0, so even after 2.2 s there is no forward
		// force.
		plane = (spitfire)Play.Fly(s, typeof(spitfire), () => { });
		Play.Frames(s, 110);
		Assert.Equal(0, plane.throttle);
		Assert.Equal(0, plane.rigidbody.force.z);
	}

	[Fact]
	public void GearStopsAtItsLimitBothWays ()
	{
		var s = Play.Prefs();
		var plane = (spitfire)Play.Fly(s, typeof(spitfire), () => GearSwitch.gearDown = true);
		// For a turn about x alone, a quaternion x near 0.7071, which is sin 45 degrees, is a turn
		// of about 90 degrees.
		Play.Frames(s, 80);
		float down = plane.tailwheelGroup.transform.localRotation.x;
		Assert.InRange(down, 0.705f, 0.715f);
		s.Frame();
		// Exactly equal after one more frame: the gear holds at its limit rather than moving past
		// it.
		Assert.Equal(down, plane.tailwheelGroup.transform.localRotation.x);
		GearSwitch.gearDown = false;
		Play.Frames(s, 80);
		float up = plane.tailwheelGroup.transform.localRotation.x;
		Assert.InRange(up, -0.0101f, 0.0001f);
		s.Frame();
		Assert.Equal(up, plane.tailwheelGroup.transform.localRotation.x);
	}
}
