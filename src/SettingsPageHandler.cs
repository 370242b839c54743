/*
 * Animates the settings panel and its buttons on and off screen with iTween, and returns to the
 * menu page when the panel closes. Enabling the object runs the entry animation, which staggers
 * five moves 0.1 s apart and keeps the global animation flag raised meanwhile. Pressing Escape
 * records the close, turns the menu camera and starts the exit animation. The exit's final tween
 * calls back into this object to switch pages and deactivate it, so the next activation replays
 * the entry.
 */
using UnityEngine;

public class SettingsPageHandler : MonoBehaviour {


	[SerializeField]
	private GameObject mg_Base;
	[SerializeField]
	private GameObject mg_BackButton;
	[SerializeField]
	private GameObject mg_MoreGames;
	[SerializeField]
	private GameObject mg_PromoCode;
	[SerializeField]
	private GameObject mg_SoundButton;
	[SerializeField]
	private GameObject mg_CreditsBtn;

	/// <summary>
	/// Start offset for the next tween, shared by both animations and reset to zero at the start of
	/// each.
	/// </summary>
	float delay;

	void OnEnable () {
		EntryAniamtion();
	}

	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			GoatMenuHandler.Instance._sbuttonClicked = "SettingsPageClose";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick 
									(new Vector3(0,-30,0), eCURRENTPAGE.Menu);
			ExitAniamtion();
		}
	}

	void EntryAniamtion() {
		// Entry stagger: the base starts at 0 s, then credits, back, sound and more-games start at
		// 0.1, 0.2, 0.3 and 0.4 s, each moving for 0.35 s.
		delay = 0.0f;
		iTween.MoveTo(mg_Base,iTween.Hash("position",new Vector3(0.1f,0.15f,0f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		delay += 0.1f ;
		iTween.MoveTo(mg_CreditsBtn,iTween.Hash("position",new Vector3(0.18f,0.175f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));

		delay += 0.1f ;
		iTween.MoveTo(mg_BackButton,iTween.Hash("position",new Vector3(0.85f,0.8f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
												
		delay += 0.1f ;
		iTween.MoveTo(mg_SoundButton,iTween.Hash("position",new Vector3(0.395f,0.175f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));

		delay += 0.1f ;
		iTween.MoveTo(mg_MoreGames,iTween.Hash("position",new Vector3(0.6f,0.175f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		GlobalVariables.g_bIsAnimationAvaliable = true;
		// Clears the flag 0.4 s after entry begins, the moment the last tween starts; that tween
		// keeps running until 0.75 s.
		Invoke("disableTouch",delay);
	}

	void disableTouch () {
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	public void ExitAniamtion() {
		delay = 0;
		iTween.MoveTo(mg_MoreGames,iTween.Hash("position",new Vector3(0.6f,-0.3f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));
												
		delay += 0.1f ;
		iTween.MoveTo(mg_CreditsBtn,iTween.Hash("position",new Vector3(0.18f,-0.3f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));

		delay += 0.1f ;
		iTween.MoveTo(mg_SoundButton,iTween.Hash("position",new Vector3(0.395f,-0.3f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));

		delay += 0.1f ;
		iTween.MoveTo(mg_BackButton,iTween.Hash("position",new Vector3(0.85f,1.2f, 1f), "time"
												,0.35f,"delay",delay,"easetype",iTween.EaseType.easeInBack));

		delay += 0.1f ;
		// The base leaves last, starting at 0.4 s and ending at 0.75 s, after every other element
		// has finished moving, and only its tween carries the completion callback that switches
		// pages.
		iTween.MoveTo(mg_Base, iTween.Hash("position"
												,new Vector3(0.1f,1.1f,0f), "time",0.35f,"delay",delay
												,"easetype",iTween.EaseType.easeInBack
												,"oncomplete","OnExitAniamtionComplete"
												,"oncompletetarget", this.gameObject));
	}

	public void OnExitAniamtionComplete() {
		GoatMenuHandler.Instance.moveToMenuPage();
		this.gameObject.SetActive(false);
	}
}
