/*
 * Drives gameplay scenes through Host text commands (load, wait, click, enter, stay, exit, key and
 * single frames) and checks the UI, audio, saved prefs and time scale that follow. Each test
 * starts from the cleared prefs and time scale of 1 that GameTest sets. Prefs the scene needs,
 * such as mode, bus, controls, level and cash, are set before Host.Load so the loaded scene sees
 * them. Timing checks wait to just before a threshold and then just past it, for example 2.9 s
 * then 0.2 s around a 3 s delay.
 */
using EVP;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Reads the countdown label as displayed, in the form "1 : 04".
	/// </summary>
	static string TimeShown { get { return GameObject.Find ("TimeText").GetComponent<Text> ().text; } }

	/// <summary>
	/// True while the named object's AudioSource is playing.
	/// </summary>
	static bool Playing (string name) { return GameObject.Find (name).GetComponent<AudioSource> ().isPlaying; }

	[Fact]
	public void NitroButtonAndBarFollowTheMode ()
	{
		// Mode 1 shows the nitro button without the bar, and mode 2 below shows the reverse.
		PlayerPrefs.SetInt ("SelectedMode", 1);
		Host.Load ("CityStuntMode");
		Assert.True (Shown ("nitrobutton"));
		Assert.False (Shown ("nitrobar"));
		PlayerPrefs.SetInt ("SelectedMode", 2);
		Host.Load ("Level1");
		Assert.False (Shown ("nitrobutton"));
		Assert.True (Shown ("nitrobar"));
	}

	[Fact]
	public void TimerCountsDownAfterOkAndRunningOutShowsTheFailDialog ()
	{
		Host.Load ("Level2");
		Run ("wait 3");
		// Before OK is clicked on the objective dialog, the label stays empty.
		Assert.Equal ("", TimeShown);
		Run ("click ObjectiveDialogScript.OkButtonClicked", "wait 55.5");
		Assert.False (Shown ("ObjectiveDialog"));
		// Both this and the Level3 test fit a 120 s start with fractions dropped: 120 − 55.5 =
		// 64.5 shows as 1 : 04, and 120 − 1.5 = 118.5 shows as 1 : 58.
		Assert.Equal ("1 : 04", TimeShown);
		Assert.True (Playing ("GPSound"));
		// Another 65 s runs the timer past zero, and the gameplay music gives way to the fail
		// sound.
		Run ("wait 65");
		Assert.True (Shown ("GameFailDialog"));
		Assert.False (Playing ("GPSound"));
		Assert.True (Playing ("LevelFailsound"));
	}

	[Fact]
	public void EnteringTheBusHandsItTheCameraAndTheControls ()
	{
		// Bus 2 and Controls 1 decide what entering enables: the asserts below expect carCom2 and
		// the steering wheel rather than the left and right buttons.
		PlayerPrefs.SetInt ("SelectedBus", 2);
		PlayerPrefs.SetInt ("Controls", 1);
		Host.Load ("Level1");
		// Contact with wall does not offer the enter button. Only sitcar does, and leaving it
		// hides the button again.
		Run ("enter PlayerSitInCar wall", "stay PlayerSitInCar wall");
		Assert.False (Shown ("enterCarButton"));
		Run ("enter PlayerSitInCar sitcar");
		Assert.True (Shown ("enterCarButton"));
		Run ("exit PlayerSitInCar sitcar");
		Assert.False (Shown ("enterCarButton"));
		// After entering, the camera follows the chosen bus with velocity following on, and the
		// on-foot UI (player, joystick) is hidden.
		Run ("stay PlayerSitInCar sitcar", "click PlayerSitInCar.EnterButtonClicked");
		PlayerSitInCar sit = Script<PlayerSitInCar> ();
		VehicleCameraController camera = Camera.main.GetComponent<VehicleCameraController> ();
		Assert.Same (sit.carCom2.transform, camera.target);
		Assert.True (camera.smoothFollowSettings.followVelocity);
		Assert.True (Shown ("speedmeter"));
		Assert.True (Shown ("Steering"));
		Assert.False (Shown ("LeftButton") || Shown ("RightButton"));
		Assert.False (Shown ("player") || Shown ("joystick") || Shown ("enterCarButton"));
		Assert.True (Shown ("exitButton"));
		// Only the chosen bus's rigidbody becomes non-kinematic, and car1 stays kinematic.
		ExitCarScript exit = Script<ExitCarScript> ();
		Assert.False (exit.car2.isKinematic);
		Assert.True (exit.car1.isKinematic);
	}

	[Fact]
	public void NitroSpeedsTheBusUpOnlyWhileHeld ()
	{
		Host.Load ("Level1");
		// With no bus or controls prefs set, nitro is held for half a second after entering.
		Run ("click PlayerSitInCar.EnterButtonClicked", "click GameplayScript.NitroButtonClickedDown", "wait 0.5");
		Rigidbody bus = Script<VehicleNitro> ().GetComponent<Rigidbody> ();
		float speed = bus.velocity.z;
		Assert.True (speed > 0);
		Assert.True (Playing ("nitrobuttonsound"));
		Run ("click GameplayScript.NitroButtonClickedUp", "wait 0.5");
		// The exact equality means release ends the boost without slowing the bus: z speed stays
		// where nitro left it, and the sound stops.
		Assert.Equal (speed, bus.velocity.z);
		Assert.False (Playing ("nitrobuttonsound"));
	}

	[Fact]
	public void PauseFreezesTheTimerAndControlsChoiceIsSaved ()
	{
		Host.Load ("Level3");
		// With time scale at 0 after the pause, the 10 s wait must leave the label at 1 : 58.
		Run ("click ObjectiveDialogScript.OkButtonClicked", "wait 1.5", "click PauseMenuScript.PauseButtonClicked", "wait 10");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseDialog"));
		Assert.Equal ("1 : 58", TimeShown);
		// The control choice is saved right away, 1 for steering and 2 for buttons, and the tick
		// marks follow it.
		Run ("click PauseMenuScript.SteeringOptionClicked");
		Assert.Equal (1, PlayerPrefs.GetInt ("Controls"));
		Assert.True (Shown ("steeringTick") && Shown ("Steering") && !Shown ("buttonsTick"));
		Run ("click PauseMenuScript.ButtonsOptionClicked");
		Assert.Equal (2, PlayerPrefs.GetInt ("Controls"));
		Run ("click PauseMenuScript.ResumeButtonClicked", "wait 1");
		Assert.False (Shown ("PauseDialog"));
		Assert.Equal ("1 : 57", TimeShown);
		// The gameplay pause button also stops the timer: 5 s later it still reads 1 : 57.
		Run ("click GameplayScript.pausebuttonclicked", "wait 5");
		Assert.Equal ("1 : 57", TimeShown);
		// Restart reloads the same scene and restores time scale 1, so the output holds the first
		// load line followed by the reload line.
		Run ("click PauseMenuScript.RestartButtonClicked", "wait 0.02");
		Assert.Equal ("Level3", Engine.LoadedScene);
		Assert.Equal (1, Time.timeScale);
		Assert.Contains ("loaded scene Level3\nloaded scene Level3", Output);
		Run ("click PauseMenuScript.HomeButtonClicked", "wait 0.02");
		Assert.Contains ("ad: Unity Ads video", Output);
		Assert.Equal ("MainMenu", Engine.LoadedScene);
	}

	[Fact]
	public void CompletingTheHighestLevelPaysAndUnlocksTheNext ()
	{
		// CurrentLevel equals totalLevels, so this is the highest unlocked level, the case that
		// unlocks the next one.
		PlayerPrefs.SetInt ("CurrentLevel", 4);
		PlayerPrefs.SetInt ("totalLevels", 4);
		PlayerPrefs.SetInt ("UserCash", 500);
		Host.Load ("Level4");
		// Reaching the final position releases the camera, hides the driving controls, disables
		// the fail collider and forces steer input to −1.
		Run ("click PlayerSitInCar.EnterButtonClicked", "enter StuntFinalPosition stuntfinalposition");
		Assert.Null (Camera.main.GetComponent<VehicleCameraController> ().target);
		Assert.True (Shown ("completeText"));
		Assert.False (Shown ("LeftButton") || Shown ("RightButton") || Shown ("Steering"));
		Assert.False (GameObject.Find ("stuntfailshow").GetComponent<BoxCollider> ().enabled);
		Assert.Equal (-1f, Host.Get ("VehicleStandardInput.steerInput"));
		// Once the stunt is complete, a fail trigger has no effect: the failed image stays off.
		Run ("enter StuntFailScript stuntfail");
		Assert.False (GameObject.Find ("failedimage").GetComponent<Image> ().enabled);
		Run ("wait 2.9");
		Assert.False (Shown ("GameCompleteDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("GameCompleteDialog"));
		Assert.False (Shown ("completeText"));
		// The reward is 4000 for level 4 and 2000 for level 2 below, so 500 + 4000 = 4500 cash,
		// and totalLevels rises from 4 to 5.
		Assert.Equal ("4000", GameObject.Find ("RewardText").GetComponent<Text> ().text);
		Assert.Equal (4500, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (5, PlayerPrefs.GetInt ("totalLevels"));
		Assert.True (Playing ("LevelCompleteSound"));
	}

	[Fact]
	public void ReplayingAnEarlierLevelPaysButUnlocksNothing ()
	{
		// Level 2 is below totalLevels 4, so the 2000 reward lands on zero cash and nothing is
		// unlocked. The bus is not entered first.
		PlayerPrefs.SetInt ("CurrentLevel", 2);
		PlayerPrefs.SetInt ("totalLevels", 4);
		Host.Load ("Level2");
		Run ("enter StuntFinalPosition stuntfinalposition", "wait 3.1");
		Assert.Equal (2000, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (4, PlayerPrefs.GetInt ("totalLevels"));
	}

	[Fact]
	public void AFailedStuntSlowsTimeThenShowsTheFailDialogOnce ()
	{
		Host.Load ("Level1");
		// A failed stunt shows the failed image and halves the time scale.
		Run ("enter StuntFailScript stuntfail");
		Assert.True (GameObject.Find ("failedimage").GetComponent<Image> ().enabled);
		Assert.Equal (0.5f, Time.timeScale);
		Run ("wait 2.1");
		Assert.False (GameObject.Find ("failedimage").GetComponent<Image> ().enabled);
		// A second trigger is ignored, so the image does not come back.
		Run ("enter StuntFailScript stuntfail");
		Assert.False (GameObject.Find ("failedimage").GetComponent<Image> ().enabled);
		// Counted from the first trigger, 2.1 + 3.8 = 5.9 s is too early and 6.1 s shows the
		// dialog.
		Run ("wait 3.8");
		Assert.False (Shown ("GameFailDialog"));
		Run ("wait 0.2");
		Assert.True (Shown ("GameFailDialog"));
	}

	[Theory]
	[InlineData (3, "Level4")]
	[InlineData (25, "MainMenu")]
	public void NextSavesAndLoadsTheNextLevelOrMainMenuAfterTheLast (int level, string scene)
	{
		// Level 3 leads to Level4, and 25 is the last level, so Next goes to MainMenu. Either way
		// CurrentLevel is raised by one and saved.
		PlayerPrefs.SetInt ("CurrentLevel", level);
		Host.Load ("Level" + level);
		// Time scale is lowered so the test can check that Next restores it to 1.
		Time.timeScale = 0.5f;
		Run ("click GameCompleteScript.NextButtonClicked", "wait 0.02");
		Assert.Equal (level + 1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal (scene, Engine.LoadedScene);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void CompleteHomeShowsAnAdAndLoadsMainMenuAfterTwoSeconds ()
	{
		Host.Load ("Level5");
		// At 1.9 s the loading panel is up and Level5 is still loaded. By 2.1 s MainMenu has
		// loaded.
		Run ("click GameCompleteScript.HomeButtonClicked", "wait 1.9");
		Assert.Contains ("ad: Unity Ads video", Output);
		Assert.True (Shown ("loading"));
		Assert.Equal ("Level5", Engine.LoadedScene);
		Run ("wait 0.2");
		Assert.Equal ("MainMenu", Engine.LoadedScene);
	}

	[Fact]
	public void FailRestartReloadsTheLevelAndHomeGoesToMainMenu ()
	{
		Host.Load ("Level7");
		// 6.1 s covers the delay before the fail dialog appears, so Restart acts on a shown
		// dialog.
		Run ("enter StuntFailScript stuntfail", "wait 6.1", "click GameFailScript.RestartButtonClicked", "wait 0.02");
		Assert.Equal ("Level7", Engine.LoadedScene);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Shown ("GameFailDialog"));
		Run ("click GameFailScript.HomeButtonClicked", "wait 0.02");
		Assert.Equal ("MainMenu", Engine.LoadedScene);
	}

	[Fact]
	public void PoliceLightsBlinkBlueTwiceThenRedInTurn ()
	{
		Host.Load ("CityStuntMode");
		LensFlayerHandlerScript lights = Script<LensFlayerHandlerScript> ();
		string seen = "";
		// One letter is recorded per frame for the first police car: B when the blue light is on,
		// R when red, - when both are off.
		for (int frame = 0; frame < 120; frame++) {
			seen += lights.car1BL.enabled ? "B" : lights.car1RL.enabled ? "R" : "-";
			Host.Frames (1);
		}
		// One cycle is 60 frames: blue on 6, off 6, on 6, off 12, then the same for red. 120
		// frames hold exactly two cycles.
		string cycle = new string ('B', 6) + new string ('-', 6) + new string ('B', 6) + new string ('-', 12)
			+ new string ('R', 6) + new string ('-', 6) + new string ('R', 6) + new string ('-', 12);
		Assert.Equal (cycle + cycle, seen);
	}

	[Fact]
	public void KeyFSavesNumberedScreenshotsAtTwiceTheSize ()
	{
		// The counter starts at 4 and each F press raises it before naming the file, giving Image5
		// and Image6 and a saved value of 6.
		PlayerPrefs.SetInt ("ImageName", 4);
		Host.Load ("Level1");
		Run ("key F", "key F");
		Assert.Contains ("screenshot Image5.png at 2x\n", Output);
		Assert.Contains ("screenshot Image6.png at 2x\n", Output);
		Assert.Equal (6, PlayerPrefs.GetInt ("ImageName"));
	}
}
