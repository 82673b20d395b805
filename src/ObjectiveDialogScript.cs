/*
 * Shows and hides the objective dialog; its OK button starts the level's countdown by setting
 * GameplayScript.isGameStarted.
 */
using UnityEngine;

public class ObjectiveDialogScript : MonoBehaviour {

	public GameObject ObjectiveDialog;
	// Use this for initialization
	void Start () {
		
	}

	public void ShowObjectiveDialog()
	{
		ObjectiveDialog.SetActive (true);
	}

	public void HideObjectiveDialog()
	{
		ObjectiveDialog.SetActive (false);
	}

	public void OkButtonClicked()
	{
		GameplayScript.isGameStarted = true;
		HideObjectiveDialog ();
	}
}
