using UnityEngine;

/// <summary>
/// The parked buses are kinematic until the player gets in; car1 to car4 match SelectedBus 1 to 4.
/// </summary>
public class ExitCarScript : MonoBehaviour {

	public GameObject speedmeter;
	public Rigidbody car1;
	public Rigidbody car2;
	public Rigidbody car3;
	public Rigidbody car4;

	public void CarKinematicFalse()
	{
		int selectedCar = PlayerPrefs.GetInt ("SelectedBus",1);
		if (selectedCar == 1) {
			car1.isKinematic = false;
		} else if (selectedCar == 2) {
			car2.isKinematic = false;
		} else if (selectedCar == 3) {
			car3.isKinematic = false;
		} else if (selectedCar == 4) {
			car4.isKinematic = false;
		}
	}
}
