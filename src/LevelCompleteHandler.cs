/*
 * Drives the level-complete panel. Each time it is enabled it reads the saved scores, advances the
 * task counters, adds the time bonus to the saved balance and fills the score labels. It then
 * snaps every element to a hidden start pose and staggers tweens that fade and slide them in,
 * holding GlobalVariables.g_bIsAnimationAvaliable true until the last button lands. Clicks on
 * Next, Home and More Games request ads, and the first two also hand a click tag to
 * GameplayManager; Escape in the win state acts as Home.
 */
using UnityEngine;

public class LevelCompleteHandler : MonoBehaviour 
{
    [SerializeField]
    private GameObject lc_BG;
    [SerializeField]
    private GameObject lc_Next;
    [SerializeField]
    private GameObject lc_Home;
    [SerializeField]
    private GameObject  lc_MoreGame;
    [SerializeField]
    private GameObject lc_Star_01;
    [SerializeField]
    private GameObject lc_Star_02;
    [SerializeField]
    private GameObject lc_Star_03;
    [SerializeField]
    private GameObject lc_ScoreDisplay;
    [SerializeField]
    private GameObject lc_TotalScoreDisplay;
    [SerializeField]
    private GameObject lc_TimeBonusDisplay;
    
    int totalPointsScored;
    int currentScore;
    
    /// <summary>
    /// Running stagger offset; EntryAniamtion resets it to 0.1 and adds to it before each group.
    /// </summary>
    float f_delay;
    
	// Use this for initialization
	void Start () {
		f_delay = 2f;
	}
    /// <summary>
    /// taskIndex climbs by one per completion and stops at 3. The check for 3 runs before the
    /// increment, so IsRandomTask flips to 1 one completion later: 2 becomes 3 with the flag still
    /// 0, and the next call sets it.
    /// </summary>
    void SetToNextTask()
    {
        if (PlayerPrefs.GetInt("taskIndex") == 3 && PlayerPrefs.GetInt("IsRandomTask") == 0)
        {
            PlayerPrefs.SetInt("IsRandomTask", 1);
        }
        if (PlayerPrefs.GetInt("taskIndex") < 3)
        {
            PlayerPrefs.SetInt("taskIndex", PlayerPrefs.GetInt("taskIndex") + 1);
        }
    }
    void DefaultSetting()
    {
		totalPointsScored = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);
		currentScore	  = PlayerPrefs.GetInt(GlobalVariables.g_sCurrentScore);
        SetToNextTask();
		// Zero-time fades make the background and stars transparent at once, so the entry fades
		// start from alpha 0.
		iTween.FadeTo(lc_BG		, iTween.Hash("a", 0, "time", 0f, "delay", 0));	
		iTween.FadeTo(lc_Star_01, iTween.Hash("a", 0, "time", 0f, "delay", 0));	
		iTween.FadeTo(lc_Star_02, iTween.Hash("a", 0, "time", 0f, "delay", 0));	
		iTween.FadeTo(lc_Star_03, iTween.Hash("a", 0, "time", 0f, "delay", 0));	
		
