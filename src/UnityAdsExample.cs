/*
 * Initializes Unity Ads at scene start using the serialized Android game id and test-mode flag.
 */
using UnityEngine;

public class UnityAdsExample : MonoBehaviour {

	[SerializeField]
	private bool testMode = false;

	[SerializeField]
	private string androidGameId = "YOUR_ANDROID_GAME_ID";

	[SerializeField]
	private string iosGameId = "YOUR_IOS_GAME_ID";

	void Start () {
		string gameId = androidGameId;

		// Skips initialization on unsupported platforms or when ads are already initialized.
		if(UnityEngine.Advertisements.Advertisement.isSupported && !UnityEngine.Advertisements.Advertisement.isInitialized) {
			UnityEngine.Advertisements.Advertisement.Initialize (gameId, testMode);
		}
	}
}
