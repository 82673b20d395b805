/*
 * Drives the main menu. It initializes Unity Ads, shows a rating prompt now and then, and handles
 * the play, exit, rating and store-link buttons. Rating state lives in PlayerPrefs: ShowRateDialog
 * counts how many times the menu has started, and AlreadyRated, once the like button sets it,
 * stops the prompt from showing again. The Escape key and the quit button both go through
 * ShowExitDialog, which shows an ad before the confirmation dialog.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class MainMenuScriptNew : MonoBehaviour {
	public GameObject loading;
	public GameObject RateUsDialog,ExitDialog;
	void Start () 
	{
		Time.timeScale = 1.0f;
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
		int rateDialog = PlayerPrefs.GetInt ("ShowRateDialog", 1);
		// Reads 0 if it has never been stored, so the prompt stays enabled until the like button
		// runs.
		int alreadyRated = PlayerPrefs.GetInt ("AlreadyRated");
		// The counter starts at 1 and is incremented after this check, so the prompt appears on
		// the 3rd, 6th, 9th start: values 1 and 2 skip it, and 3 shows it.
		if (alreadyRated == 0 && rateDialog%3 == 0) {
			ShowRateDialog ();
		}
		rateDialog += 1;
		PlayerPrefs.SetInt ("ShowRateDialog", rateDialog);
	}

	public void PlayButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		loading.SetActive (true);
		StartCoroutine (LoadModeSelection ());
	}
	
	IEnumerator LoadModeSelection ()
	{
		SceneManager.LoadSceneAsync ("ModeSelection");
		yield return null;
	}

	void Update() 
	{
		// Pressing Escape again while the exit dialog is open calls ShowExitDialog again, which
		// replays the click and requests another ad.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			ShowExitDialog ();
		}
	}

	public void ShowRateDialog ()
	{
		RateUsDialog.SetActive (true);
	}

	public void Ad()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.obrelix.gt.racing.stunts.car.driving");
	}

	public void LikeButtonClicked()
	{
		// Set before the store opens, so later menu starts never show the prompt.
		PlayerPrefs.SetInt ("AlreadyRated", 1);
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		RateUsDialog.SetActive (false);
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.seltetra.extreme.gtracing.stunts.city&hl=en");
	}
	
	public void LaterButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		RateUsDialog.SetActive (false);
		
	}

	public void ShowExitDialog()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		
		// The Google Mobile Ads interstitial is used only when no Unity ad is ready; the exit
		// dialog is activated in both cases.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
		else{
			FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		}
		ExitDialog.SetActive (true);
	}
	
	public void YesButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		Application.Quit ();
	}
	
	public void NoButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		ExitDialog.SetActive (false);
	}

	public void QuitButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		ShowExitDialog ();
	}

	public void MoreAppsButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}

}
