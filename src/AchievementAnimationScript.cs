using UnityEngine;

/// <summary>
/// The banner that tells an achievement is unlocked: it slides in, stays, slides out and hides.
/// </summary>
public class AchievementAnimationScript : MonoBehaviour 
{
	private static AchievementAnimationScript _instance;
	public static AchievementAnimationScript Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<AchievementAnimationScript>();
			}
			return _instance;
		}
	}
	
	[SerializeField]
	private GUIText mg_AchievementText = null;
	
	void Awake()
	{
		// Gameplay hides the banner at start, before anyone asks for it.
		_instance = this;
	}
	
	public void StartAnimationForAchievements(int achievementNumber)
	{
		gameObject.SetActive(true);
		mg_AchievementText.text = "Achievement " + achievementNumber + " unlocked";
		transform.position = new Vector3(0.3f, 1.2f, 20f);
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.3f, 0.8f, 20f), "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
		iTween.MoveTo(gameObject, iTween.Hash("position", new Vector3(0.3f, 1.2f, 20f), "time", 0.5f, "delay", 3f, "easetype", iTween.EaseType.easeInBack,
		                                      "oncomplete", "OnBannerAnimationComplete", "oncompletetarget", gameObject));
	}
	
	void OnBannerAnimationComplete()
	{
		gameObject.SetActive(false);
	}
}
