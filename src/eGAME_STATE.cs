/// <summary>
/// Gameplay phases; GameTimerHandler counts only in PlayState and ends in GameOverState.
/// </summary>
public enum eGAME_STATE
{
	PlayState,
	PauseState,
	TaskState,
	GameOverState,
	GameWinState,
	ShowAchievement,
	CameraChangeState
}
