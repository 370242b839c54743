using UnityEngine;

/// <summary>
/// The level's four tasks: which are active, how many hits each has, and each one's target per task
/// index. TASK holds "1" for a task that reached its target.
/// </summary>
public class TaskHandler : MonoBehaviour 
{
	private static TaskHandler _instance;
	public static TaskHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<TaskHandler>();
			}
			return _instance;
		}
	}
	
	public string[]	TASK		=	new string[]{"0", "0", "0", "0"};
	
	// 1 when the task is active in this level.
	public int		task1, task2, task3, task4;
	
	// Hits counted toward each task.
	public int		mtFrist, mtSecond, mtThird, mtFourth;
	
	// Targets, indexed by currentTaskIndex.
	public int[]	mFrist		=	new int[]{3, 4, 5, 6};
	public int[]	mSecond		=	new int[]{3, 4, 5, 6};
	public int[]	mThird		=	new int[]{3, 4, 5, 6};
	public int[]	mFourth		=	new int[]{3, 4, 5, 6};
	
	public int		currentTaskIndex	=	0;
	
	/// <summary>
	/// Clears the tasks for a new level. Village opens tasks 1 to index+1, Jungle tasks 4-index to 4,
	/// City all four, as GameplayManager's completion patterns expect.
	/// </summary>
	public void resetTask()
	{
		for(int i = 0; i < TASK.Length; i++)
		{
			TASK[i] = "0";
		}
		mtFrist = mtSecond = mtThird = mtFourth = 0;
		currentTaskIndex	=	PlayerPrefs.GetInt("taskIndex");
		
		task1	=	IsActive(0);
		task2	=	IsActive(1);
		task3	=	IsActive(2);
		task4	=	IsActive(3);
	}
	
	int IsActive(int task)
	{
		switch(Application.loadedLevelName)
		{
		case "Village_Theme":
			return task <= currentTaskIndex ? 1 : 0;
		case "Jungle_Theme":
			return task >= 3 - currentTaskIndex ? 1 : 0;
		}
		return 1;
	}
}
