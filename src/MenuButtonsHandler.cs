/*
 * Drives the main menu's UI. When the object is enabled, it slides and fades the title, buttons,
 * strips and money board into place with staggered iTween delays. AnimateButtonAndDisable plays
 * the reverse, then hands control to GoatMenuHandler and deactivates this object. The shared
 * GlobalVariables.g_bIsAnimationAvaliable flag is raised while a sequence plays, and a delayed
 * Invoke lowers it after the entry's last tween has started. removeItweenAndResetWithNew stops any
 * running tweens and replays the entry with short delays, while GameManager.Instance.IsMenuPage
 * records whether the menu is showing.
 */
using UnityEngine;

public class MenuButtonsHandler : MonoBehaviour {
	
	[SerializeField] private GameObject		mg_PlayButton				=	null;
	[SerializeField] private GameObject		mg_StoreButton				=	null;
	[SerializeField] private GameObject		mg_Title					=	null;
	[SerializeField] private GameObject		mg_LeaderBoard				=	null;
	[SerializeField] private GameObject		mg_Achivement				=	null;
	[SerializeField] private GameObject		mg_G_Sign					=	null;
	[SerializeField] private GameObject		mg_UpperStrip				=	null;
	[SerializeField] private GameObject		mg_BottomStrip				=	null;
	[SerializeField] private GameObject		mg_MoneyBoard				=	null;
	[SerializeField] private GameObject		mg_AvaliablePoints			=	null;
	
	/// <summary>
	/// Start delay for the next tween, added to step by step through each sequence. Awake sets it
	/// to 6, which AniamteButtons treats as the first-entry marker; any other value is replaced
	/// with 0.1 there.
	/// </summary>
	private float							f_delay						=	1f;
	
	void Awake()
	{
		f_delay					=	6f;
		//if user NoAds
		if(PlayerPrefs.GetString("NoAds","false").Equals("true"))
		{
		}
	}
	
	void OnEnable()
	{
		AniamteButtons();
	}
	
	void OnApplicationQuit()
	{
		//Will reset whn app quits
		PlayerPrefs.SetInt("ISGameStart",0);
		PlayerPrefs.SetInt("ISGameStart_Camera",0);
	}
	
