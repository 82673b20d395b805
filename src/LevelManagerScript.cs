using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {

	GameObject LevelParent;
	public Text LevelText;

	// Use this for initialization
	void Start () {
		// The level read here is not used yet.
		LevelParent = GameObject.Find ("Levels");
		int level = PlayerPrefs.GetInt ("CurrentLevel", 1);
			  
	}
	
	// Update is called once per frame
	void Update () {
		
	}
		
}
