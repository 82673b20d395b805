/*
 * Handles the buttons shown after a level ends: advancing to the next numbered level scene or
 * returning to the main menu. Both paths reset Time.timeScale to 1 before leaving.
 */
using UnityEngine;
using System.Collections;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class GameCompleteScript : MonoBehaviour {
	public GameObject loading;
	void Start () {
	
	}
	
	public void NextButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		Time.timeScale = 1.0f;
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel",1);
		currentLevel = currentLevel + 1;
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);
		// Example: a CurrentLevel of 25 becomes 26, which fails this check, so MainMenu loads
		// instead of a Level26 scene, but 26 is still stored.
		if (currentLevel <= 25) {
			Application.LoadLevel ("Level" + currentLevel);
		}
		else
		{
			Application.LoadLevel("MainMenu");
		}
	}

	public void HomeButtonClicked ()
	{
		loading.SetActive (true);
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		// This must come before the coroutine, because WaitForSeconds in wait counts scaled time
		// and would never finish at a scale of 0.
		Time.timeScale = 1.0f;
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
		}
		StartCoroutine (wait ());
	}

	IEnumerator wait()
	{
		yield return new WaitForSeconds (2f);
		loading.SetActive (false);
		Application.LoadLevel ("MainMenu");
	}
}
