// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements): no ad network; once initialised
// an ad is always ready, and showing one prints it.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize(string gameId)
		{
			initialized = true;
			Debug.Log("Unity Ads: initialised for " + gameId);
		}
		public static bool isReady(string placementId) { return initialized; }
		public static void Show() { Debug.Log("Unity Ads: video ad shown"); }
	}
}
