/*
 * Keeps one ad and startup controller alive across scenes and exposes it through the static
 * Instance set in Awake. Start requests an interstitial after one second and loads the goat
 * selection scene after two. Every ad call does nothing once the NoAdsBuy preference is 1.
 */
using UnityEngine;
    
public class GameConfigs : MonoBehaviour
{
    public	static	GameConfigs	Instance;
	void Awake ()
    {
		Instance = this;
		// Kept across scene loads so other scenes can reach the ads through Instance.
		DontDestroyOnLoad(gameObject);
	}
	// Use this for initialization
	void Start ()
    {
		Invoke("RequestAdmob",1);
		Invoke("LoadMenu",2);
	}
	public void ShowMoreGames()
    {
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
	}
	void LoadMenu()
    {
		Application.LoadLevel("GoatSelectionScene");
	}
	void RequestAdmob()
    {
		if(PlayerPrefs.GetInt("NoAdsBuy") != 1)
        {
			Prime31.AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
		}
	}
	public void ShowAd()
    {
		if(PlayerPrefs.GetInt("NoAdsBuy") != 1)
        {
			
			if(Prime31.AdMobAndroid.isInterstitalReady())
            {
				Prime31.AdMobAndroid.displayInterstital();
				// Fetches the next interstitial right after one is shown.
				Invoke("RequestAdmob",0.2f);
        	}
			
		}
	}
	public void ShowUnityAd()
	{
		if(PlayerPrefs.GetInt("NoAdsBuy") != 1)
        {
			UnityEngine.Advertisements.Advertisement.Show();
		}
	}
}