		// x 1.5 places the score labels past the right edge of the viewport; their tweens slide
		// them to x 0.58.
		lc_ScoreDisplay.transform.localPosition		= new Vector3(1.5f,lc_ScoreDisplay.transform.localPosition.y,lc_ScoreDisplay.transform.localPosition.z);
		lc_TotalScoreDisplay.transform.localPosition= new Vector3(1.5f,lc_TotalScoreDisplay.transform.localPosition.y,lc_TotalScoreDisplay.transform.localPosition.z);
		lc_TimeBonusDisplay.transform.localPosition	= new Vector3(1.5f,lc_TimeBonusDisplay.transform.localPosition.y,lc_TimeBonusDisplay.transform.localPosition.z);
		
		
		// Scale is restored because the entry tweens shrink the stars to zero.
		lc_Star_01.transform.localScale = new Vector3(1,1,1);
		lc_Star_02.transform.localScale = new Vector3(1,1,1);
		lc_Star_03.transform.localScale = new Vector3(1,1,1);
		
		
		// y -0.5 puts the buttons below the screen before they slide up.
		lc_Next.transform.localPosition 		= new Vector3(lc_Next.transform.localPosition.x , -0.5f, lc_Next.transform.localPosition.z);
		lc_Home.transform.localPosition 		= new Vector3(lc_Home.transform.localPosition.x , -0.5f, lc_Home.transform.localPosition.z);
		lc_MoreGame.transform.localPosition 	= new Vector3(lc_MoreGame.transform.localPosition.x , -0.5f, lc_MoreGame.transform.localPosition.z);
	
		
		lc_ScoreDisplay.guiText.text			= currentScore.ToString();
		// The bonus is levelCompleteTimer * 50, printed with the "0" format, which rounds to a
		// whole number.
		lc_TimeBonusDisplay.guiText.text		= (GameplayManager.Instance.levelCompleteTimer*50).ToString("0");
		// Total is the saved balance, which already holds this level's hits, plus the bonus.
		// Example: 12000 + 620 = 12620. The total is saved as the balance the goat screen spends.
		totalPointsScored = System.Convert.ToInt32((GameplayManager.Instance.levelCompleteTimer*50) + totalPointsScored);
		PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,totalPointsScored);
		lc_TotalScoreDisplay.guiText.text		= totalPointsScored.ToString();
		
		EntryAniamtion();
	}
    // Update is called once per frame
    void Update()
    {
		// Escape only acts while GameplayManager reports the win state.
		if(GameplayManager.Instance.mGameState == eGAME_STATE.GameWinState)
		{
			if(Input.GetKeyDown(KeyCode.Escape))
			{	
				GameplayManager.Instance._sButtonClickTag = "GamePlayHome";
				GameplayManager.Instance.ButtonClickAnimationComplete();
			}
		}
		
		if (Input.GetMouseButtonDown(0)) 
		{
			InputHandler(Input.mousePosition);
		}
    }
	
	void InputHandler(Vector2 position)
	{
		if(lc_Next.guiTexture.GetScreenRect().Contains(position))
		{
			Debug.Log("nextbtn");
			// After an ad request, Next passes the tag "RetryButton" to GameplayManager through
			// ButtonClickAnimationComplete.
			GameConfigs.Instance.ShowAd();
			OnButtonClick(lc_Next);
			GameplayManager.Instance._sButtonClickTag = "RetryButton";
			GameplayManager.Instance.ButtonClickAnimationComplete();	
		}
		
		if(lc_Home.guiTexture.GetScreenRect().Contains(position))
		{
			Debug.Log("Homebtn");
			GameConfigs.Instance.ShowUnityAd();
			OnButtonClick(lc_Home);
			GameplayManager.Instance._sButtonClickTag = "GamePlayHome";
			GameplayManager.Instance.ButtonClickAnimationComplete();
			
		}
		if(lc_MoreGame.guiTexture.GetScreenRect().Contains(position))
		{
			Debug.Log("Morebtn");
			// More Games sets no click tag and calls nothing on GameplayManager.
			GameConfigs.Instance.ShowMoreGames();
			OnButtonClick(lc_MoreGame);			
		}
	}
	
	void OnButtonClick(GameObject btnClick)
	{
		if(!btnClick.GetComponent<ButtonScalingAnimation>())
		{
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
	void OnEnable () 
	{
		DefaultSetting();
	}
	
	/// <summary>
	/// Background at 0.1 s. Stars at 0.3, 0.5 and 0.7 s, each fading in over 0.2 s while scaling to
	/// zero in 0.1 s. Labels at 1.0, 1.2 and 1.4 s, then Next at 1.7 s, Home at 1.9 s and More
	/// Games at 2.3 s. The last 0.35 s tween ends at 2.65 s, and its callback clears the flag.
	/// </summary>
	void EntryAniamtion()
	{
		GlobalVariables.g_bIsAnimationAvaliable = true;
		f_delay = 0.1f;
		iTween.FadeTo(lc_BG, iTween.Hash("a", 1, "time", 0.3f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		
		
		f_delay += 0.2f;
		iTween.FadeTo(lc_Star_01, iTween.Hash("a", 1, "time", 0.2f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(lc_Star_01, iTween.Hash("scale",new Vector3(0,0,0), "time", 0.1f, "delay", f_delay, "easetype", iTween.EaseType.easeInBack));
		
		f_delay += 0.2f;
		iTween.FadeTo(lc_Star_02, iTween.Hash("a", 1, "time", 0.2f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(lc_Star_02, iTween.Hash("scale",new Vector3(0,0,0), "time", 0.1f, "delay", f_delay, "easetype", iTween.EaseType.easeInBack));
		
		f_delay += 0.2f;
		iTween.FadeTo(lc_Star_03, iTween.Hash("a", 1, "time", 0.2f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo(lc_Star_03, iTween.Hash("scale",new Vector3(0,0,0), "time", 0.1f, "delay", f_delay, "easetype", iTween.EaseType.easeInBack));		
		
		
		f_delay += 0.3f;
		iTween.MoveTo(lc_ScoreDisplay    , iTween.Hash("position", new Vector3(0.58f,0.605f,5), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));		
		
		f_delay += 0.2f;
		iTween.MoveTo(lc_TimeBonusDisplay, iTween.Hash("position", new Vector3(0.58f,0.52f,5), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));		
		
		f_delay += 0.2f;
		iTween.MoveTo(lc_TotalScoreDisplay, iTween.Hash("position", new Vector3(0.58f,0.44f,5), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));		
		
		f_delay+= 0.3f;
		iTween.MoveTo(lc_Next			, iTween.Hash("position", new Vector3(0.41f,0.215f,5), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));							
		
		f_delay += 0.2f;
		iTween.MoveTo(lc_Home			, iTween.Hash("position", new Vector3(0.19f,0.08f,5), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));							
		
		
		f_delay += 0.2f;
		f_delay += 0.2f;
		iTween.MoveTo(lc_MoreGame		, iTween.Hash("position", new Vector3(0.645f,0.08f,5), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "EntryAniamtionComplete", "oncompletetarget", gameObject));							
	}
	
	
	void EntryAniamtionComplete()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
}
