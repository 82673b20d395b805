// Stand-in for the app store's in-app billing (not rebuilt): a purchase is answered unpaid.
using System;

public static class Store
{
	/// <summary>Internal: only the tests' own call may set it.</summary>
	internal static bool answerPaid;

	public static void Buy (string productId, Action onPurchaseComplete, Action onPurchaseFailed)
	{
		Console.WriteLine ("store: " + productId + (answerPaid ? " paid" : " not paid"));
		if (answerPaid)
			onPurchaseComplete ();
		else
			onPurchaseFailed ();
	}
}
