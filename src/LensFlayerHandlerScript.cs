/*
 * Flashes two lens flares in turn. The blue coroutine blinks its flare twice in 0.1-second steps,
 * waits 0.2 seconds and then starts the red one, which does the same and starts blue again. Only
 * one coroutine runs at a time, and a full blue-red cycle lasts one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LensFlayerHandlerScript : MonoBehaviour {

	public LensFlare car1BL;
	public LensFlare car1RL;
	// Use this for initialization
	void Start () {
		StartCoroutine (blueLight ());
	}

	// Update is called once per frame
	void Update () {

	}
	IEnumerator blueLight()
	{
		
		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.1f);

		car1BL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (redLight ());
	}

	IEnumerator redLight()
	{
		
		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.1f);

		car1RL.enabled = true;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.2f);
		StartCoroutine (blueLight ());
	}
}
