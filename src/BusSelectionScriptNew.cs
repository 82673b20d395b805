/*
 * Runs a selection screen for twelve buses. The arrow handlers show one bus model and its info
 * panel at a time and move currentBus. BusStatus then shows or hides a lock, a buy button and a
 * price, based on each bus's status in PlayerPrefs. Buying checks the stored cash against
 * busPrices and opens a confirm or not-enough-cash dialog; choosing yes stores the unlock and
 * deducts the price, while an in-app purchase unlocks buses 2 to 12 at once. Select stores the
 * chosen bus and loads a free-mode or career scene based on the saved mode.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BusSelectionScriptNew : MonoBehaviour {


	public Text cashText;

	public GameObject BuyButton;
	public GameObject Locked;

	/// <summary>
	/// Bus 1 has no price, so entry 0 is the price of bus 2 and bus N reads busPrices[N-2], up to
	/// index 10 for bus 12.
	/// </summary>
	public int[] busPrices;
	public Text BusPriceText;
	public GameObject BuyDialog;
	public GameObject NotEnoughCashDialog;
	public GameObject leftButton;
	public GameObject rightButton;
	public GameObject VideoButton;
	public  GameObject Bus1;
	public  GameObject Bus2;
	public  GameObject Bus3;
	public  GameObject Bus4;
	public  GameObject Bus5;
	public  GameObject Bus6;
	public  GameObject Bus7;
	public  GameObject Bus8;
	public  GameObject Bus9;
	public  GameObject Bus10;
	public  GameObject Bus11;
	public  GameObject Bus12;
	public  GameObject busInfo1;
	public  GameObject busInfo2;
	public  GameObject busInfo3;
	public  GameObject busInfo4;
	public  GameObject busInfo5;
	public  GameObject busInfo6;
	public  GameObject busInfo7;
	public  GameObject busInfo8;
	public  GameObject busInfo9;
	public  GameObject busInfo10;
	public  GameObject busInfo11;
	public  GameObject busInfo12;

	public GameObject loading;

	public GameObject purchaseFailed;
	public GameObject purchaseSuccessful;

	/// <summary>
	/// Assigned in Start, giving static access to the selection screen that is running.
	/// </summary>
	public static BusSelectionScriptNew instance;

	int currentlevel;
	/// <summary>
	/// Number of the bus on show, from 1 to 12; it starts at 1 and only the arrow handlers change
	/// it.
	/// </summary>
	int currentBus;

	public GameObject unlockAll;

	// Use this for initialization
	void Start () {
		instance = this;
		currentBus = 1;

		// A stored Purchase value of 1 means the unlock-all purchase has already gone through, so
		// its button is not offered again.
		if (PlayerPrefs.GetInt ("Purchase") == 1) {
			unlockAll.SetActive (false);
		}


		// Restores normal speed, since gameplay scenes change the time scale (the stunt fail
		// script sets it to 0.5).
		Time.timeScale = 1;
		// Leaves only bus 1 and its info panel visible, to match currentBus starting at 1.
		HideAllBuses ();
		HideAllInfo();
		busInfo1.SetActive (true);
		Bus1.SetActive (true);
		cashText.text = " " + PlayerPrefs.GetInt ("UserCash");

	}

	public void OnPurchaseComplete(){
		purchaseSuccessful.SetActive (true);
		UnLockEveryThing();
	}

	public void OnPurchaseFailed(){
		purchaseFailed.SetActive (true);
	}

	public void unlockAllButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		// Passes the two handlers above to the store as its success and failure callbacks.
		Store.Buy ("unlockall", OnPurchaseComplete, OnPurchaseFailed);
	}

	public void UnLockEveryThing(){
		// i runs from 1 to 11, so the keys Bus2Status through Bus12Status are set to 1; bus 1
		// needs no key.
		for (int i=1;i<12;i++){
		PlayerPrefs.SetInt ("Bus" + (i+1) + "Status", 1);
		}
		PlayerPrefs.SetInt ("Purchase", 1);
		unlockAll.SetActive (false);
		// Refreshes the bus on show so its lock and price disappear right away.
		BusStatus(currentBus);

		if (unlockAll) {
			unlockAll.SetActive (false);
		} else {
			if(unlockAll!=null)
				GameObject.Find ("unlockall").SetActive (false);

		}

	}

	void HideAllInfo(){
		busInfo1.SetActive (false);
		busInfo2.SetActive (false);
		busInfo3.SetActive (false);
		busInfo4.SetActive (false);
		busInfo5.SetActive (false);
		busInfo6.SetActive (false);
		busInfo7.SetActive (false);
		busInfo8.SetActive (false);
		busInfo9.SetActive (false);
		busInfo10.SetActive (false);
		busInfo11.SetActive (false);
		busInfo12.SetActive (false);
	}

	/// <summary>
	/// The arrow buttons are rechecked every frame, so they follow currentBus without being set by
	/// each handler. While a buy dialog is open they stay hidden, so the bus cannot change under it.
	/// </summary>
	void Update(){
		if (BuyDialog.activeSelf || NotEnoughCashDialog.activeSelf)
			return;
		if (currentBus == 1) {
		

			leftButton.SetActive (false);
		} else {
		
			leftButton.SetActive (true);

		}
		if (currentBus == 12) {
		
		

			rightButton.SetActive (false);
		} else {
		
			rightButton.SetActive (true);

		}
	}

	public void BackButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		loading.SetActive (true);
		StartCoroutine(LoadModeSelection());
	}

	/// <summary>
	/// Starts the scene load without waiting on it; the loading overlay the caller turned on stays
	/// up until the scene switches.
	/// </summary>
	IEnumerator LoadModeSelection ()
	{
		// Start an asynchronous operation to load the scene
		SceneManager.LoadSceneAsync ("ModeSelection");
		
		// Yield the coroutine until the next frame.
		yield return null;
	}
	public void LeftButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		// Each branch shows the bus one below currentBus. At bus 1 nothing is shown, and Update
		// keeps the left arrow hidden there.
		if(currentBus == 1){

		
				
		}else if(currentBus == 2){
				
			HideAllBuses();
			Bus1.SetActive(true);
			HideAllInfo();
			busInfo1.SetActive (true);
				
		}  else if(currentBus == 3){
	
			HideAllBuses();
		
			Bus2.SetActive(true);
			HideAllInfo();
			busInfo2.SetActive (true);
				
		} else if(currentBus == 4){
	
			HideAllBuses();
			
			Bus3.SetActive(true);
			HideAllInfo();
			busInfo3.SetActive (true);

		}else if(currentBus == 5){
			
			HideAllBuses();
			
			Bus4.SetActive(true);
			HideAllInfo();
			busInfo4.SetActive (true);


		}else if(currentBus == 6){
			
			HideAllBuses();
			
			Bus5.SetActive(true);
			HideAllInfo();
			busInfo5.SetActive (true);


		}else if(currentBus == 7){
			
			HideAllBuses();
			
			Bus6.SetActive(true);
			HideAllInfo();
			busInfo6.SetActive (true);


		}else if(currentBus == 8){
			
			HideAllBuses();
			
			Bus7.SetActive(true);
			HideAllInfo();
			busInfo7.SetActive (true);

		}else if(currentBus == 9){
			
			HideAllBuses();
			
			Bus8.SetActive(true);
			HideAllInfo();
			busInfo8.SetActive (true);


		}else if(currentBus == 10){
			
			HideAllBuses();
			
			Bus9.SetActive(true);
			HideAllInfo();
			busInfo9.SetActive (true);

		}else if(currentBus == 11){
			
			HideAllBuses();
			
			Bus10.SetActive(true);
			HideAllInfo();
			busInfo10.SetActive (true);

		}else if(currentBus == 12){
			
			HideAllBuses();
			
			Bus11.SetActive(true);
			HideAllInfo();
			busInfo11.SetActive (true);

		}
		
		// The index moves only after the display has changed, so the branches above read the old
		// value; 1 would wrap round to 12.
		if (currentBus == 1) {
			
			
			currentBus = 12;
			
			
		}else{
			
			currentBus--;
			
		}
		// Lock state is checked for the new index; for example, going left from 4 shows Bus3 and
		// reads Bus3Status.
		BusStatus (currentBus);

	}
	void HideAllBuses(){
		Bus1.SetActive(false);
		Bus2.SetActive(false);
		Bus3.SetActive(false);
		Bus4.SetActive(false);
		Bus5.SetActive(false);
		Bus6.SetActive(false);
		Bus7.SetActive(false);
		Bus8.SetActive(false);
		Bus9.SetActive(false);
		Bus10.SetActive(false);
		Bus11.SetActive(false);
		Bus12.SetActive(false);
		
	}
	public void RightButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();	
		// Mirrors LeftButtonClicked: each branch shows the next bus up, and at 12 no branch
		// matches while the index wraps to 1.
		if(currentBus == 1){

			HideAllBuses();
			Bus2.SetActive(true);
			HideAllInfo();
			busInfo2.SetActive (true);

		}else if(currentBus == 2){
			
			HideAllBuses();
			Bus3.SetActive(true);
			HideAllInfo();
			busInfo3.SetActive (true);
			
		}  else if(currentBus == 3){
			
			HideAllBuses();
			Bus4.SetActive(true);
			HideAllInfo();
			busInfo4.SetActive (true);
			
		} else if(currentBus == 4){
			
			HideAllBuses();
			Bus5.SetActive(true);
			HideAllInfo();
			busInfo5.SetActive (true);


		}else if(currentBus == 5){
			
			HideAllBuses();
			Bus6.SetActive(true);
			HideAllInfo();
			busInfo6.SetActive (true);


		}else if(currentBus == 6){
			
			HideAllBuses();
			Bus7.SetActive(true);
			HideAllInfo();
			busInfo7.SetActive (true);


		}else if(currentBus == 7){
			
			HideAllBuses();
			Bus8.SetActive(true);
			HideAllInfo();
			busInfo8.SetActive (true);
			
		}else if(currentBus == 8){
			
			HideAllBuses();
			Bus9.SetActive(true);
			HideAllInfo();
			busInfo9.SetActive (true);


		}else if(currentBus == 9){
			
			HideAllBuses();
			Bus10.SetActive(true);
			HideAllInfo();
			busInfo10.SetActive (true);


		}else if(currentBus == 10){
			
			HideAllBuses();
			Bus11.SetActive(true);
			HideAllInfo();
			busInfo11.SetActive (true);


		}else if(currentBus == 11){
			
			HideAllBuses();
			Bus12.SetActive(true);
			HideAllInfo();
			busInfo12.SetActive (true);

		}
		
		if (currentBus == 12) {
			
			
			currentBus = 1;
			
			
		}else{
			
			currentBus++;
			
		}
		BusStatus (currentBus);
		
	}


	//CHEAT METHOD
	void Cheat(){
		for (int i=1;i<12+1;i++) {
			PlayerPrefs.SetInt ("Bus" + i + "Status", 1);
	
		}
		
	}

/// <summary>
/// Bus 1 is always treated as unlocked. For any other bus, status 0 (which GetInt also returns for
/// a missing key) shows the lock, buy button and price, and status 1 hides them; any other value
/// leaves them as they are. For example, a locked bus 4 with busPrices[2] = 500 shows "500coins".
/// </summary>
void BusStatus(int busNumber){
		
	if (busNumber != 1) {
			
		int busStatus = PlayerPrefs.GetInt ("Bus" + busNumber + "Status");
			
			if (busStatus == 0) {
				
				//Bus Is Not Unloacked
				
				Locked.SetActive(true);
			BuyButton.SetActive(true);
			
			
			//set the bus price
			BusPriceText.text = busPrices[busNumber-2]+"coins";
			
			}else if(busStatus == 1){
			
				HideLockAndResetPriceAfterInApp();
				
		}
			
	}else if(busNumber == 1){
		
		HideLockAndResetPriceAfterInApp();
	}
	}

/// <summary>
/// Clears the lock, buy button and price text. It runs for bus 1, for buses stored as unlocked, and
/// through BusStatus after the unlock-all purchase.
/// </summary>
void HideLockAndResetPriceAfterInApp()
{
	if (Locked) {
		Locked.SetActive (false);
	} else {
		
        if (Locked != null)
            GameObject.Find ("locked").SetActive (false);
			
	}
	
	
	if (BuyButton) {
		BuyButton.SetActive (false);
	} else {
        if (BuyButton != null)
            GameObject.Find ("Buy").SetActive (false);
	}
	if (BusPriceText) {
		BusPriceText.text = string.Empty;
	} else {
		
        if (BusPriceText != null)
            GameObject.Find ("BusPrice").GetComponent<Text> ().text = string.Empty;
			
    }
}
/// <summary>
/// Compares stored cash with the price of the bus on show. With 700 cash, a price of 500 opens the
/// confirm dialog and a price of 900 opens the not-enough-cash dialog. Either way the arrows and
/// lock are hidden, and Update stops restoring the arrows while either dialog is active.
/// </summary>
public void BuyButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		int cash = PlayerPrefs.GetInt("UserCash");
		
		if(cash>=busPrices[currentBus-2]){
			BuyDialog.SetActive(true);
			HideLockedButtons();
		}else{
			
			NotEnoughCashDialog.SetActive(true);
			HideLockedButtons();
		}
		
		
	}
	void HideLockedButtons(){
		BuyButton.SetActive(false);
		Locked.SetActive(false);
		leftButton.SetActive(false);
		rightButton.SetActive(false);
		

		
	}
	
	/// <summary>
	/// Brings back both arrows wherever the bus index is; the next Update hides whichever arrow
	/// sits at the end of the range.
	/// </summary>
	void ShowLockedButtons(){
		BuyButton.SetActive(true);
		Locked.SetActive(true);
		leftButton.SetActive(true);
		rightButton.SetActive(true);
		
	}
public void OkButtonNotEnoughCash(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		NotEnoughCashDialog.SetActive(false);
		ShowLockedButtons();
	}
	
public void NoButtonClickedBuyDialog(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		BuyDialog.SetActive(false);
		ShowLockedButtons();
	}
	/// <summary>
	/// Stores the unlock and subtracts the price from saved cash, so 1000 cash and a price of 600
	/// saves and shows 400. The lock and buy button stay off because HideLockedButtons cleared them
	/// when the dialog opened.
	/// </summary>
	public void YesButtonClickedBuyDialog(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		BuyDialog.SetActive(false);
		
		leftButton.SetActive(true);
		rightButton.SetActive(true);
		PlayerPrefs.SetInt("Bus"+currentBus+"Status",1);
		
		int cash = PlayerPrefs.GetInt("UserCash");
		cash = cash - busPrices[currentBus-2];
		PlayerPrefs.SetInt("UserCash",cash);
		
		cashText.text = cash+string.Empty ;
		
	}
public void nextButtonClicked(){
		
	}

/// <summary>
/// Bus 1 can be selected whatever its stored status; a locked bus goes to the buy flow instead.
/// </summary>
public void SelectButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
		int busStatus = PlayerPrefs.GetInt("Bus"+currentBus+"Status");
		if(busStatus == 1 || currentBus == 1){
			PlayerPrefs.SetInt("SelectedBus",currentBus);

			currentlevel = PlayerPrefs.GetInt("CurrentLevel");
			loading.SetActive(true);
			// ShowAd is scheduled ahead of the scene load, so it runs first.
			Invoke("ShowAd",0.01f);
			Invoke("loadGamaplay",0.1f);


		}else{
			BuyButtonClicked();
		}
		
	}

    void ShowAd()
    {

    }

	public void loadGamaplay(){
		// SelectedMode 1 loads the free stunt scene and 2 loads the career level; any other value
		// starts no load and leaves the loading overlay showing.
		int mode = PlayerPrefs.GetInt("SelectedMode");
		if (mode == 1) {
			StartCoroutine(LoadFreeMode ());
		} else if (mode == 2) {
			StartCoroutine(LoadCareerMode ());
		}
	}


	/// <summary>
	/// The scene name is built from the level read in SelectButtonClicked, so level 3 loads
	/// "Level3".
	/// </summary>
	IEnumerator LoadCareerMode(){
	
		// Start an asynchronous operation to load the scene
		SceneManager.LoadSceneAsync ("Level"+currentlevel);
		
		// Yield the coroutine until the next frame.
		yield return null;
	}

	IEnumerator LoadFreeMode(){
		// Start an asynchronous operation to load the scene
		SceneManager.LoadSceneAsync ("CityStuntMode");
		
		// Yield the coroutine until the next frame.
		yield return null;
	}

public void VideoButtonClicked(){
	GameObject.Find ("buttonclick").GetComponent<AudioSource>().Play ();
	}
}
