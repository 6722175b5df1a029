// Stand-in for the SelteMex ads and analytics wrapper (SelteMex.MelrovikAds): no ad network or
// analytics service; each call prints what it would send.
using UnityEngine;

namespace SelteMex
{
	public static class MelrovikAds
	{
		public static void getInterestitial(string placement) { Debug.Log("Ads: interstitial asked for " + placement); }
		public static void logScreen(string screen) { Debug.Log("Analytics: screen " + screen); }
	}
}
