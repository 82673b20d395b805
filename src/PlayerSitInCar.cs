/*
 * Lets the on-foot player enter the selected vehicle. Trigger callbacks show the enter button
 * while a collider tagged sitcar is inside, and hide it on any exit. The button's handler points
 * the vehicle camera at the car chosen by SelectedBus, shows the driving buttons and speedometer,
 * and hides the player, joystick and enter button. It then shows the exit button and calls
 * ExitCarScript.CarKinematicFalse.
 */
using UnityEngine;

public class PlayerSitInCar : MonoBehaviour {

	public GameObject carCom1;
	public GameObject carCom2;
	public GameObject carCom3;
	public GameObject carCom4;
	public GameObject player;
	public GameObject enterCarButton;
	public GameObject joystick;
	public GameObject exitButton;

	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider other)
	{
		// Checks the first collider in the other object's hierarchy, which may sit on the object
		// itself.
		if(other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
		{
			enterCarButton.SetActive (true);
			print ("here");
		}
	}

	void OnTriggerStay(Collider other)
	{
				// Keeps the button up while a "sitcar" collider stays, with the same check as OnTriggerEnter.
				if(other.gameObject.GetComponentInChildren<Collider>().tag.Equals("sitcar"))
				enterCarButton.SetActive (true);

	}

	void OnTriggerExit(Collider other)
	{
		// Runs for any collider, tagged or not; OnTriggerStay shows the button again if a sitcar
		// collider is still inside.
		enterCarButton.SetActive (false);

	}

	public void EnterButtonClicked()
	{
		FindObjectOfType<ExitCarScript> ().speedmeter.SetActive (true);
		// SelectedBus defaults to 1; values outside 1 to 4 leave the camera target unchanged.
		int selectedCar = PlayerPrefs.GetInt ("SelectedBus",1);
		if (selectedCar == 1) {
			FindObjectOfType<EVP.VehicleCameraController> ().target = carCom1.transform;
			FindObjectOfType<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = true;
		} else if (selectedCar == 2) {
			FindObjectOfType<EVP.VehicleCameraController> ().target = carCom2.transform;
			FindObjectOfType<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = true;
		}else if (selectedCar == 3) {
			FindObjectOfType<EVP.VehicleCameraController> ().target = carCom3.transform;
			FindObjectOfType<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = true;
		}else if (selectedCar == 4) {
			FindObjectOfType<EVP.VehicleCameraController> ().target = carCom4.transform;
			FindObjectOfType<EVP.VehicleCameraController> ().smoothFollowSettings.followVelocity = true;
		}
		FindObjectOfType<GameplayScript> ().ShowGameButtons ();

		joystick.SetActive (false);
		player.SetActive (false);
		enterCarButton.SetActive (false);
		exitButton.SetActive (true);
		 
		FindObjectOfType<ExitCarScript> ().CarKinematicFalse ();

	}
}
