// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that is not rebuilt: the
// stand-in device is an Android phone, so ads are supported; Initialize and Show only print.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isSupported { get { return true; } }
		public static bool isInitialized { get; internal set; }
		public static void Initialize(string gameId, bool testMode)
		{
			isInitialized = true;
			Debug.Log("Unity Ads: initialised with game id " + gameId + (testMode ? " (test mode)" : string.Empty));
		}
		public static void Show() { Debug.Log("Unity Ads: ad shown"); }
	}
}
