/*
 * Checks that each navigation button, pressed through Play.Click without a release, loads the
 * scene index in its row and, where it has a mouseOver field, shows its hover texture while held;
 * it also checks the help texture is sized and centred to the screen.
 */
using System;
using UnityEngine;
using Xunit;

public class ScreenTests
{
	[Theory]
	[InlineData(typeof(HelpButton), 4)]
	[InlineData(typeof(HarrierHelpButton), 10)]
	[InlineData(typeof(SettingsButton), 5)]
	[InlineData(typeof(OKButton), 3)]
	[InlineData(typeof(BackButton), 0)]
	[InlineData(typeof(BackToChoicesButton), 5)]
	[InlineData(typeof(SettingsSensitivityButton), 6)]
	[InlineData(typeof(SettingsEnvironmentButton), 7)]
	[InlineData(typeof(SettingsPhysicsButton), 8)]
	[InlineData(typeof(SettingsModeButton), 9)]
	[InlineData(typeof(ButtonClose), 0)]
	[InlineData(typeof(ButtonReload), 11)]
	public void PressLoadsTheButtonsSceneAndShowsHoverWhileHeld (Type buttonType, int level)
	{
		var s = new Scene();
		// Level 11 is current during the first frame and 99 before the press, so ButtonReload's
		// expected 11 can't pass just by leaving the value alone.
		Application.loadedLevel = 11;
		var button = s.Add(buttonType);
		s.Frame();
		Application.loadedLevel = 99;
		Play.Click(s, button.guiTexture, release: false);
		Assert.Equal(level, Application.loadedLevel);
		if (buttonType.GetField("mouseOver") == null)
			return;
		Assert.Same(Play.Field<Texture2D>(button, "hoverTex"), button.guiTexture.texture);
	}

	[Fact]
	public void HelpTextureFillsTheScreen ()
	{
		var s = new Scene(1024, 768);
		var help = s.Add<HelpScaling>();
		help.guiTexture.pixelInset = new Rect(0, 0, 1, 1);
		s.Frame();
		Assert.Same(help.normalTex, help.guiTexture.texture);
		// On a 1024 by 768 screen the inset must be offset by half of each size, giving -512 and
		// -384.
		Assert.Equal(new Rect(-512, -384, 1024, 768), help.guiTexture.pixelInset);
	}
}
