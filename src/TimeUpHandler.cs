/*
 * Runs the game-over panel's intro animation and lets Escape retry. Awake hides the score graphics
 * at once. OnEnable places the score texts, starts a staggered iTween sequence and fills the texts
 * from PlayerPrefs. A global flag stays true until the last tween has started, when a delayed
 * Invoke clears it. In the game-over state, Update treats Escape as a click on the retry button.
 */
using UnityEngine;

public class TimeUpHandler : MonoBehaviour {
	
	[SerializeField]
	private GameObject	mg_BG;
	[SerializeField]
	private GameObject	mg_ScoreBase;
	[SerializeField]
	private GameObject	mg_TotalScoreBase;
	[SerializeField]
	private GameObject	mg_Score;
	[SerializeField]
	private GameObject	mg_TotalScore;
	[SerializeField]
	private GameObject	mg_Messanger;
	[SerializeField]
	private GameObject	mg_Twitter;
	[SerializeField]
	private GameObject	mg_WhatsApp;
	[SerializeField]
	private GameObject	mg_Home;
	[SerializeField]
	private GameObject	mg_Retry;
	
	[SerializeField]
	private GameObject	mg_MG;
	
	private float		f_delay;
	
	void Awake () 
	{
		// Awake runs before Start, so f_delay is still its default 0 here and these near-instant
		// fades hide the elements right away.
		iTween.FadeTo(mg_BG,iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(mg_ScoreBase,iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(mg_TotalScoreBase,iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(mg_Score,iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(mg_TotalScore,iTween.Hash("a", 0, "time", 0.01f, "delay", f_delay, "easetype", iTween.EaseType.linear));
	}
	
	void Start () 
	{
		f_delay = 2.0f;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(GameplayManager.Instance.mGameState == eGAME_STATE.GameOverState && Input.GetKeyDown(KeyCode.Escape))
		{
			// The tag is set before the call so the completion handler acts as if the retry button
			// was clicked.
			GameplayManager.Instance._sButtonClickTag = "RetryButton";
			GameplayManager.Instance.ButtonClickAnimationComplete();
		}
		
	}
	
	void OnEnable ()
	{
		mg_Score.transform.position = new Vector3(1.48f, 0.68f, 4.0f);
		mg_TotalScore.transform.position = new Vector3(1.48f, 0.53f, 4.0f);
		AniamteButtons();
		// Both texts read PlayerPrefs when the panel becomes enabled, so they show the scores
		// stored at that moment.
		mg_Score.guiText.text = PlayerPrefs.GetInt(GlobalVariables.g_sCurrentScore).ToString();
		mg_TotalScore.guiText.text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();
	}
	
	/// <summary>
	/// Each tween starts 0.2 s after the one before: fades at 0.1, 0.3, 0.5, 0.7 and 0.9 s, Retry
	/// at 1.1 s. The double step then skips a slot, placing Twitter at 1.5 s and MG last at 2.3 s.
	/// </summary>
	void AniamteButtons ()
	{
		f_delay = 0.1f;
		iTween.FadeTo(mg_BG,iTween.Hash("a", 1, "time", 0.5f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		
		f_delay += 0.2f;
		iTween.FadeTo(mg_ScoreBase,iTween.Hash("a", 1.0f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo(mg_TotalScoreBase,iTween.Hash("a", 1.0f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo(mg_Score,iTween.Hash("a", 1.0f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		f_delay += 0.2f;
		iTween.FadeTo(mg_TotalScore,iTween.Hash("a", 1.0f, "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.linear));
		
		f_delay += 0.2f;
		iTween.MoveTo(mg_Retry, iTween.Hash("position", new Vector3(0.40f, 0.07f, 3.0f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		f_delay += 0.2f;
		iTween.MoveTo(mg_Twitter, iTween.Hash("position", new Vector3(0.40f, 0.32f, 3.0f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		iTween.MoveTo(mg_Messanger, iTween.Hash("position", new Vector3(0.49f, 0.32f, 3.0f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		iTween.MoveTo(mg_WhatsApp, iTween.Hash("position", new Vector3(0.575f, 0.32f, 3.0f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		f_delay += 0.2f;
		iTween.MoveTo(mg_Home, iTween.Hash("position", new Vector3(0.25f, 0.07f, 3.0f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));  
		
		f_delay += 0.2f;
		iTween.MoveTo(mg_MG, iTween.Hash("position", new Vector3(0.55f, 0.07f, 3.0f), "time", 0.35f, "delay", f_delay, "easetype", iTween.EaseType.easeOutBack));
		
		GlobalVariables.g_bIsAnimationAvaliable = true;
		
		// f_delay now holds the last tween's start delay, 2.3 s, so the flag clears once MG begins
		// to move. It does not wait for MG's 0.35 s tween to finish.
		Invoke("disableTouch", f_delay);
		Invoke("invokeChangePos", 0.1f);
	}
	
	void levelFailAds ()
	{
		Debug.Log("101: HIIIIII");
	}
	
	void invokeChangePos ()
	{
		// This runs 0.1 s after OnEnable and moves both texts from the x of 1.48 set there to
		// 0.49.
		mg_Score.transform.position 		-= new Vector3(0.99f, 0.0f, 0.0f);
		mg_TotalScore.transform.position 	-= new Vector3(0.99f, 0.0f, 0.0f);
	}
	
	
	void disableTouch ()
	{
		// This clears the flag that AniamteButtons set when it began the sequence.
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
	
}
