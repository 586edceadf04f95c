using System;
using UnityEngine;
using Xunit;

// Each aircraft at 50 forward with the first-run prefs in mode 2: the right stick full right.
public class AircraftTests
{
	[Fact]
	public void Albatros ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<Albatros>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(0.3f, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(35000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(0.6f + 100 / 140f, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void Camel ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<camel>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(0.3f, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(35000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(0.6f + 100 / 140f, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void Spitfire ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<spitfire>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(20, plane.aileronR.transform.localEulerAngles.x, 3);
		Assert.Equal(330, plane.flapL.transform.localEulerAngles.x, 3);
		Assert.Equal(11000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(0.6f + 100 / 120f, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void Mustang ()
	{
		var s = Play.Prefs();
		var plane = s.Add<mustang>();
		s.Add<input_keys>();
		plane.rigidbody.velocity = new Vector3(0, 0, 50);
		s.Frame();
		Assert.Equal(1.25f, plane.throttle);
		Input.heldKeys.Add(KeyCode.RightArrow);
		Play.Frames(s, 2);
		Assert.Equal(100 * (1 - Math.Pow(79 / 80.0, 3)), plane.throttle, 3);
		Assert.Equal(0.5f, plane.aileronR.transform.localRotation.x);
		Assert.Equal(-0.2f, plane.flapL.transform.localRotation.x);
		Assert.Equal(11000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(0.6f + 100 / 120f, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void AirplaneController ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<AirplaneController>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(20, plane.aileronR.transform.localEulerAngles.x, 3);
		Assert.Equal(11000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(0.6f + 100 / 120f, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void Falcon ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<falcon>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(0.4f, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(8000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(7, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void FalconOld ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<falcon_old>(s, Play.RollRight);
		Assert.Equal(98, plane.throttle);
		Assert.Equal(1, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(15000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(98 * 0.22f * 30000, plane.rigidbody.force.z, 0);
		Assert.Equal(2 + 98 / 20f, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void FalconOld2 ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<falcon_old2>(s, Play.RollRight);
		Assert.Equal(98, plane.throttle);
		Assert.Equal(0.5f, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(15000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(98 * 0.22f * 20000, plane.rigidbody.force.z, 0);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void JetFlightController ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<JetFlightController>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(30, plane.aileronR.transform.localEulerAngles.x, 3);
		Assert.Equal(8000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(7, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void JetFlightController2 ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<JetFlightController2>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(-0.4f, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(8000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(7, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	// Hover: the throttle follows the previous step's target.
	[Fact]
	public void Harrier ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<harrier>(s, Play.RollRight);
		s.Frame();
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(30, plane.aileronR.transform.localEulerAngles.x, 3);
		Assert.Equal(280, plane.nozzleFL.transform.localEulerAngles.x, 3);
		Assert.Equal(8000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(7, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	// Keyboard only; in hover the keys roll the jet, whatever the touch sticks hold.
	[Fact]
	public void HarrierOld ()
	{
		var s = Play.Prefs();
		var plane = s.Add<harrier_old>();
		s.Add<input_keys>();
		plane.rigidbody.velocity = new Vector3(0, 0, 50);
		DragControlRight.controlRightX = DragControlRight.controlRightY = DragControlLeft.controlLeftX = 0;
		s.Frame();
		Input.heldKeys.Add(KeyCode.RightArrow);
		Play.Frames(s, 2);
		Assert.Equal(100 * (1 - Math.Pow(79 / 80.0, 2)), plane.throttle, 3);
		Assert.Equal(30, plane.aileronR.transform.localEulerAngles.x, 3);
		Assert.Equal(25000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(7, plane.audio1.pitch, 5);
		Play.AssertEscapeLoadsMenu(s);
	}

	[Fact]
	public void HarrierTest ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<harrier_test>(s, Play.RollRight);
		Assert.Equal(1.25f, plane.throttle);
		Assert.Equal(8000, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(2000 * 100 - 200000 + 50 * 100, plane.rigidbody.force.y, 1);
	}

	[Theory]
	[InlineData(1, 35000, 0.3f, 0)]
	[InlineData(2, 11000, 0, 0.25f)]
	public void ModeOneRollsWithTheLeftStickModeTwoYaws (int mode, float torque, float aileron, float rudder)
	{
		var s = Play.Prefs(mode);
		var plane = Play.Fly<Albatros>(s, () => DragControlLeft.controlLeftX = 100);
		Assert.Equal(torque, plane.rigidbody.torque.magnitude, 1);
		Assert.Equal(aileron, plane.aileronR.transform.localRotation.x, 5);
		Assert.Equal(rudder, plane.rudder.transform.localRotation.z, 5);
	}

	[Fact]
	public void ThrustWaitsTwoSecondsAndNeedsThrottleAboveTwo ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<spitfire>(s, Play.RollRight);
		Play.Frames(s, 93);
		Assert.True(plane.throttle > 2);
		Assert.Equal(0, plane.rigidbody.force.z);
		Play.Frames(s, 15);
		Assert.Equal(plane.power * 20000, plane.rigidbody.force.z, 0);

		s = Play.Prefs();
		plane = Play.Fly<spitfire>(s, () => { });
		Play.Frames(s, 110);
		Assert.Equal(0, plane.throttle);
		Assert.Equal(0, plane.rigidbody.force.z);
	}

	[Fact]
	public void GearStopsAtItsLimitBothWays ()
	{
		var s = Play.Prefs();
		var plane = Play.Fly<spitfire>(s, () => GearSwitch.gearDown = true);
		Play.Frames(s, 80);
		float down = plane.tailwheelGroup.transform.localRotation.x;
		Assert.InRange(down, 0.705f, 0.715f);
		s.Frame();
		Assert.Equal(down, plane.tailwheelGroup.transform.localRotation.x);
		GearSwitch.gearDown = false;
		Play.Frames(s, 80);
		float up = plane.tailwheelGroup.transform.localRotation.x;
		Assert.InRange(up, -0.0101f, 0.0001f);
		s.Frame();
		Assert.Equal(up, plane.tailwheelGroup.transform.localRotation.x);
	}
}
