using UnityEngine;

/// <summary>
/// The task pop-up shown at the start of a time trial. Closing it starts play, and the countdown once
/// the tutorial is done (on a first play the tutorial's last step starts it).
/// </summary>
public class TaskPopUpHandler : MonoBehaviour 
{
	[SerializeField]
	private GameObject mg_CloseBtn = null;
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape) || (Input.GetMouseButtonDown(0) && mg_CloseBtn.guiTexture.GetScreenRect().Contains(Input.mousePosition)))
		{
			SoundHandler.Instance.PlayButtonClick();
			gameObject.SetActive(false);
			GameplayManager.Instance.InGameUIEnable();
			
			if(GameplayManager.Instance.IsTutorialComplete())
			{
				GameTimerHandler.Instance.StartCountDown();
			}
		}
	}
}
