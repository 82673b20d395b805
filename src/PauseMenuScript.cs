/*
 * Drives the pause dialog and the control-scheme choice. Pausing sets the static isGamePaused
 * flag, which GameplayScript checks before counting down, and sets timeScale to 0. Resume, restart
 * and home all clear the flag and restore timeScale to 1. The Controls preference is shared with
 * GameplayScript.ShowGameButtons: 1 means steering, 2 means left and right buttons, and the
 * default is 2.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

	public GameObject PauseDialog;
	public static bool isGamePaused;
	public GameObject buttonsTick;
	public GameObject steeringTick;
	public GameObject LeftButton;
	public GameObject RightButton;
	public GameObject buttonopotionimage;
	public GameObject steeringoptionimage;
	public GameObject Steering;
	public GameObject cncontrolcamera;


	bool isplayeractive;
	// Use this for initialization
	void Start () {
		// The flag is static, so without this reset it would carry over from the previous scene.
		isGamePaused = false; 
		// A value other than 1 or 2 leaves both ticks as placed in the scene.
		int control = PlayerPrefs.GetInt ("Controls", 2);
		if (control == 1) {
			steeringTick.SetActive (true);
			buttonsTick.SetActive (false);
		}
		if (control == 2) {
			steeringTick.SetActive (false);
			buttonsTick.SetActive (true);
		}
	}

	public void ButtonsOptionClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		steeringTick.SetActive (false);
		buttonsTick.SetActive (true);
		Steering.SetActive (false);
		LeftButton.SetActive (true);
		RightButton.SetActive (true);
		// Saved at once, so restarted levels and ShowGameButtons use the same scheme.
		PlayerPrefs.SetInt ("Controls", 2);
	}

	public void SteeringOptionClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		steeringTick.SetActive (true);
		buttonsTick.SetActive (false);
		Steering.SetActive (true);
		LeftButton.SetActive (false);
		RightButton.SetActive (false);
		PlayerPrefs.SetInt ("Controls", 1);
	}

	public void ShowPauseDailog()
	{
		PauseDialog.SetActive (true);
		Time.timeScale = 0;
	}

	public void HidePauseDialog()
	{
		PauseDialog.SetActive (false);
		Time.timeScale = 1;
	}

	public void PauseButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isGamePaused = true;
		ShowPauseDailog ();
	}

	public void ResumeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isGamePaused = false;
		HidePauseDialog ();
	}

	public void RestartButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isGamePaused = false;
		// timeScale is global, so without this the reloaded scene would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);	
	}

	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		isGamePaused = false;
		Time.timeScale = 1;
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();
		}
		Application.LoadLevel ("MainMenu");
	}

	public void playerisactive()
	{

	}
}
