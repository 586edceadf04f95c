/*
 * Covers the settings screens: plus and minus buttons that step the sensitivity and physics speed
 * prefs by one with readouts showing the value, repeating while held and clamped to 0 to 100, the
 * mode and light buttons with their outline markers, and how Skybox and Shadows apply the saved
 * light choice in flight.
 */
using System;
using UnityEngine;
using Xunit;

public class SettingsTests
{
	[Theory]
	[InlineData(typeof(ButtonRollPlusClicked), "Roll", 1, typeof(ReadoutRoll))]
	[InlineData(typeof(ButtonRollMinusClicked), "Roll", -1, typeof(ReadoutRoll))]
	[InlineData(typeof(ButtonPitchPlusClicked), "Pitch", 1, typeof(ReadoutPitch))]
	[InlineData(typeof(ButtonPitchMinusClicked), "Pitch", -1, typeof(ReadoutPitch))]
	[InlineData(typeof(ButtonYawPlusClicked), "Yaw", 1, typeof(ReadoutYaw))]
	[InlineData(typeof(ButtonYawMinusClicked), "Yaw", -1, typeof(ReadoutYaw))]
	public void PressMovesTheSensitivityByOneAndTheReadoutShowsIt (Type buttonType, string key, int step, Type readoutType)
	{
		var s = Play.Prefs();
		var button = s.Add(buttonType);
		var readout = s.Add(readoutType);
		// Timer is present so a held press can repeat.
		s.Add<Timer>();
		s.Frame();
		Play.Click(s, button.guiTexture);
		s.Frame();
		Assert.Equal(50 + step, PlayerPrefs.GetInt(key));
		// The readout's GUIText is taken as the first public field of its type by reflection.
		Assert.Equal((50 + step).ToString(), ((GUIText)readoutType.GetFields()[0].GetValue(readout)).text);
	}

	[Fact]
	public void HeldPastHalfASecondRepeatsOnTimerTicksWithin0To100 ()
	{
		var s = Play.Prefs();
		var plus = s.Add<ButtonRollPlusClicked>();
		s.Add<Timer>();
		s.Frame();
		// Held with no release, the press gives 51, which stays through 24 more frames; 21 more
		// give two repeats to 53, and after mouseUp 30 frames change nothing.
		Play.Click(s, plus.guiTexture, release: false);
		Play.Frames(s, 24);
		Assert.Equal(51, PlayerPrefs.GetInt("Roll"));
		Play.Frames(s, 21);
		Assert.Equal(53, PlayerPrefs.GetInt("Roll"));
		s.Frame(mouseUp: true);
		Play.Frames(s, 30);
		Assert.Equal(53, PlayerPrefs.GetInt("Roll"));

		// From 99, 50 held frames reach 100 and stop there, and a plain click at 100 leaves it, so
		// the clamp holds for held and single presses.
		PlayerPrefs.SetInt("Roll", 99);
		Play.Click(s, plus.guiTexture, release: false);
		Play.Frames(s, 50);
		Assert.Equal(100, PlayerPrefs.GetInt("Roll"));
		s.Frame(mouseUp: true);
		Play.Click(s, plus.guiTexture);
		Assert.Equal(100, PlayerPrefs.GetInt("Roll"));

		var minus = s.Add<ButtonRollMinusClicked>();
		// The plus button's inset is shrunk to nothing so it can't also catch the click aimed at
		// the minus button; a minus press at 0 stays at 0.
		plus.guiTexture.pixelInset = new Rect(0, 0, 0, 0);
		PlayerPrefs.SetInt("Roll", 0);
		Play.Click(s, minus.guiTexture);
		Assert.Equal(0, PlayerPrefs.GetInt("Roll"));
	}

	[Fact]
	public void PhysicsSpeedSetsTheFlightTimeScale ()
	{
		var s = Play.Prefs();
		var minus = s.Add<ButtonSpeedMinusClicked>();
		var readout = s.Add<ReadoutSpeed>();
		s.Add<Albatros>();
		s.Frame();
		// One step down from 80 gives 79, and the flying Albatros must run at 79/80, a time scale
		// of 0.9875.
		Play.Click(s, minus.guiTexture);
		s.Frame();
		Assert.Equal(79, PlayerPrefs.GetInt("PhysicsSpeed"));
		Assert.Equal("79", readout.physicsSpeedReadout.text);
		Assert.Equal(79 / 80f, Time.timeScale);
	}

