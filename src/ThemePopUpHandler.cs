/*
 * Shows a theme-unlock pop-up with a close button and a buy button, sliding all three elements in
 * when enabled and out on close. While it is open, GoatMenuHandler.isPopUpEnable stays true.
 * Escape or a press on the close button starts the exit. A press on the buy button starts the
 * GoogleIAB themes purchase without closing the pop-up.
 */
using UnityEngine;

public class ThemePopUpHandler : MonoBehaviour
{
	[SerializeField]
	private GameObject mg_ALL_THEMES;
	[SerializeField]
	private GameObject mg_CloseBtn;
	[SerializeField]
	private GameObject mg_BuyButton;
	
	float delay = 0.2f;
	
	void OnEnable()
	{
		EntryAnimation();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ExitAnimation();
		}
		// Reacts on press rather than release, with no tap-distance check.
		if(Input.GetMouseButtonDown(0)) {
			InputHandler(Input.mousePosition);
		}
	}
	
	void InputHandler(Vector2 position)
	{
		if(mg_CloseBtn.guiTexture.GetScreenRect().Contains(position))
		{
			OnButtonClick(mg_CloseBtn);
			ExitAnimation();
		}
		if(mg_BuyButton.guiTexture.GetScreenRect().Contains(position))
		{
			OnButtonClick(mg_BuyButton);
			Prime31.GoogleIAB.purchaseProduct( "com.cowboy.horse.simulator.unlocklevels" );
			Debug.Log("unlock themes");
		}
	}
	
	void OnButtonClick (GameObject btnClick) {
		if (!btnClick.GetComponent<ButtonScalingAnimation>()) {
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
	void EntryAnimation()
	{
		// Raised when the entry starts and lowered when the exit finishes.
		GoatMenuHandler.Instance.isPopUpEnable = true;
		// Entry stagger: the panel starts at 0.1 s, the close button at 0.15 s and the buy button
		// at 0.2 s; the field's initial 0.2 is overwritten here before use.
		delay = 0.1f;
		iTween.MoveTo(mg_ALL_THEMES,iTween.Hash("position",new Vector3(0.35f,0.35f,10f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		delay += 0.05f;
		iTween.MoveTo(mg_CloseBtn,iTween.Hash("position",new Vector3(0.57f,0.66f,15f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		
		delay += 0.05f;
		iTween.MoveTo(mg_BuyButton,iTween.Hash("position",new Vector3(0.445f,0.35f,15f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
	}
	
	void ExitAnimation()
	{
		delay = 0.0f;
		iTween.MoveTo(mg_ALL_THEMES,iTween.Hash("position",new Vector3(0.35f,1f,10f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		iTween.MoveTo(mg_CloseBtn,iTween.Hash("position",new Vector3(0.57f,1f,15f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack));
		// All three leave together with no delay and all end at 0.35 s, so it does not matter that
		// only the buy button's tween carries the callback.
		iTween.MoveTo(mg_BuyButton,iTween.Hash("position",new Vector3(0.445f,-1f,15f),"time",0.35f,"delay",delay,"easetype",iTween.EaseType.easeOutBack,"oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
	}
	
	void OnExitAnimationComplete()
	{
		GoatMenuHandler.Instance.isPopUpEnable = false;
		gameObject.SetActive(false);
	}
}
