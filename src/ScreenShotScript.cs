using UnityEngine;

public class ScreenShotScript : MonoBehaviour
{
	private int imageName;
	// Use this for initialization
	void Start ()
	{
		imageName = PlayerPrefs.GetInt ("ImageName");
	}

	public int resolutionX = 2; 
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.F)) {
			// The counter is saved so later runs keep counting and do not overwrite earlier
			// images.
			imageName += 1;
			PlayerPrefs.SetInt ("ImageName", imageName);
			print ("meknvlkefnvldknv");
			// resolutionX is the supersize factor: 2 saves at twice the screen resolution.
			Application.CaptureScreenshot ("Image" + imageName + ".png", resolutionX);
		}
	}
	void OnMouseDown() {

	}
}
