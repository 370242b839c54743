using UnityEngine;

/// <summary>
/// Lives from the first scene on and holds the flags the scenes share, and the tutorial step.
/// </summary>
public class GameManager : MonoBehaviour 
{
	private static GameManager _instance;
	public static GameManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GameManager>();
			}
			return _instance;
		}
	}
	
	public bool isLoadingPageEnable	=	false;
	public bool IsMenuPage			=	false;
	// Tutorial step, 1 to 7.
	public int 	tCount				=	1;
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
}
