// Stand-ins for the ad SDKs (not the SDKs): there is no ad network here, so ConsoliAds and
// Chartboost print what they are asked, and GoogleMobileAds.Api has the empty types that the
// client interfaces in src/GoogleMobileAds/Common name.
using System;
using System.Collections.Generic;

public class ConsoliAds
{
	public static readonly ConsoliAds Instance = new ConsoliAds ();

	public void ShowInterstitial (int sceneIndex) { Console.WriteLine ("ConsoliAds: interstitial " + sceneIndex + " requested"); }
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	// A location has an interstitial once it was cached; showing it uses it up.
	public static class Chartboost
	{
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation> ();

		public static void cacheInterstitial (CBLocation location) { cached.Add (location); }
		public static bool hasInterstitial (CBLocation location) { return cached.Contains (location); }

		public static void showInterstitial (CBLocation location)
		{
			cached.Remove (location);
			Console.WriteLine ("Chartboost: interstitial shown");
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
	}

	public class AdSize
	{
	}

	public enum AdPosition
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
	}

	public class CustomNativeEventArgs : EventArgs
	{
	}
}
