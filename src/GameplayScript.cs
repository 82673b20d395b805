/*
 * Runs one level's countdown and its two end states. Start reads the saved mode to set up the
 * nitro controls and resets the static started and complete flags. ObjectiveDialogScript then sets
 * isGameStarted, and Update counts LevelTime down while PauseMenuScript.isGamePaused is false,
 * calling ShowGameOver at zero. ShowGameComplete pays the reward and unlocks the next level in
 * PlayerPrefs. Both end paths hide the control buttons and swap the gameplay music for a result
 * sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameplayScript : MonoBehaviour {

	public GameObject[] GameButtons;
	public static bool isGameStarted;
	public static bool isGameComplete;
	public Text TimeText;
	public float LevelTime;
	float currentTime;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text RewardText;
	public GameObject completeText;
	public GameObject pausedialouge;
	public GameObject nitrobutton;
    public GameObject resetbutton;
    public AudioSource nitrobuttonsound;


    void Awake()
    {
        
    }
   
	void Start () {
        // Mode 1 shows the nitro button and hides the scene's nitrobar object; mode 2 hides the
        // button; any other value leaves both as placed.
        int selectedmode = PlayerPrefs.GetInt("SelectedMode");
        if(selectedmode==1)
        {
            nitrobutton.SetActive(true);
            GameObject.Find("nitrobar").SetActive(false);
        }
        else if(selectedmode==2)
        {
            nitrobutton.SetActive(false);
        }

		// These flags are static, so they survive scene reloads and must be reset here.
		isGameStarted = false;
		isGameComplete = false;
		currentTime = LevelTime;
	}

	public void HideGameButtons()
	{
		foreach(GameObject button in GameButtons)
		{
			button.SetActive (false);
		}
	}

	public void ShowGameButtons()
	{
		foreach(GameObject button in GameButtons)
		{
			button.SetActive (true);
		}

		// Controls defaults to 2; with 1 the first two buttons are hidden, with 2 the third, so
		// GameButtons needs at least three entries in that case.
		int control = PlayerPrefs.GetInt ("Controls", 2);
		if (control == 1) {
			GameButtons [0].SetActive (false);
			GameButtons [1].SetActive (false);
		} else if (control == 2) {
			GameButtons [2].SetActive (false);
		}
	}
		
	void Update () {
		// The first branch runs while time remains; once currentTime is zero or below, the second
		// calls ShowGameOver once, because that call sets isGameComplete. Example: a LevelTime of
		// 90 shows 1 : 30 and runs out after ninety unpaused seconds.
		if (isGameStarted && currentTime > 0 && !PauseMenuScript.isGamePaused) {
			currentTime -= Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		} else if (isGameStarted && !isGameComplete && currentTime <= 0 && !PauseMenuScript.isGamePaused) {
			ShowGameOver ();
		}
	}

	public void ShowGameOver()
	{
		isGameComplete = true;
		HideGameButtons ();
		GameFailDialog.SetActive (true);
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource> ().Play ();

	}

	public void ShowAdGameComplete()
	{
		// Invoke counts scaled time, so the dialog opens two game seconds after the interstitial
		// and is delayed while timeScale is 0.
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		Invoke ("ShowGameComplete", 2f);

	}

	public void ShowAdGamefail()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		Invoke ("ShowGameOver", 2f);
	}

	public void ShowGameComplete()
	{
		completeText.SetActive (false);
		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel",1);
		int cash = PlayerPrefs.GetInt ("UserCash");
		// Reward is 1000 times the level number: level 3 adds 3000 cash.
		cash += 1000 * currentLevel;
		RewardText.text = (1000*currentLevel) + string.Empty;
		PlayerPrefs.SetInt ("UserCash", cash);


		// Only clearing the highest unlocked level raises totalLevels by one; replaying an earlier
		// level pays but unlocks nothing.
		if (currentLevel == totalLevels) {
			totalLevels = totalLevels + 1;

			PlayerPrefs.SetInt("totalLevels",totalLevels);
		}

		isGameComplete = true;
		HideGameButtons ();
		GameCompleteDialog.SetActive (true);
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();

	}



	string ToMinuteSeconds(float time)
	{
		// Truncates to whole seconds: 65.7 gives minute 1 and second 5, shown as 1 : 05.
		int minute = ((int)time) / 60;
		int second = ((int)time) % 60;
		if (second < 10) {
			return minute + " : " + "0" + second;
		} else {
			return minute + " : " + second;
		}
	}

	public void pausebuttonclicked()
	{
		// Does not set PauseMenuScript.isGamePaused, so the countdown stops here only because
		// deltaTime becomes zero.
		Time.timeScale = 0;
		pausedialouge.SetActive (true);



	}

    public void ShowAd() 
    {

        FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
    }

	public void NitroButtonClickedDown()
	{
        // Uses the first VehicleNitro in the scene; the sound plays while the button is held,
        // until NitroButtonClickedUp stops it.
        FindObjectOfType<VehicleNitro>().NitroButtonClickedDown1();
        nitrobuttonsound.Play();




	}

    public void NitroButtonClickedUp()
    {
      
        FindObjectOfType<VehicleNitro>().NitroButtonClickedUp1();
        nitrobuttonsound.Stop();



    }


   
}
