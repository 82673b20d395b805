/*
 * Handles the fail dialog's buttons: each plays the click sound and restores normal time scale,
 * then either reloads the current scene or loads the main menu after showing an ad if one is
 * ready.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class GameFailScript : MonoBehaviour {


	public Transform cars;

	void Start () {
	
	}

	public void RestartButtonClicked()
	{
		Time.timeScale = 1;
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (Application.loadedLevel);	
			
	}

	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
			UnityEngine.Advertisements.Advertisement.Show ();
		}
		Application.LoadLevel ("MainMenu");
	}
}
