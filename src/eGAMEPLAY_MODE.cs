/// <summary>
/// The menu sets the Mode_ names and gameplay reads the other two: free roam is the arcade mode (no
/// timer, no tasks) and time trial is the task mode.
/// </summary>
public enum eGAMEPLAY_MODE
{
	Mode_FreeRoam,
	Mode_Time_Trail,
	ARCADE	=	Mode_FreeRoam,
	TASK	=	Mode_Time_Trail
}
