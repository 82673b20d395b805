using UnityEngine;

/// <summary>
/// While the nitro button is held, the bus speeds up along its forward direction every frame.
/// </summary>
public class VehicleNitro : MonoBehaviour {

	public float nitroAcceleration = 20f;
	bool isNitro;
	Rigidbody rb;

	void Start () {
		rb = GetComponent<Rigidbody> ();
	}

	void Update () {
		if (isNitro) {
			rb.velocity = rb.velocity + transform.forward * (nitroAcceleration * Time.deltaTime);
		}
	}

	public void NitroButtonClickedDown1()
	{
		isNitro = true;
	}

	public void NitroButtonClickedUp1()
	{
		isNitro = false;
	}
}
