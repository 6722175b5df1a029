/*
 * Holds ad, analytics and app identifiers as static strings shared across the app. Nothing here
 * assigns them, so each stays null until assigned.
 */
using UnityEngine;

namespace SelteMex
{
public class AdIDs {
	
   public static string AdmobBannerID;
   public static string AdmobInterID;
   //Leadboltads
   public static string LeadboltAppTrackerID;
   //Heyzap
   public static string HeyZapPublisherKey;
   //Flurry
   public static string FlurryID;
   public static string PackageName;
   public static string  GoogleAnalyticsID;
   public static string AppName;
	public static string AppBundleID;
    public static string UnityAdID;

	 public static string SuperSonicKey;
}
}
