/*
 * Animates the mode selection page in and out. OnEnable shows the free-mode lock according to
 * GoatMenuHandler.FreeModePurchased, writes the saved points total, snaps the background and close
 * button to transparent and runs the staggered entry. ExitAnimation, called directly or from the
 * Escape key, plays the reverse; when the title's tween ends, it reports to GoatMenuHandler and
 * deactivates the page. The shared GlobalVariables.g_bIsAnimationAvaliable flag is raised during
 * either sequence and blocks Escape here.
 */
using UnityEngine;

public class ModeSelectionHandler : MonoBehaviour {
	
	private static ModeSelectionHandler    _instance;
	
	/// <summary>
	/// Finds the scene's instance on first access and caches it.
	/// </summary>
	public  static ModeSelectionHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance 			= 	FindObjectOfType<ModeSelectionHandler>();
			}
			
			return _instance;
		}
	}
	[SerializeField] private GameObject		mg_FreeRoamBtn				=	null;
	[SerializeField] private GameObject		mg_TimeTrailBtn				=	null;
	[SerializeField] private GameObject		mg_CloseBtn					=	null;
	[SerializeField] private GameObject		mg_BG						=	null;
	[SerializeField] private GameObject		mg_Title					=	null;
	[SerializeField] public GameObject		mg_FreeModeLock				=	null;
	[SerializeField] private GameObject		mg_AvaliablePoints			=	null;
	
	private float							delay						=	1f;
	
	void OnEnable()
	{
		if(GoatMenuHandler.Instance.FreeModePurchased==0)
		{
			mg_FreeModeLock.gameObject.SetActive(true);
		}
		else
		{
			mg_FreeModeLock.gameObject.SetActive(false);
		}
		
		mg_AvaliablePoints.guiText.text = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored).ToString();
		// These 0.001 s fades to alpha 0 make both elements start out invisible, so the entry can
		// fade them in.
		iTween.FadeTo(mg_BG, iTween.Hash("a",0f,"time",0.001f,"delay",0,"easetype",iTween.EaseType.linear));
		iTween.FadeTo(mg_CloseBtn, iTween.Hash("a",0f,"time",0.001f,"delay",0,"easetype",iTween.EaseType.linear));
		
		EntryAnimation();
	}
	
	void EntryAnimation()
	{
		// Entry stagger: title at 0.1 s, background at 0.25, time-trial button at 0.35, free-roam
		// at 0.45, lock at 0.55 when not purchased, and close at 0.65 (0.55 when purchased). The
		// flag drops at that last delay.
		delay					=	0.25f;
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.32f,0.87f,0f),"time",0.35f,"delay",0.1f,"easetype",iTween.EaseType.easeOutBack));
		iTween.FadeTo(mg_BG, iTween.Hash("a",1f,"time",0.5f,"delay",delay,"easetype",iTween.EaseType.linear));
		
		delay					+=	0.1f;
		iTween.ScaleTo(mg_TimeTrailBtn,iTween.Hash("scale",Vector3.zero,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		delay					+=	0.1f;
		iTween.ScaleTo(mg_FreeRoamBtn,iTween.Hash("scale",Vector3.zero,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		if(GoatMenuHandler.Instance.FreeModePurchased==0)
		{
			delay					+=	0.1f;
			iTween.ScaleTo(mg_FreeModeLock,iTween.Hash("scale",Vector3.zero,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		}
		
		delay					+=	0.1f;
		iTween.FadeTo(mg_CloseBtn, iTween.Hash("a",1,"time",0.5f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		GlobalVariables.g_bIsAnimationAvaliable	=	true;
		Invoke("disableTouch",delay);
	}
	
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable	=	false;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) && !GlobalVariables.g_bIsAnimationAvaliable)
		{   	 		 			
			// Escape sets the same close tag, turns the camera -30° to the theme page and plays
			// the exit; like a tap, it waits while the entry or exit animates.
			GoatMenuHandler.Instance._sbuttonClicked = "ModeCloseButton";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30f,0f),eCURRENTPAGE.Theme);
			
			ExitAnimation();
		}
	}
	
	public void ExitAnimation()
	{
		// Exit stagger with the lock shown: close at 0, lock at 0.1, free-roam at 0.2, then
		// time-trial, title and background at 0.3; without the lock, each later step is 0.1
		// earlier. The flag raised here is not cleared in this class.
		delay					=	0f;
		GlobalVariables.g_bIsAnimationAvaliable	=	true;
		iTween.FadeTo(mg_CloseBtn, iTween.Hash("a",0,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		if(GoatMenuHandler.Instance.FreeModePurchased==0)
		{
			delay					+=	0.1f;
			iTween.ScaleTo(mg_FreeModeLock, iTween.Hash("scale", new Vector3(-0.2f,-0.2f,0f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));
		}
		
		delay					+=	0.1f;
		iTween.ScaleTo(mg_FreeRoamBtn, iTween.Hash("scale", new Vector3(-0.18f,-0.12f,0f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));
		
		delay					+=	0.1f;
		iTween.ScaleTo(mg_TimeTrailBtn, iTween.Hash("scale", new Vector3(-0.18f,-0.12f,0f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));
		
		// Only the title's tween carries the callback, so the page closes 0.35 s after that
		// tween's delay.
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3(0.32f,1.25f,0f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack,"oncomplete","OnExitAnimationComplete","oncompletetarget",gameObject));
		iTween.FadeTo(mg_BG, iTween.Hash("a",0f,"time",0.35f,"delay",delay,"easetype",iTween.EaseType.linear));
		
	}
	
	public void OnExitAnimationComplete()
	{
		// GoatMenuHandler is notified before this object deactivates; the next enable reruns
		// OnEnable's entry.
		GoatMenuHandler.Instance.ModeSelectionCloseCallBack();
		
		gameObject.SetActive(false);
	}}