	[Fact]
	public void ModeButtonsSaveTheLayoutAndTheOutlineFollows ()
	{
		var s = Play.Prefs();
		var mode1 = s.Add<ButtonMode1>();
		var mode2 = s.Add<ButtonMode2>();
		var outline = s.Add<OutlineMode>();
		// The mode buttons take the left and right halves so each click lands on one; the outline
		// starts at 33 for mode 2 and moves to -178 for mode 1.
		mode1.guiTexture.pixelInset = new Rect(-480, -320, 480, 640);
		mode2.guiTexture.pixelInset = new Rect(0, -320, 480, 640);
		s.Frame();
		Assert.Equal(33, outline.guiTexture.pixelInset.x);
		Play.Click(s, mode1.guiTexture);
		s.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("ModeNumber"));
		Assert.Equal(-178, outline.guiTexture.pixelInset.x);
		Play.Click(s, mode2.guiTexture);
		Assert.Equal(2, PlayerPrefs.GetInt("ModeNumber"));
	}

	[Fact]
	public void LightButtonSavesTheChoiceAndSkyboxAppliesItInFlight ()
	{
		var s = new Scene();
		var light = s.Add<ButtonLight2>();
		var outline = s.Add<Outline>();
		// Light choice 2 is saved and its outline is expected at -78.
		Play.Click(s, light.guiTexture);
		s.Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("LightNumber"));
		Assert.Equal(-78, outline.guiTexture.pixelInset.x);

		s = new Scene();
		// In flight, LightNumber 2 must bring the overcast skybox, intensity 0.7, a set light
		// position and a 55.37 degree tilt, with soft shadows.
		PlayerPrefs.SetInt("LightNumber", 2);
		var sky = s.Add<Skybox>();
		var shadows = s.Add<Shadows>();
		s.Frame();
		Assert.Same(sky.overcastMat, RenderSettings.skybox);
		Assert.Equal(0.7f, sky.light.intensity);
		Assert.Equal(new Vector3(61, 10, -824), sky.transform.position);
		Assert.Equal(55.37f, sky.transform.eulerAngles.x, 3);
		Assert.Equal(LightShadows.Soft, shadows.light.shadows);
	}

	[Fact]
	public void UnsavedAndOutOfRangeLightAndModeChoices ()
	{
		var s = new Scene();
		var outline = s.Add<Outline>();
		var outlineMode = s.Add<OutlineMode>();
		var sky = s.Add<Skybox>();
		s.Frame();
		// With nothing saved the outlines sit at -278 and -178 and the afternoon skybox is used.
		Assert.Equal(-278, outline.guiTexture.pixelInset.x);
		Assert.Equal(-178, outlineMode.guiTexture.pixelInset.x);
		Assert.Same(sky.afternoonMat, RenderSettings.skybox);

		s = new Scene();
		// LightNumber 4 and ModeNumber 3 are outside the choices: both outlines go to -480, no
		// skybox is set and the light stays at 1.
		PlayerPrefs.SetInt("LightNumber", 4);
		PlayerPrefs.SetInt("ModeNumber", 3);
		outline = s.Add<Outline>();
		outlineMode = s.Add<OutlineMode>();
		sky = s.Add<Skybox>();
		s.Frame();
		Assert.Equal(-480, outline.guiTexture.pixelInset.x);
		Assert.Equal(-480, outlineMode.guiTexture.pixelInset.x);
		Assert.Null(RenderSettings.skybox);
		Assert.Equal(1, sky.light.intensity);
	}

	[Fact]
	public void SoftShadowsOnlyWhereTheDeviceSupportsThem ()
	{
		var s = new Scene();
		var shadows = s.Add<Shadows>();
		// Shadow support is switched off before the first frame, so Shadows must leave the light
		// with none.
		SystemInfo.supportsShadows = false;
		s.Frame();
		Assert.Equal(LightShadows.None, shadows.light.shadows);
	}
}
