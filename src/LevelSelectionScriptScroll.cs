/*
 * Level-select buttons: save the chosen level and load environment selection, or return to the
 * main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScriptScroll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
	
		
	}

	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		// Buttons pass a zero-based index that is stored one-based: button 0 saves level 1.
		PlayerPrefs.SetInt ("CurrentLevel", level + 1);
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;
		Application.LoadLevel ("Environment Selection");
		

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("MainMenu");
	}
}
