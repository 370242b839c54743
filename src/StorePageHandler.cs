/*
 * Animates the store page's title, purchase buttons and navigation buttons into view each time the
 * object is activated, and out again on Escape or when ExitAnimation is called from elsewhere.
 * Both sequences stagger their iTween moves 0.1 s apart using the shared delay field. The exit
 * ends in an iTween callback that hands control back to GoatMenuHandler and deactivates the
 * object, so the next activation replays the entry through OnEnable.
 */
using UnityEngine;

public class StorePageHandler : MonoBehaviour
{
	private static StorePageHandler _instance;
	
	[SerializeField]
	private GameObject mg_Title;	
	[SerializeField]
	private GameObject mg_NoAds;
	[SerializeField]
	private GameObject mg_BuyAllGoats;
	[SerializeField]
	private GameObject mg_BuyAllThemes;
	[SerializeField]
	private GameObject mg_BuyAll;
	[SerializeField]
	private GameObject mg_HomeBtn;
	[SerializeField]
	private GameObject mg_MoreGamesBtn;
	[HideInInspector]
	public bool isStorePageEnable;
    /// <summary>
    /// Running start offset for the staggered tweens, reset to 0 at the start of each sequence.
    /// </summary>
    private float delay = 1f;
	
	public static StorePageHandler Instance
	{
		get{
			// The first successful scene search is cached; the result is null while no active
			// StorePageHandler exists.
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof (StorePageHandler)) as StorePageHandler;
			}
			return _instance;
		}
	}
	
	void OnEnable()
	{
		EntryAnimation();
	}

	void Update ()
	{		
		// Escape records the page being left on GoatMenuHandler, turns the menu camera back toward
		// the menu and starts the exit, which later deactivates this object.
		if (Input.GetKeyDown (KeyCode.Escape)) {							
			GoatMenuHandler.Instance._sbuttonClicked = "StorePageClsoe";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick (new Vector3 (0, -30,0), eCURRENTPAGE.Menu);
			ExitAnimation();
		}
	}
	
	void EntryAnimation()
	{		
		isStorePageEnable = true; 
		delay = 0;
		
		// The seven tweens start at 0, 0.1 … 0.6 s; purchase buttons keep their current x and only
		// move to y 0.3.
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3 (0.035f, 0.065f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo(mg_NoAds, iTween.Hash("position", new Vector3 (mg_NoAds.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllGoats, iTween.Hash("position", new Vector3 (mg_BuyAllGoats.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllThemes, iTween.Hash("position", new Vector3 (mg_BuyAllThemes.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAll, iTween.Hash("position", new Vector3 (mg_BuyAll.transform.position.x, 0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;		
		iTween.MoveTo(mg_HomeBtn, iTween.Hash("position", new Vector3 (0.25f, 0.1f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;		
		iTween.MoveTo(mg_MoreGamesBtn, iTween.Hash("position", new Vector3 (0.55f, 0.1f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));
		delay += 0.1f;
		// Set when the entry starts and cleared by disableTouch, invoked once delay has reached
		// 0.7 s.
		GlobalVariables.g_bIsAnimationAvaliable = true;
		Invoke("disableTouch", delay);
	}
	
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}
	
	public void ExitAnimation()
	{
		isStorePageEnable = false; 
		delay = 0;
		
		// Items leave in reverse order of entry: the navigation buttons start first at 0 s, and
		// the no-ads and title tweens both start last at 0.5 s.
		iTween.MoveTo(mg_MoreGamesBtn, iTween.Hash("position", new Vector3 (0.55f, -0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;		
		iTween.MoveTo(mg_HomeBtn, iTween.Hash("position", new Vector3 (0.25f, -0.3f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAll, iTween.Hash("position", new Vector3 (mg_BuyAll.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllThemes, iTween.Hash("position", new Vector3 (mg_BuyAllThemes.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		iTween.MoveTo(mg_BuyAllGoats, iTween.Hash("position", new Vector3 (mg_BuyAllGoats.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
		delay += 0.1f;
		// Only this tween carries the oncomplete callback, so OnExitAnimationComplete fires once,
		// about 0.85 s after the exit starts.
		iTween.MoveTo(mg_NoAds, iTween.Hash("position", new Vector3 (mg_NoAds.transform.position.x, -0.5f, 1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack,
								"oncomplete", "OnExitAnimationComplete", "oncompletetarget", gameObject));
		iTween.MoveTo(mg_Title, iTween.Hash("position", new Vector3 (0.035f, 1.5f, 0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));
	}
	
	public void OnExitAnimationComplete()
	{	
		GoatMenuHandler.Instance.moveToPreviousPage ();		
		gameObject.SetActive(false);
	}
}
