// Stand-in for the Google Mobile Ads demo script that the scenes hold (ads are not rebuilt): an
// interstitial is requested when the script starts, and showing it prints a line.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	bool requested;

	void Start () { requested = true; }

	public void ShowInterstitial ()
	{
		if (requested)
			print ("ad: Google interstitial");
	}
}
