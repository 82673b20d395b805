using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// What each scene holds, as the engine would load it: the scripts, a blank placeholder for each of
/// their public object fields, and the objects that they find by name. Engine scenes are not written.
/// </summary>
public static class Scenes
{
	/// <summary>The scenes in build order, so that Application.loadedLevel counts them.</summary>
	public static readonly string[] Names = new[] { "MainMenu", "ModeSelection", "LevelSelection", "BusSelection", "CityStuntMode" }
		.Concat (Enumerable.Range (1, 25).Select (i => "Level" + i)).ToArray ();

	/// <summary>Buses 2 to 12, as set in the inspector; level rewards are 1000 x level.</summary>
	public static readonly int[] BusPrices = { 1000, 2000, 3000, 5000, 8000, 10000, 15000, 20000, 25000, 30000, 40000 };

	/// <summary>
	/// Every scene first gets a buttonclick AudioSource and an Ads object. The last branch takes
	/// index 4 onward of Names (30 names in all), that is CityStuntMode and Level1 to Level25, and
	/// any other name builds only those two objects.
	/// </summary>
	public static void Build (string name)
	{
		new GameObject ("buttonclick").AddComponent<AudioSource> ();
		new GameObject ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
		if (name == "MainMenu") {
			MainMenuScriptNew menu = Add<MainMenuScriptNew> ("MainMenu");
			// Hide must come after Add, since these fields are null until Fill makes them. Hidden
			// objects stay in the scene but drop out of Engine.Objects, so Find and the frame loop
			// skip them.
			Hide (menu.loading, menu.RateUsDialog, menu.ExitDialog);
			Add<MainMenuAnimationScript> ("Background");
		} else if (name == "ModeSelection") {
			Hide (Add<ModeSelectionScript> ("ModeSelection").loading);
		} else if (name == "LevelSelection") {
			Hide (Add<LevelSelectionScript> ("LevelSelection").loading);
			Add<LevelSelectionScriptScroll> ("LevelSelectionScroll");
			new GameObject ("Loading").AddComponent<Image> ().enabled = false;
			// Lock1 to Lock25 are parented in order, so GetChild(0) of Locks is Lock1 and
			// GetChild(24) is Lock25.
			GameObject locks = new GameObject ("Locks");
			for (int i = 1; i <= 25; i++)
				new GameObject ("Lock" + i).transform.parent = locks.transform;
		} else if (name == "BusSelection") {
			BusSelectionScriptNew buses = new GameObject ("BusSelection").AddComponent<BusSelectionScriptNew> ();
			// Set by hand because Fill leaves fields that are not objects, such as this int array,
			// untouched; buses 2 to 12 take entries 0 to 10.
			buses.busPrices = BusPrices;
			Fill (buses);
			Hide (buses.Locked, buses.BuyButton, buses.BuyDialog, buses.NotEnoughCashDialog, buses.loading, buses.purchaseFailed, buses.purchaseSuccessful);
			Fill (Camera ().AddComponent<MouseOrbitScript> ());
			// This is the EventTrigger that Host's drag and enddrag commands find with
			// FindObjectOfType.
			new GameObject ("Showroom").AddComponent<EventTrigger> ();
		} else if (Names.Skip (4).Contains (name)) {
			Level ();
		}
	}

	/// <summary>CityStuntMode and Level1 to Level25 share one layout.</summary>
	static void Level ()
	{
		PauseMenuScript pause = Add<PauseMenuScript> ("PauseMenu");
		GameplayScript play = new GameObject ("Gameplay").AddComponent<GameplayScript> ();
		// Entries 0 and 1 are the left and right buttons, entry 2 the steering wheel.
		play.GameButtons = new[] { pause.LeftButton, pause.RightButton, pause.Steering };
		// One object with two owners, so hiding the pause dialog below hides it for both scripts.
		play.pausedialouge = pause.PauseDialog;
		play.LevelTime = 120;
		// Fill skips non-null fields, so running it after these assignments keeps the shared
		// buttons and dialog instead of replacing them with new placeholders.
		Fill (play);
		Hide (pause.PauseDialog, pause.LeftButton, pause.RightButton, pause.Steering, play.GameCompleteDialog, play.GameFailDialog, play.completeText);
		Add<ObjectiveDialogScript> ("Objective");
		Hide (Add<GameCompleteScript> ("GameComplete").loading);
		Add<GameFailScript> ("GameFail");

		GameObject bus = new GameObject ("Bus");
		Rigidbody body = bus.AddComponent<Rigidbody> ();
		Fill (bus.AddComponent<StuntFailScript> ()).failedimage.enabled = false;
		bus.AddComponent<StuntFinalPosition> ().completeText = play.completeText;
		bus.AddComponent<VehicleNitro> ();
		bus.AddComponent<EVP.VehicleStandardInput> ();
		PlayerSitInCar sit = Add<PlayerSitInCar> ("PlayerSitInCar");
		ExitCarScript exit = new GameObject ("ExitCar").AddComponent<ExitCarScript> ();
		// car1 is the bus's own body; Fill gives car2 to car4 a placeholder each, and all four
		// start kinematic until ExitCarScript lifts that for the selected bus.
		exit.car1 = body;
		Fill (exit);
		foreach (Rigidbody car in new[] { exit.car1, exit.car2, exit.car3, exit.car4 })
			car.isKinematic = true;
		Hide (sit.enterCarButton, sit.exitButton, exit.speedmeter);

		LensFlayerHandlerScript lights = Add<LensFlayerHandlerScript> ("PoliceLights");
		lights.car1BL.enabled = lights.car1RL.enabled = false;
		Add<ScreenShotScript> ("ScreenShot");
		Add<LevelManagerScript> ("LevelManager");
		Fill (Camera ().AddComponent<EVP.VehicleCameraController> ());
		new GameObject ("nitrobar");
		// GPSound starts playing, so Host's show command reports it as playing from the first
		// frame.
		new GameObject ("GPSound").AddComponent<AudioSource> ().Play ();
		new GameObject ("LevelFailsound").AddComponent<AudioSource> ();
		new GameObject ("LevelCompleteSound").AddComponent<AudioSource> ();
		// With this tagged collider in the scene, Host's enter, stay and exit commands for the tag
		// stuntfail use it instead of making a new inactive contact object.
		GameObject fail = new GameObject ("stuntfailshow") { tag = "stuntfail" };
		fail.AddComponent<BoxCollider> ();
		new GameObject ("Levels");
	}

	static GameObject Camera ()
	{
		// The MainCamera tag lets Camera.main find this object.
		GameObject camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		return camera;
	}

	static T Add<T> (string objectName) where T : Component
	{
		return Fill (new GameObject (objectName).AddComponent<T> ());
	}

	/// <summary>Gives each empty public object field of a script a placeholder named after the field.</summary>
	static T Fill<T> (T script) where T : Component
	{
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			// A field that is already set, by an initializer, by Awake or by the caller, is left
			// alone.
			if (f.GetValue (script) != null)
				continue;
			if (f.FieldType == typeof(GameObject))
				f.SetValue (script, new GameObject (f.Name));
			else if (f.FieldType == typeof(Transform))
				f.SetValue (script, new GameObject (f.Name).transform);
			else if (typeof(Component).IsAssignableFrom (f.FieldType))
				f.SetValue (script, new GameObject (f.Name).AddComponent (f.FieldType));
		}
		return script;
	}

	static void Hide (params GameObject[] objects)
	{
		foreach (GameObject o in objects)
			o.SetActive (false);
	}
}
