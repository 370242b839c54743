/*
 * Slides a pop-up's goat panel, close button and buy button into view when enabled, and back out
 * on Escape or close, deactivating itself once the slide-out ends. Each frame, clicks are
 * hit-tested against each button's screen rect, and the buy button starts an in-app purchase.
 */
using UnityEngine;

public class GoatPopUpHandler : MonoBehaviour 
{

	[SerializeField]
	private GameObject 	mg_ALL_GOATS;
	[SerializeField]
	private GameObject	mg_CloseBtn;
	[SerializeField]
	private GameObject 	mg_BuyButton;
	
	float delay  = 0.2f;
	
	void OnEnable()
	{
		EntryAnimation();
	}
	// Update is called once per frame
	void Update () 
	{

		if(Input.GetKeyDown(KeyCode.Escape))
		{
			ExitAnimation();
		}
		if (Input.GetMouseButtonDown(0)) 
		{
			InputHandler(Input.mousePosition);
		}
		
	}

	
	void InputHandler(Vector2 position)
	{
		// GetScreenRect gives the GUITexture's rect in screen pixels, the same space as
		// Input.mousePosition.
		if(mg_CloseBtn.guiTexture.GetScreenRect().Contains(position))
		{
			
			OnButtonClick(mg_CloseBtn);
			ExitAnimation();
			
		}
		if(mg_BuyButton.guiTexture.GetScreenRect().Contains(position))
		{
			
			OnButtonClick(mg_BuyButton);
			// Starts a purchase of the fixed product id; nothing here waits for or reads its
			// result.
			Prime31.GoogleIAB.purchaseProduct("com.cowboy.horse.simulator.unlockhorses");
			Debug.Log("buy goat");
		}
	}
	
	/// <summary>
	/// Adds the scaling animation component on first click, then plays it.
	/// </summary>
	void OnButtonClick(GameObject btnClick)
	{

		if(!btnClick.GetComponent<ButtonScalingAnimation>())
		{
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}
	
	void EntryAnimation()
	{
		// Set before the tweens start and cleared when the slide-out ends, so Escape on the
		// selection screen stays off while the pop-up shows.
		GoatMenuHandler.Instance.isPopUpEnable = true;
		// Each control starts 0.05 s after the one before: panel at 0.1 s, close at 0.15 s and buy
		// at 0.2 s, each taking 0.35 s.
		delay = 0.1f;
		iTween.MoveTo(mg_ALL_GOATS, iTween.Hash("position", new Vector3(0.4f,0.38f,10), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.05f;
		iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f,0.66f,15), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		delay += 0.05f;
		iTween.MoveTo(mg_BuyButton, iTween.Hash("position", new Vector3(0.445f,0.35f,15), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
	}
	
	void ExitAnimation()
	{
		// All three tweens share delay 0 and time 0.35 s, so they end together and only the buy
		// button's tween carries the callback that ends the pop-up.
		delay = 0f;
		iTween.MoveTo(mg_ALL_GOATS, iTween.Hash("position", new Vector3(0.4f,1,10), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		
		iTween.MoveTo(mg_CloseBtn, iTween.Hash("position", new Vector3(0.57f,1,15), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));

		iTween.MoveTo(mg_BuyButton, iTween.Hash("position", new Vector3(0.445f,-1,15), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack,
		                                        "oncomplete","OnExitAnimationComplete", "oncompletetarget", gameObject));
	}
	void OnExitAnimationComplete()
	{
		GoatMenuHandler.Instance.isPopUpEnable = false;
		gameObject.SetActive(false);
	}
}
