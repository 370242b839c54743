/*
 * Runs the theme selection page: on activation it resets the background and lock indicators,
 * animates the page in, shows the saved point total and advances a saved visit counter that
 * reveals AllThemesUnlock every third visit. When the entry finishes, disableTouch compares the
 * saved points with two thresholds to show indicators and raise the saved enabled-theme level.
 * Escape or ExitAnimation reverse the animation, and the final tween's callback returns to the
 * menu and deactivates the object.
 */
using UnityEngine;

public class ThemeSelectionHandler : MonoBehaviour
{
	private static ThemeSelectionHandler _instance;
	
	[SerializeField]
	private GameObject mg_ThemesParent;	
	[SerializeField]
	private GameObject mg_JungleThemeBtn;
	[SerializeField]
	private GameObject mg_VillageThemeBtn;
	[SerializeField]
	private GameObject mg_CityThemeBtn;
	[SerializeField]
	private GameObject mg_ThemeBackBtn;
	[SerializeField]
	private GameObject mg_BG;
	[SerializeField]
	private GameObject mg_Title;
	[SerializeField]
	private GameObject mg_AvaliablePoints;	
	[SerializeField]
	private GameObject mg_CityIndicator;	
	[SerializeField]
	private GameObject mg_CityIndicator2;
	public GameObject storeBtn;
	public GameObject AllThemesUnlock;

	private int tSelectionIndex;
    /// <summary>
    /// Point thresholds used by disableTouch: reaching the first raises the enabled-theme level to
    /// 2, the second to 3.
    /// </summary>
    private float unlockLimit = 10000f;
    private float unlockLimit2 = 20000f;
    private float delay = 1f;

    public static ThemeSelectionHandler Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(ThemeSelectionHandler)) as ThemeSelectionHandler;
            }
            return _instance;
        }
    }

    void OnEnable()
    {
		// A near-instant fade to alpha 0, so the entry fade at 0.25 s starts from transparent.
		iTween.FadeTo(mg_BG, iTween.Hash("a", 0f, "time", 0.01f, "delay", 0, "easetype", iTween.EaseType.linear));
		mg_CityIndicator.SetActive(false);
		mg_CityIndicator2.SetActive(false);
		EntryAnimation();
		mg_AvaliablePoints.guiText.text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();
		
		// A missing key reads as 0, so the first visit passes 1.
		tSelectionIndex = PlayerPrefs.GetInt ("tSelectionIndex");
		tSelectionIndex++;
		RequestToBuyAllGoat(tSelectionIndex);
    }
	void RequestToBuyAllGoat(int _tSelectionIndex)
	{
		// At level 3 the method returns before saving, so the incremented counter is not stored.
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) == 3)
		{
			return;
		}
		PlayerPrefs.SetInt("tSelectionIndex", _tSelectionIndex);
		// Example: a saved 2 becomes 3, the object is shown and the counter resets to 0, so the
		// next visit passes 1.
		if(_tSelectionIndex % 3 == 0)
		{
			AllThemesUnlock.SetActive (true);	
			PlayerPrefs.SetInt("tSelectionIndex", 0);
		}		
	}

    void Update()
    {
		// Back is ignored while GoatMenuHandler reports a popup or the page animates.
		if (Input.GetKeyDown (KeyCode.Escape) && !GoatMenuHandler.Instance.isPopUpEnable && !GlobalVariables.g_bIsAnimationAvaliable) {
			GoatMenuHandler.Instance._sbuttonClicked = "ThemeSelectionBackButton";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick (new Vector3 (0, -30,0), eCURRENTPAGE.Menu);
			ExitAnimation();
		}
	}
	
	void EntryAnimation()
	{	
		delay = 0.25f;
		
		// Title starts at 0.1 s, background at 0.25 s, themes at 0.35 s, back button at 0.45 s;
		// disableTouch runs at 0.55 s.
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3 (0.335f, 0.87f, 0), "time", 0.35f, "delay", 0.1f, "easetype", iTween.EaseType.easeOutBack));
		iTween.FadeTo(mg_BG, iTween.Hash("a", 1f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));

		delay += 0.1f;
		iTween.MoveTo(mg_ThemesParent, iTween.Hash("position", new Vector3 (mg_ThemesParent.transform.position.x, 0f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;		
		iTween.MoveTo(mg_ThemeBackBtn, iTween.Hash("position", new Vector3 (0.02f, 0.91f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		Invoke("disableTouch", delay);
	}
	
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
		
		// The checks run in order and re-read the level, so indicators reflect the level before
		// any change. Example with the level below the total: 15000 points shows only the second
		// indicator and sets level 2; 25000 sets 2, then 3 if 2 is still below g_iTotalThemes.
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) < unlockLimit)
		{
			mg_CityIndicator.SetActive(true);
		}
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) < unlockLimit2)
		{
			mg_CityIndicator2.SetActive(true);
		}
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) >= unlockLimit)
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 2);
		}
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < GlobalVariables.g_iTotalThemes && PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) >= unlockLimit2)
		{
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledTheme, 3);
		}
	}
	
	public void ExitAnimation()
	{
		delay = 0;
		mg_CityIndicator.SetActive(false);
		mg_CityIndicator2.SetActive(false);
		// Makes Update ignore Escape while the exit runs.
		GlobalVariables.g_bIsAnimationAvaliable = true;
		iTween.FadeTo(mg_BG, iTween.Hash("a", 0f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		delay += 0.1f;		
		iTween.MoveTo(mg_ThemeBackBtn, iTween.Hash("position", new Vector3 (0.02f, 1.1f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));

		// The double step leaves delay at 0.3 s for the last two tweens; only the themes tween
		// carries the completion callback.
		delay += 0.1f;
		delay += 0.1f;
		iTween.MoveTo(mg_ThemesParent, iTween.Hash("position", new Vector3 (mg_ThemesParent.transform.position.x, -1f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack,
		     					"oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));		
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3 (0.335f, 1.25f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
	}
	
	public void OnExitAnimationComplete()
	{
		GoatMenuHandler.Instance.moveToMenuPage ();		
		gameObject.SetActive(false);
	}
}
