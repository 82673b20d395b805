/*
 * Routes the mode selection screen. Each mode button stores SelectedMode (1 or 2) in PlayerPrefs,
 * shows the loading object and loads its next scene asynchronously. The back button requests an
 * interstitial and then returns to the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class ModeSelectionScript : MonoBehaviour {
	public GameObject loading;

	public void cityStuntMode()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt ("SelectedMode", 1);
		loading.SetActive (true);
		StartCoroutine (LoadFreeMode ());
	}
		
	IEnumerator LoadFreeMode ()
	{
		// Mode 1 skips level selection and goes straight to bus selection, while mode 2 goes
		// through LevelSelection, which sets CurrentLevel.
		SceneManager.LoadSceneAsync ("BusSelection");
		yield return null;
	}

	public void StuntMode ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		PlayerPrefs.SetInt ("SelectedMode", 2);
		loading.SetActive (true);
		StartCoroutine (LoadCareer ());
	}
	
	IEnumerator LoadCareer ()
	{
		SceneManager.LoadSceneAsync ("LevelSelection");
		yield return null;
	}
	
	public void backbuttonclicked ()
	{
		// The interstitial is requested before the click sound and the scene load begin.
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		loading.SetActive (true);
		StartCoroutine (LoadMainMenu ());
	}
	
	IEnumerator LoadMainMenu ()
	{
		SceneManager.LoadSceneAsync ("MainMenu");
		yield return null;
	}

}
