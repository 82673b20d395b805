/*
 * Completes a stunt run when the trigger meets a collider tagged "stuntfinalposition". It detaches
 * the camera target, hides the game buttons, shows the complete text, steers the vehicle and
 * disables the fail box collider; a second later it shows an interstitial and the complete screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EVP;

public class StuntFinalPosition : MonoBehaviour {


	/// <summary>
	/// This flag is static, so it outlives a scene reload; Start resets it for each new run.
	/// </summary>
	public static bool isOver = false;
	public GameObject completeText;
	void Start(){
		isOver = false;
	}
	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals ("stuntfinalposition") && !isOver) {
			Camera.main.GetComponent<VehicleCameraController> ().target = null;
			FindObjectOfType<GameplayScript>().HideGameButtons();
			isOver = true;
			// Marks the run over now, so the timer cannot fail it before the complete dialog shows.
			GameplayScript.isGameComplete = true;
			completeText.SetActive(true);
			FindObjectOfType<VehicleStandardInput> ().SetSteerInput (-1);
			GameObject.Find ("stuntfailshow").GetComponent<BoxCollider>().enabled = false;
			Invoke ("GameComplete", 1);
		}
	}

	public void GameComplete(){
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();	
		FindObjectOfType<GameplayScript>().ShowAdGameComplete();
		}
}
