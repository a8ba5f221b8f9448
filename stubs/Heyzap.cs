// Stand-in for the Heyzap ad SDK, an ad service that is not rebuilt: each call prints what it was
// asked to do. No ad can be fetched here, so no video is ever available.
using System;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public static void Start(string publisher_id, int options) { Console.WriteLine("Heyzap start " + publisher_id); }
	}

	public static class HZVideoAd
	{
		public static void Fetch() { Console.WriteLine("Heyzap video fetch"); }
		public static bool IsAvailable() { return false; }
		public static void Show() { Console.WriteLine("Heyzap video show"); }
	}

	public static class HZInterstitialAd
	{
		public static void Show() { Console.WriteLine("Heyzap interstitial show"); }
	}

	public class HZBannerShowOptions
	{
		public string Position;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions showOptions) { Console.WriteLine("Heyzap banner show " + showOptions.Position); }
	}
}
