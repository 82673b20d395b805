/*
 * Clicks buttons in the mode and level selection scenes, then checks the saved prefs, the ad lines
 * in the output and the scene loaded 0.02 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SelectionTests : GameTest
{
	[Theory]
	[InlineData ("cityStuntMode", 1, "BusSelection")]
	[InlineData ("StuntMode", 2, "LevelSelection")]
	public void ModeIsSavedAndItsSceneLoads (string button, int mode, string scene)
	{
		Host.Load ("ModeSelection");
		Run ("click ModeSelectionScript." + button, "wait 0.02");
		Assert.Equal (mode, PlayerPrefs.GetInt ("SelectedMode"));
		Assert.Equal (scene, Engine.LoadedScene);
	}

	[Theory]
	[InlineData ("ModeSelection", "ModeSelectionScript.backbuttonclicked")]
	[InlineData ("LevelSelection", "LevelSelectionScript.BackButtonClicked")]
	public void BackShowsAnAdThenMainMenu (string scene, string button)
	{
		Host.Load (scene);
		Run ("click " + button, "wait 0.02");
		Assert.Contains ("ad: Google interstitial", Output);
		Assert.Equal ("MainMenu", Engine.LoadedScene);
	}

	[Fact]
	public void LevelsAboveTotalLevelsAreLockedAndAPickLoadsBusSelection ()
	{
		// totalLevels 3 unlocks levels 1 to 3, so Lock4 through Lock25 are shown.
		PlayerPrefs.SetInt ("totalLevels", 3);
		Host.Load ("LevelSelection");
		for (int level = 1; level <= 25; level++)
			Assert.Equal (level > 3, Shown ("Lock" + level));
		// The button index is zero-based: index 2 saves CurrentLevel 3.
		Run ("click LevelSelectionScript.LevelButtonClicked 2");
		Assert.Equal (3, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Contains ("ad: Chartboost interstitial at Default", Output);
		Assert.True (Shown ("loading"));
		Run ("wait 0.02");
		Assert.Equal ("BusSelection", Engine.LoadedScene);
		// A totalLevels of 26, above the 25 levels, must unlock level 25 without any exception in
		// the output.
		PlayerPrefs.SetInt ("totalLevels", 26);
		Host.Load ("LevelSelection");
		Assert.False (Shown ("Lock25"));
		Assert.DoesNotContain ("exception", Output);
	}

	[Fact]
	public void ScrollPickShowsLoadingAndLoadsEnvironmentSelectionAndBackGoesHome ()
	{
		Host.Load ("LevelSelection");
		// The scroll picker also adds one to the index, saving level 5, but it loads Environment
		// Selection.
		Run ("click LevelSelectionScriptScroll.LevelButtonClicked 4");
		Assert.Equal (5, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (GameObject.Find ("Loading").GetComponent<Image> ().enabled);
		Run ("wait 0.02");
		Assert.Equal ("Environment Selection", Engine.LoadedScene);
		Host.Load ("LevelSelection");
		Run ("click LevelSelectionScriptScroll.BackButtonClicked", "wait 0.02");
		Assert.Equal ("MainMenu", Engine.LoadedScene);
	}
}
