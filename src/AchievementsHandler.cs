using UnityEngine;

/// <summary>
/// Saves each achievement's target where none is saved yet, for GameplayManager to compare with.
/// </summary>
public class AchievementsHandler : MonoBehaviour 
{
	private static AchievementsHandler _instance;
	public static AchievementsHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<AchievementsHandler>();
			}
			return _instance;
		}
	}
	
	// Achievements 1 and 2 are level scores, 3 counts rides, the rest count hits.
	[SerializeField]
	private int[] mi_Targets = new int[]{500, 1000, 3, 5, 10, 5, 5, 5, 5, 10};
	
	void Awake()
	{
		for(int i = 1; i <= mi_Targets.Length; i++)
		{
			if(!PlayerPrefs.HasKey(GlobalVariables.g_sAchievementTarget + i))
			{
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementTarget + i, mi_Targets[i - 1]);
			}
		}
	}
}
