// Stand-in for the Chartboost SDK (ads are not rebuilt): an interstitial shows, as a printed line,
// at a location where one was cached.
using System.Collections.Generic;

namespace ChartboostSDK
{
	public enum CBLocation { Default }

	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location) { cached.Add (location); }

		public static void showInterstitial (CBLocation location)
		{
			if (cached.Contains (location))
				System.Console.WriteLine ("ad: Chartboost interstitial at " + location);
		}
	}
}