	void AniamteButtons()
	{
		if(GameManager.Instance)
		{
			GameManager.Instance.IsMenuPage 		= 	true;
		}
		
		// The 6 from Awake lasts only until the first entry, so the first show waits 6 s before
		// the title fades in. After that run the value has grown to about 7.1 and never equals 6
		// again, so every later call, including the replay after removeItweenAndResetWithNew sets
		// 1, starts at 0.1.
		if(f_delay != 6f)
		{
			f_delay					=	0.1f;
		}
		
		// With a 0.1 start the stagger is: title at 0.1 s, play button and both strips at 0.25,
		// money board at 0.4, store at 0.5, achievement at 0.8, leaderboard at 0.9 and G sign at
		// 1.1, and the flag drops at about 1.2 s.
		iTween.FadeTo(mg_Title, iTween.Hash("a",1,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		f_delay					+=	0.15f;
		iTween.MoveTo(mg_PlayButton,iTween.Hash("position", new Vector3(0.375f,0.25f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(mg_UpperStrip, iTween.Hash("position", new Vector3(0f,0.6f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutExpo));
		iTween.MoveTo(mg_BottomStrip, iTween.Hash("position", new Vector3(0.1f,0.075f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutExpo));
		
		f_delay					+=	0.15f;
		// Only the money board carries a completion callback, so the points text fills in once
		// that board has arrived.
		iTween.MoveTo(mg_MoneyBoard,iTween.Hash("position", new Vector3(0.75f,0.92f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutExpo,"oncomplete","OnAnimComplete","oncompletetarget",gameObject));
		
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_StoreButton,iTween.Hash("position", new Vector3(0.92f,0.91f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		
		f_delay					+=	0.1f;
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_Achivement,iTween.Hash("position", new Vector3(0.04f,0.45f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_LeaderBoard,iTween.Hash("position", new Vector3(0.71f,0.29f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_G_Sign,iTween.Hash("position", new Vector3(0.83f,0.03f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		
		f_delay					+=	0.1f;
		
		// The flag stays raised until disableTouch runs at the final added-up delay, which comes
		// just after the last tween starts, not after it finishes.
		GlobalVariables.g_bIsAnimationAvaliable	=	true;
		
		Invoke("disableTouch",f_delay);
	}
	
	public void OnAnimComplete()
	{
		// Reads the saved total under the key held in GlobalVariables; a missing key yields 0.
		mg_AvaliablePoints.guiText.text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();
	}
	
	public void removeItweenAndResetWithNew()
	{
		// Each animated object's iTween component is destroyed before the replay, so only the new
		// entry tweens act on it.
		if(mg_Title.GetComponent<iTween>())
		{
			Destroy(mg_Title.GetComponent<iTween>());
		}
		if(mg_PlayButton.GetComponent<iTween>())
		{
			Destroy(mg_PlayButton.GetComponent<iTween>());
		}
		if(mg_BottomStrip.GetComponent<iTween>())
		{
			Destroy(mg_BottomStrip.GetComponent<iTween>());
		}
		if(mg_UpperStrip.GetComponent<iTween>())
		{
			Destroy(mg_UpperStrip.GetComponent<iTween>());
		}
		if(mg_MoneyBoard.GetComponent<iTween>())
		{
			Destroy(mg_MoneyBoard.GetComponent<iTween>());
		}
		if(mg_StoreButton.GetComponent<iTween>())
		{
			Destroy(mg_StoreButton.GetComponent<iTween>());
		}
		if(mg_Achivement.GetComponent<iTween>())
		{
			Destroy(mg_Achivement.GetComponent<iTween>());
		}
		if(mg_LeaderBoard.GetComponent<iTween>())
		{
			Destroy(mg_LeaderBoard.GetComponent<iTween>());
		}
		if(mg_G_Sign.GetComponent<iTween>())
		{
			Destroy(mg_G_Sign.GetComponent<iTween>());
		}
		
		// Any value other than 6 makes AniamteButtons start at 0.1, so the replay runs with the
		// short delays.
		f_delay					=	1f;
		AniamteButtons();	
	}
	
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable	=	false;
	}
	
	public void AnimateButtonAndDisable()
	{
		// The points text is cleared at once rather than animated out.
		mg_AvaliablePoints.guiText.text = string.Empty;
		if(GameManager.Instance)
		{
			GameManager.Instance.IsMenuPage 		= 	false;
		}
		// Raises the flag with no matching delayed clear in this method. Exit stagger: achievement
		// at 0, leaderboard at 0.1, G sign at 0.3, store at 0.6, then title, play button, strips
		// and money board together at 0.7.
		GlobalVariables.g_bIsAnimationAvaliable	=	true;
		f_delay					=	0f;
		
		iTween.MoveTo(mg_Achivement,iTween.Hash("position", new Vector3(-0.5f,0.45f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInBack));
		
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_LeaderBoard,iTween.Hash("position", new Vector3(-0.5f,0.29f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInBack));
		
		f_delay					+=	0.1f;
		
	
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_G_Sign,iTween.Hash("position", new Vector3(1.2f,0.03f,0),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		f_delay					+=	0.1f;
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_StoreButton,iTween.Hash("position", new Vector3(0.92f,1.2f,1f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeInBack));
		
		f_delay					+=	0.1f;
		iTween.FadeTo(mg_Title, iTween.Hash("a",0,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(mg_PlayButton,iTween.Hash("position", new Vector3(0.375f,-0.2f,0f),"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo(mg_UpperStrip, iTween.Hash("position", new Vector3(0f,1f,0),"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo(mg_BottomStrip, iTween.Hash("position", new Vector3(0.1f,-0.2f,0),"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		// The money board's 0.5 s tween ends last, at about 1.2 s, so its callback closes the
		// page.
		iTween.MoveTo(mg_MoneyBoard,iTween.Hash("position", new Vector3(0.75f,1.2f,1),"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack,"oncomplete","AnimationCompleteCallBack","oncompletetarget",gameObject));
	}
	
	public void AnimationCompleteCallBack()
	{
		// GoatMenuHandler is told first, then this object is deactivated; a later enable replays
		// the entry through OnEnable.
		GoatMenuHandler.Instance.MenuPageCloseCallBack();
		gameObject.SetActive(false);
	}
}
