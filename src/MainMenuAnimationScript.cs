/*
 * Cycles four menu images, showing one at a time for six seconds each, starting immediately with
 * img1.
 */
using UnityEngine;

public class MainMenuAnimationScript : MonoBehaviour {

	public GameObject img1;
	public GameObject img2;
	public GameObject img3;
	public GameObject img4;

	int currentImg;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		currentImg = 1;
		// InvokeRepeating runs on scaled time, so the timeScale reset above keeps the cycle
		// running.
		InvokeRepeating("playAnimation",0,6f);
	}

	void playAnimation()
	{
		HideAll ();
		if (currentImg == 1) {
			img1.SetActive (true);
		} else if (currentImg == 2) {
			img2.SetActive (true);
		} else if (currentImg == 3) {
			img3.SetActive (true);
		} else if (currentImg == 4) {
			img4.SetActive (true);
		}
		currentImg++;
		// After img4 the cycle wraps back to 1.
		if (currentImg > 4) {
			currentImg = 1;
		}
	}

	void HideAll()
	{
		img1.SetActive (false);
		img2.SetActive (false);
		img3.SetActive (false);
		img4.SetActive (false);
	}

	// Update is called once per frame
	void Update () {

	} 
}
