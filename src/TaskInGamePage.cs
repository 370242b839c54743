using UnityEngine;

/// <summary>
/// The in-game task page. Its arrow is the tutorial's fourth step.
/// </summary>
public class TaskInGamePage : MonoBehaviour 
{
	private static TaskInGamePage _instance;
	public static TaskInGamePage Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<TaskInGamePage>();
			}
			return _instance;
		}
	}
	
	public GameObject g_Btn_Arrow;
	
	void Awake()
	{
		// The page is hidden by the time the tutorial asks for it.
		_instance = this;
	}
	
	void Update()
	{
		if(Input.GetMouseButtonDown(0) && g_Btn_Arrow.guiTexture.GetScreenRect().Contains(Input.mousePosition))
		{
			if(GameManager.Instance.tCount == 4)
			{
				SoundHandler.Instance.PlayButtonClick();
				GameManager.Instance.tCount = 5;
				GameplayManager.Instance.SetToAnimation(GameManager.Instance.tCount);
			}
		}
	}
}
