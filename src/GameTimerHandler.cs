using UnityEngine;

/// <summary>
/// The time trial's countdown. It runs only in play and keeps GameplayManager.levelCompleteTimer at
/// the seconds left; at 0 the game is over.
/// </summary>
public class GameTimerHandler : MonoBehaviour 
{
	private static GameTimerHandler _instance;
	public static GameTimerHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GameTimerHandler>();
			}
			return _instance;
		}
	}
	
	[SerializeField]
	private float	mf_CountDownTime	=	180f;
	private bool	mb_IsCounting		=	false;
	
	public void StartCountDown()
	{
		GameplayManager.Instance.levelCompleteTimer	=	mf_CountDownTime;
		mb_IsCounting								=	true;
	}
	
	void Update()
	{
		if(!mb_IsCounting || GameplayManager.Instance.mGameState != eGAME_STATE.PlayState)
		{
			return;
		}
		GameplayManager.Instance.levelCompleteTimer -= Time.deltaTime;
		
		if(GameplayManager.Instance.levelCompleteTimer <= 0f)
		{
			GameplayManager.Instance.levelCompleteTimer	=	0f;
			mb_IsCounting								=	false;
			GameplayManager.Instance.mGameState			=	eGAME_STATE.GameOverState;
			GameplayManager.Instance.OnTimeUp();
		}
	}
}
