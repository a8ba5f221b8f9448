// Stand-in for the Chartboost ad SDK, an ad service that is not rebuilt: it prints what it was
// asked to do.
using System;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class CBExternal
	{
		public static void cacheInterstitial(CBLocation location) { Console.WriteLine("Chartboost cache interstitial " + location); }
	}
}
