// Stand-ins for the ad networks (Unity Ads, Heyzap, StartApp) and AdsManager: no network, each call logs one line,
// and no ad is ready unless a test sets the ready flag.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool ready;

		public static void Initialize (string gameId) { Debug.Log("ad: Unity Ads initialized"); }
		public static bool IsReady () { return ready; }
		public static void Show () { Debug.Log("ad: Unity Ads shown"); }
	}
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void start (string publisherId, int options) { Debug.Log("ad: Heyzap started"); }
	}

	public static class HZVideoAd
	{
		public static bool ready;

		public static void fetch () { Debug.Log("ad: Heyzap video fetched"); }
		public static bool isAvailable () { return ready; }
		public static void show () { Debug.Log("ad: Heyzap video shown"); }
	}

	public static class HZInterstitialAd
	{
		public static bool ready;

		public static void fetch () { Debug.Log("ad: Heyzap interstitial fetched"); }
		public static bool isAvailable () { return ready; }
		public static void show () { Debug.Log("ad: Heyzap interstitial shown"); }
	}
}

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showAd () { Debug.Log("ad: StartApp shown"); }
		public static void loadAd () { Debug.Log("ad: StartApp loaded"); }
	}
}

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();

	public void ShowInterstitial () { Debug.Log("ad: AdsManager interstitial shown"); }
}
