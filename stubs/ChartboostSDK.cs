// Stand-in for the Chartboost ad plug-in (ChartboostSDK): no ad network; it keeps the cached
// interstitials in memory and prints the one it shows.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		static HashSet<string> cached = new HashSet<string>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location.ToString());
			Debug.Log("Chartboost: interstitial cached for " + location);
		}
		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location.ToString()); }
		public static void showInterstitial(CBLocation location)
		{
			if (cached.Remove(location.ToString()))
				Debug.Log("Chartboost: interstitial shown at " + location);
		}
	}
}
