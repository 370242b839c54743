/*
 * Animates the pause overlay. Awake makes the background and close button transparent, and each
 * enable then fades and scales the elements in with 0.1 s steps, raising the shared animation flag
 * until the last step starts. AnimateButtonAndDisable snaps the elements back and, when the
 * background's short fade ends, sets the gameplay state to PlayState, clears the flag and
 * deactivates the page. Escape routes through GameplayManager.ClosePausePage with the pause close
 * tag.
 */
using UnityEngine;

public class PausePageHandler : MonoBehaviour {

	[SerializeField] private GameObject		mg_BG						=	null;
	[SerializeField] private GameObject		mg_Title					=	null;
	[SerializeField] private GameObject		mg_Retry					=	null;
	[SerializeField] private GameObject		mg_Home						=	null;
	[SerializeField] private GameObject		mg_Sound					=	null;
	[SerializeField] private GameObject		mg_MG						=	null;
	[SerializeField] private GameObject		mg_Close					=	null;

	private float							f_delay						=	0f;
	
	void Awake()
	{
		iTween.FadeTo(mg_BG, iTween.Hash("a",0,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		
		iTween.FadeTo(mg_Close, iTween.Hash("a",0,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear));
	}
	
	void Start()
	{
		f_delay					=	2f;
	}
	
	void OnEnable()
	{
		AniamteButtons();
	} 
	 
	void Update()
	{
		// Unlike on the mode page, Escape here is not gated on the animation flag.
		if(Input.GetKeyDown(KeyCode.Escape))
		{    
			GameplayManager.Instance._sButtonClickTag = "PauseCloseButton";
			GameplayManager.Instance.ClosePausePage();
		}
	}
	
	void AniamteButtons()
	{		
		// Entry stagger: background at 0.1 s, title at 0.2, retry at 0.3, home at 0.4, sound at
		// 0.5, mg_MG at 0.6 and close at 0.7; the flag drops at 0.7 s.
		f_delay					=	0.1f; 
		iTween.FadeTo(mg_BG, iTween.Hash("a",1,"time",0.5f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		
		f_delay					+=	0.1f;
		iTween.MoveTo(mg_Title,iTween.Hash("position", new Vector3(0.33f,0.87f,4f),"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		iTween.ScaleTo(mg_Retry,iTween.Hash("scale",Vector3.zero,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		iTween.ScaleTo(mg_Home,iTween.Hash("scale",Vector3.zero,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		 
		f_delay					+=	0.1f;
		iTween.ScaleTo(mg_Sound,iTween.Hash("scale",Vector3.zero,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		iTween.ScaleTo(mg_MG,iTween.Hash("scale",Vector3.zero,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.easeOutBack));
		
		f_delay					+=	0.1f;
		iTween.FadeTo(mg_Close, iTween.Hash("a",1f,"time",0.35f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		
		GlobalVariables.g_bIsAnimationAvaliable	=	true;
		Invoke("disableTouch",f_delay);
	}
	
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable	=	false;
	}
	
	public void AnimateButtonAndDisable()
	{
		GlobalVariables.g_bIsAnimationAvaliable	=	true;
		f_delay					=	0f;
		
		// Scales are set directly with no tween, so the buttons change at once.
		mg_MG.transform.localScale				=	new Vector3(-0.181f,-0.11f,0f);
		mg_Sound.transform.localScale			=	new Vector3(-0.17f,-0.11f,0f);
		mg_Home.transform.localScale			=	new Vector3(-0.17f,-0.11f,0f);
		mg_Retry.transform.localScale			=	new Vector3(-0.17f,-0.11f,0f);
		 
		iTween.FadeTo(mg_Close, iTween.Hash("a",0,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear));
		// Only the background's fade carries the callback, so the page closes about 0.01 s later.
		iTween.FadeTo(mg_BG, iTween.Hash("a",0f,"time",0.01f,"delay",f_delay,"easetype",iTween.EaseType.linear,"oncomplete","AnimationCompleteCallBack","oncompletetarget",gameObject));
		
		// The title jumps straight to y 1.2 with no tween.
		mg_Title.transform.position				=	new Vector3(0.33f,1.2f,4f);
	}
	
	public void AnimationCompleteCallBack()
	{
		// Returning to PlayState and clearing the flag both happen before the page deactivates.
		GameplayManager.Instance.mGameState		=	eGAME_STATE.PlayState;
		GlobalVariables.g_bIsAnimationAvaliable	=	false;
		gameObject.SetActive(false);
	}
}
