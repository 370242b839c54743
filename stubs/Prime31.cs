// Stand-in for Prime31's AdMob and Google billing plug-ins (ad and billing services, which are not
// rebuilt). AdMob loads one pretend interstitial at a time. Billing always answers unpaid: nothing is
// bought, no saved value is set and no success is reported.
using UnityEngine;

namespace Prime31
{
	public static class AdMobAndroid
	{
		internal static bool s_Loaded;
		public static void requestInterstital(string adUnitId)
		{
			s_Loaded = true;
			Debug.Log("AdMob: interstitial requested for " + adUnitId);
		}
		public static bool isInterstitalReady() { return s_Loaded; }
		public static void displayInterstital()
		{
			s_Loaded = false;
			Debug.Log("AdMob: interstitial shown");
		}
	}

	public static class GoogleIAB
	{
		public static void purchaseProduct(string sku) { Debug.Log("GoogleIAB: purchase " + sku + " - unpaid, nothing bought"); }
	}
}
