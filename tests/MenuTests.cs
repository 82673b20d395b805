/*
 * Loads MainMenu and checks its buttons, rate prompt, exit flow and background slideshow by the
 * shown objects, saved prefs and the ad, URL and quit lines in the captured output.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void PlayShowsTheLoadingPanelAndLoadsModeSelection ()
	{
		Host.Load ("MainMenu");
		Run ("click MainMenuScriptNew.PlayButtonClicked");
		Assert.True (Shown ("loading"));
		Run ("wait 0.02");
		Assert.Equal ("ModeSelection", Engine.LoadedScene);
	}

	[Fact]
	public void RateDialogShowsEveryThirdVisitUntilRated ()
	{
		for (int visit = 1; visit <= 3; visit++) {
			Host.Load ("MainMenu");
			// Only the third load in a row shows the prompt.
			Assert.Equal (visit == 3, Shown ("RateUsDialog"));
		}
		// Later hides the prompt without setting AlreadyRated, so it shows again on the sixth
		// load. Like sets it to 1, and the ninth load shows nothing.
		Run ("click MainMenuScriptNew.LaterButtonClicked");
		Assert.False (Shown ("RateUsDialog"));
		Assert.Equal (0, PlayerPrefs.GetInt ("AlreadyRated"));
		for (int visit = 4; visit <= 6; visit++)
			Host.Load ("MainMenu");
		Assert.True (Shown ("RateUsDialog"));
		Run ("click MainMenuScriptNew.LikeButtonClicked");
		Assert.Equal (1, PlayerPrefs.GetInt ("AlreadyRated"));
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=com.seltetra", Output);
		for (int visit = 7; visit <= 9; visit++)
			Host.Load ("MainMenu");
		Assert.False (Shown ("RateUsDialog"));
	}

	[Fact]
	public void EscapeShowsAnAdThenTheExitDialogWhereYesQuitsAndNoHides ()
	{
		Host.Load ("MainMenu");
		// Escape prints an ad line, of any kind, before the exit dialog appears.
		Run ("key Escape");
		Assert.Contains ("ad: ", Output);
		Assert.True (Shown ("ExitDialog"));
		Run ("click MainMenuScriptNew.NoButtonClicked");
		Assert.False (Shown ("ExitDialog"));
		Assert.False (Engine.Quit);
		// Quit reopens the dialog, and Yes sets Engine.Quit and makes quit the last output line.
		Run ("click MainMenuScriptNew.QuitButtonClicked", "click MainMenuScriptNew.YesButtonClicked");
		Assert.True (Engine.Quit);
		Assert.EndsWith ("quit\n", Output);
	}

	[Fact]
	public void MoreAppsAndAdOpenTheirUrls ()
	{
		Host.Load ("MainMenu");
		Run ("click MainMenuScriptNew.MoreAppsButtonClicked", "click MainMenuScriptNew.Ad");
		Assert.Contains ("open URL https://play.google.com/store/apps/dev?id=", Output);
		Assert.Contains ("open URL https://play.google.com/store/apps/details?id=com.obrelix", Output);
	}

	[Fact]
	public void BackgroundShowsOneSlideAtATimeEverySixSecondsAndWraps ()
	{
		Host.Load ("MainMenu");
		// Waits add up: img1 at 0 and 5.9 s, img2 at 6.1 s, then one step every 6 s, wrapping from
		// img4 back to img1. Exactly one image is shown at each check.
		int[] expected = { 1, 1, 2, 3, 4, 1 };
		double[] waits = { 0, 5.9, 0.2, 6, 6, 6 };
		for (int i = 0; i < waits.Length; i++) {
			Run ("wait " + waits [i]);
			for (int img = 1; img <= 4; img++)
				Assert.Equal (img == expected [i], Shown ("img" + img));
		}
	}
}
