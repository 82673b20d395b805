/*
 * Drives the BusSelection scene through Host command lines and checks what is shown and what
 * PlayerPrefs keep. Each test seeds prefs, loads the scene and runs commands. It then finds
 * objects by name, which works because Scenes.Fill names each placeholder after its field.
 * Store.answerPaid is static, so the one test that sets it puts it back in a finally block.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BusSelectionTests : GameTest
{
	/// <summary>
	/// Returns the numbers n from 1 to 12 for which prefix plus n is shown; with bus 3 on screen,
	/// ShownNumbers("Bus") should be {3}.
	/// </summary>
	static int[] ShownNumbers (string prefix)
	{
		return Enumerable.Range (1, 12).Where (n => Shown (prefix + n)).ToArray ();
	}

	[Fact]
	public void BrowsingShowsOneBusAndItsInfoWithLockAndPriceWhenLocked ()
	{
		// Bus 3 is owned from the start, so only buses 1 and 3 are expected without Locked,
		// BuyButton and a price.
		PlayerPrefs.SetInt ("Bus3Status", 1);
		Host.Load ("BusSelection");
		for (int bus = 1; bus <= 12; bus++) {
			if (bus > 1)
				Run ("click BusSelectionScriptNew.RightButtonClicked");
			// 0.02 x 60 = 1.2 rounds to one frame.
			Run ("wait 0.02");
			Assert.Equal (new[] { bus }, ShownNumbers ("Bus"));
			Assert.Equal (new[] { bus }, ShownNumbers ("busInfo"));
			Assert.Equal (bus != 1, Shown ("leftButton"));
			Assert.Equal (bus != 12, Shown ("rightButton"));
			bool locked = bus != 1 && bus != 3;
			Assert.Equal (locked, Shown ("Locked"));
			Assert.Equal (locked, Shown ("BuyButton"));
			// BusPrices starts at bus 2, so bus 4 reads entry 2 and should show 3000coins.
			Assert.Equal (locked ? Scenes.BusPrices [bus - 2] + "coins" : "", GameObject.Find ("BusPriceText").GetComponent<Text> ().text);
		}
		// From bus 12, one step left should show only bus 11's info.
		Run ("click BusSelectionScriptNew.LeftButtonClicked", "wait 0.02");
		Assert.Equal (new[] { 11 }, ShownNumbers ("busInfo"));
	}

	[Fact]
	public void BuyingWithEnoughCoinsSavesTheBusAndTakesItsPrice ()
	{
		// 1500 coins buy bus 2 at 1000, leaving 500 both in prefs and in cashText.
		PlayerPrefs.SetInt ("UserCash", 1500);
		Host.Load ("BusSelection");
		Run ("click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.BuyButtonClicked");
		Assert.True (Shown ("BuyDialog"));
		Run ("click BusSelectionScriptNew.YesButtonClickedBuyDialog");
		Assert.False (Shown ("BuyDialog"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Bus2Status"));
		Assert.Equal (1500 - Scenes.BusPrices [0], PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal ((1500 - Scenes.BusPrices [0]).ToString (), GameObject.Find ("cashText").GetComponent<Text> ().text);
	}

	[Fact]
	public void NoKeepsTheCoinsAndTooFewCoinsShowTheNotEnoughDialog ()
	{
		// 1999 coins are enough for bus 2 at 1000, where No must keep it locked, but not for bus 3
		// at 2000. There the not-enough dialog replaces the buy dialog, and the arrows stay hidden
		// until OK.
		PlayerPrefs.SetInt ("UserCash", Scenes.BusPrices [1] - 1);
		Host.Load ("BusSelection");
		Run ("click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.BuyButtonClicked",
			"click BusSelectionScriptNew.NoButtonClickedBuyDialog");
		Assert.False (Shown ("BuyDialog"));
		Assert.True (Shown ("Locked"));
		Run ("click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.BuyButtonClicked");
		Assert.True (Shown ("NotEnoughCashDialog"));
		Assert.False (Shown ("BuyDialog"));
		Run ("wait 0.02");
		Assert.False (Shown ("leftButton") || Shown ("rightButton"));
		Run ("click BusSelectionScriptNew.OkButtonNotEnoughCash", "wait 0.02");
		Assert.False (Shown ("NotEnoughCashDialog"));
		Assert.True (Shown ("leftButton") && Shown ("rightButton"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus3Status"));
		Assert.Equal (Scenes.BusPrices [1] - 1, PlayerPrefs.GetInt ("UserCash"));
	}

	/// <summary>
	/// Mode 1 leads to CityStuntMode; mode 2 leads to the level that CurrentLevel names, here 3, so
	/// Level3. wait 0.2 is 12 frames.
	/// </summary>
	[Theory]
	[InlineData (1, "CityStuntMode")]
	[InlineData (2, "Level3")]
	public void SelectSavesTheBusAndLoadsTheModesScene (int mode, string scene)
	{
		PlayerPrefs.SetInt ("SelectedMode", mode);
		PlayerPrefs.SetInt ("CurrentLevel", 3);
		PlayerPrefs.SetInt ("Bus2Status", 1);
		Host.Load ("BusSelection");
		Run ("click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.SelectButtonClicked");
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedBus"));
		Assert.True (Shown ("loading"));
		Run ("wait 0.2");
		Assert.Equal (scene, Engine.LoadedScene);
	}

	[Fact]
	public void SelectingALockedBusGoesToTheBuyFlow ()
	{
		PlayerPrefs.SetInt ("SelectedMode", 1);
		Host.Load ("BusSelection");
		// With no coins, selecting the locked bus 2 should end in the not-enough dialog.
		// SelectedBus stays unset, so GetInt gives 0, and no other scene loads.
		Run ("click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.SelectButtonClicked", "wait 0.2");
		Assert.True (Shown ("NotEnoughCashDialog"));
		Assert.Equal (0, PlayerPrefs.GetInt ("SelectedBus"));
		Assert.Equal ("BusSelection", Engine.LoadedScene);
	}

	[Fact]
	public void BackLoadsModeSelection ()
	{
		Host.Load ("BusSelection");
		Run ("click BusSelectionScriptNew.BackButtonClicked", "wait 0.02");
		Assert.Equal ("ModeSelection", Engine.LoadedScene);
	}

	[Fact]
	public void DragTurnsTheCameraUntilItEndsAndTheVerticalAngleIsClamped ()
	{
		Host.Load ("BusSelection");
		// drag sets Mouse X to 2 for one frame only, since the engine clears axes after each
		// frame. After 60 more frames the yaw is expected at 10 degrees, to 2 decimals.
		Run ("drag 2 0", "wait 1");
		Assert.Equal (10f, Script<MouseOrbitScript> ().transform.eulerAngles.y, 2);
		Run ("enddrag");
		// An axis set directly on the engine, with no drag event, must not turn the camera once
		// the drag has ended.
		Engine.SetAxis ("Mouse X", 2);
		Run ("wait 1");
		Assert.Equal (10f, Script<MouseOrbitScript> ().transform.eulerAngles.y, 2);
		// A pull of -100 goes far past the limit, so x is expected to be clamped at 80 degrees.
		Run ("drag 0 -100", "wait 1");
		Assert.Equal (80f, Script<MouseOrbitScript> ().transform.eulerAngles.x, 2);
	}

	[Fact]
	public void UnlockAllFailsUnpaidAndAPaidAnswerUnlocksEveryBus ()
	{
		Host.Load ("BusSelection");
		// OnPurchaseComplete and UnLockEveryThing are in Host.NotButtons, so those two clicks are
		// refused with a printed line and must unlock nothing. Only the store's unpaid answer to
		// unlockAll has an effect.
		Run ("click BusSelectionScriptNew.RightButtonClicked", "click BusSelectionScriptNew.unlockAllButtonClicked",
			"click BusSelectionScriptNew.OnPurchaseComplete", "click BusSelectionScriptNew.UnLockEveryThing");
		Assert.True (Shown ("purchaseFailed"));
		Assert.True (Shown ("unlockAll"));
		Assert.DoesNotContain (Engine.Prefs.Keys, k => k.StartsWith ("Bus") || k == "Purchase");
		// answerPaid is static and shared by every test, so it is reset in finally even if Run
		// throws.
		Store.answerPaid = true;
		try {
			Run ("click BusSelectionScriptNew.unlockAllButtonClicked");
		} finally {
			Store.answerPaid = false;
		}
		Assert.True (Shown ("purchaseSuccessful"));
		Assert.False (Shown ("unlockAll") || Shown ("Locked") || Shown ("BuyButton"));
		for (int bus = 2; bus <= 12; bus++)
			Assert.Equal (1, PlayerPrefs.GetInt ("Bus" + bus + "Status"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Purchase"));
		// Reloading checks that the unlock is read back from prefs and not only kept in the old
		// scene's objects.
		Host.Load ("BusSelection");
		Assert.False (Shown ("unlockAll"));
	}
}
