/*
 * Fails a stunt run once. On the first trigger contact with a collider tagged "stuntfail", it
 * shows the failed image, halves the time scale and hides the game buttons; one second later,
 * Gameovershow shows an interstitial and the fail screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class StuntFailScript : MonoBehaviour {

	bool isgamefail;
	public Image failedimage;
	void Start(){
		isgamefail = false;
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals ("stuntfail")) {

			if (!isgamefail) {
			
				print ("coming here");
				failedimage.enabled = true;
				Time.timeScale = 0.5f;
				Invoke ("Gameovershow", 1);
				isgamefail = true;
				FindObjectOfType<GameplayScript> ().HideGameButtons ();
			}
}
	}
	public void Gameovershow(){
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();	
		FindObjectOfType<GameplayScript> ().ShowAdGamefail ();
		failedimage.enabled = false;
	}
}
