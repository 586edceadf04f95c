/*
 * Holds the four aircraft menus to the same rules: a first run writes default prefs, the pointer's
 * band picks one of three aircraft, turning its model and lighting its spotlight, Fly loads the
 * picked level, saved prefs stay and stored zeros for mode and physics speed are replaced. Model
 * and spotlight fields are read by name through Play.Field, so each row names the fields its menu
 * uses.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Theory]
	[InlineData(typeof(MenuSpitfire), "Mig3Model", "Mig18Model", "Mig29Model")]
	[InlineData(typeof(MenuMig15), "mig3", "mig18", "mig29")]
	[InlineData(typeof(MenuMig18), "mig3", "mig18", "mig29")]
	[InlineData(typeof(MenuMustang), "albatros", "mustang", "falcon")]
	public void PointerPicksAircraftAndFirstRunWritesDefaults (Type menuType, string left, string middle, string right)
	{
		var s = new Scene();
		var menu = s.Add(menuType);
		s.Frame();
		// After the first frame on a fresh scene, Roll, Pitch and Yaw must be 50, PhysicsSpeed 80,
		// ModeNumber 2 and FirstTime 1.
		Assert.Equal(new[] { 50, 50, 50, 80, 2, 1 }, Array.ConvertAll(new[] { "Roll", "Pitch", "Yaw", "PhysicsSpeed", "ModeNumber", "FirstTime" }, PlayerPrefs.GetInt));
		string[] models = { left, middle, right };
		string[] spotlights = { "spotlighta", "spotlightm", "spotlightf" };
		// X positions 100, 480 and 800 fall in the left, middle and right bands; each pick sets
		// the shared MenuSpitfire.levelNo to 1, 2 or 3 whichever menu runs.
		float[] xs = { 100, 480, 800 };
		for (int pick = 0; pick < 3; pick++)
		{
			Input.mousePosition = new Vector3(xs[pick], 400, 0);
			s.Frame();
			s.Frame();
			Assert.Equal(pick + 1, MenuSpitfire.levelNo);
			Assert.NotEqual(0, Play.Field<GameObject>(menu, models[pick]).transform.eulerAngles.y);
			for (int i = 0; i < 3; i++)
				Assert.Equal(i == pick ? 2 : 0, Play.Field<GameObject>(menu, spotlights[i]).light.intensity);
		}
		Play.Key(s, KeyCode.Escape);
		Assert.True(Scene.quitCalled);
	}

	[Theory]
	[InlineData(typeof(MenuSpitfire))]
	[InlineData(typeof(MenuMig15))]
	[InlineData(typeof(MenuMig18))]
	[InlineData(typeof(MenuMustang))]
	public void FlyLoadsTheLevelOfThePick (Type menuType)
	{
		var s = new Scene();
		// levelNo is static and may hold an earlier test's pick, so it is cleared before the
		// left-band pick sets it to 1.
		MenuSpitfire.levelNo = 0;
		s.Add(menuType);
		var fly = s.Add<FlyButton>();
		Input.mousePosition = new Vector3(100, 400, 0);
		s.Frame();
		s.Frame();
		Play.Click(s, fly.guiTexture);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(typeof(MenuSpitfire))]
	[InlineData(typeof(MenuMig15))]
	[InlineData(typeof(MenuMig18))]
	[InlineData(typeof(MenuMustang))]
	public void SavedPrefsStayAndAStoredZeroGetsTheDefault (Type menuType)
	{
		var s = new Scene();
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("Roll", 70);
		// Stored zeros for ModeNumber and PhysicsSpeed must come back as 2 and 80, while Pitch,
		// never set, stays 0 because FirstTime is already 1.
		PlayerPrefs.SetInt("ModeNumber", 0);
		PlayerPrefs.SetInt("PhysicsSpeed", 0);
		s.Add(menuType);
		s.Frame();
		Assert.Equal(70, PlayerPrefs.GetInt("Roll"));
		Assert.Equal(0, PlayerPrefs.GetInt("Pitch"));
		Assert.Equal(2, PlayerPrefs.GetInt("ModeNumber"));
		Assert.Equal(80, PlayerPrefs.GetInt("PhysicsSpeed"));
	}

	[Theory]
	[InlineData(typeof(MenuSpitfire))]
	[InlineData(typeof(MenuMig15))]
	[InlineData(typeof(MenuMig18))]
	[InlineData(typeof(MenuMustang))]
	public void PointerOnABandEdgeOrInTheBottomFifthPicksNothing (Type menuType)
	{
		var s = new Scene();
		var menu = s.Add(menuType);
		s.Frame();
		// A point exactly on a band edge, one at x 0 and two at heights 128 and 50 must all leave
		// the middle pick: levelNo 2 with its model still turning.
		foreach (var at in new[] { new Vector3(960 * 0.33f, 400, 0), new Vector3(0, 400, 0), new Vector3(100, 128, 0), new Vector3(800, 50, 0) })
		{
			Input.mousePosition = at;
			s.Frame();
			Assert.Equal(2, MenuSpitfire.levelNo);
			Assert.True(Play.Field<bool>(menu, "rotatingm"));
		}
	}
}
