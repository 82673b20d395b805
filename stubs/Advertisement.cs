// Stand-in for the Unity Ads SDK (ads are not rebuilt): once initialized an ad is ready, and showing
// one prints a line.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static string gameId;

		public static void Initialize (string gameId, bool testMode) { Advertisement.gameId = gameId; }

		public static bool IsReady () { return gameId != null; }

		public static void Show () { System.Console.WriteLine ("ad: Unity Ads video"); }
	}
}
