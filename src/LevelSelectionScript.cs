/*
 * Builds the level selection screen from the unlocked-level count in PlayerPrefs by hiding one
 * lock per unlocked level. It routes button presses to the bus selection scene or back to the main
 * menu. It writes CurrentLevel so later scenes know which level was picked. An interstitial is
 * cached in Awake so it can be shown when a level is chosen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using ChartboostSDK;

public class LevelSelectionScript : MonoBehaviour {
	public GameObject loading;
	GameObject[] locks;
	int selectedLevel;
	void Awake()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	void Start () {
		Time.timeScale = 1.0f;
		locks = new GameObject[25];
		int totalLevels = PlayerPrefs.GetInt ("totalLevels",1);
		// With totalLevels 3, selectedLevel is 2 and CurrentLevel defaults to 3, the highest
		// unlocked level.
		selectedLevel = totalLevels - 1;
		PlayerPrefs.SetInt ("CurrentLevel", selectedLevel+1);
		GameObject allLocks = GameObject.Find ("Locks");
		// Expects the Locks object to have at least 25 children, ordered by level.
		for (int i = 0; i < 25; i++) {
			locks[i] =	allLocks.transform.GetChild(i).gameObject;
		}
		for (int i = 0; i < 25; i++) {
			locks[i].SetActive(true); 	
		}
		
		// All locks are shown first and then the first totalLevels are hidden; the i < 25 bound
		// keeps counts above 25 from indexing past the array.
		for (int i = 0; i < totalLevels && i < 25; i++) {
			locks[i].SetActive(false);
		}
	}

	public void LevelButtonClicked (int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		// Stored as level + 1, so a button passing 0 selects level 1.
		PlayerPrefs.SetInt ("CurrentLevel", level + 1);
		Chartboost.showInterstitial(CBLocation.Default);
		loading.SetActive (true);
		StartCoroutine (LoadBusSelection ());
	}
	
	IEnumerator LoadBusSelection()
	{
		SceneManager.LoadSceneAsync ("BusSelection");
		yield return null;
	}

	public void SelectButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
	}

	public void showAd()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
	}
	public void BackButtonClicked ()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play();
		showAd ();
		StartCoroutine (LoadMainMenu ());
	}
	
	IEnumerator LoadMainMenu ()
	{
		SceneManager.LoadSceneAsync ("MainMenu");
		yield return null;
	}
}
