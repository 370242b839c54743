/*
 * Runs the goat selection page. On enable it loads the saved point balance, staggers its controls
 * in and counts visits to decide whether to show the unlock-all offer. A click on the points-buy
 * button spends points on the goat last passed to EnableStoreBuyButton, or opens the store page
 * when the balance is short. Escape starts the exit tweens, and the last one's callback moves to
 * the theme page and deactivates the object. Progress lives in PlayerPrefs, while GoatMenuHandler
 * flags and GlobalVariables.g_bIsAnimationAvaliable gate input during animations.
 */
using UnityEngine;


public class GoatSelectionHandler : MonoBehaviour 
{
	
	/// <summary>
	/// Cached on first read via FindObjectOfType, so it stays null until an active instance exists.
	/// </summary>
	private static GoatSelectionHandler _instance = null;
	public static GoatSelectionHandler Instance
	{
		get{
			if(_instance == null )
			{
				_instance = FindObjectOfType<GoatSelectionHandler>();
			}
			return _instance;
		}
	}
	
	[SerializeField]
	private GameObject 	mg_NextButton;
	[SerializeField]
	private GameObject	mg_PrevButton;
	[SerializeField]
	private GameObject	mg_BackButton;
	[SerializeField]
	private GameObject	mg_GoatName;
	[SerializeField]
	private GameObject	mg_GoatTitle;
	[SerializeField]
	private GameObject 	mg_StoreBuyButton;
	[SerializeField]
	private GameObject	mg_BuyButton;
	[SerializeField]
	private GUIText mg_Text;			
	[SerializeField]
	private GUIText	mg_AvaliablePoints;
	
	public GameObject storeBtn;
	public GameObject AllGoatUnlock;
	
	float delay  = 0.25f;
	
	int totalPoints = 0;
	/// <summary>
	/// Goat number last passed to EnableStoreBuyButton, and the goat buyBtnPress buys. Its start
	/// value 0 matches no case, so a press before any call does nothing.
	/// </summary>
	int btnIndex 	= 0; 
	/// <summary>
	/// Point prices for goats 2 to 5; goat 1 has no price here.
	/// </summary>
	int Goat2 = 10000;
	int Goat3 = 20000;
	int Goat4 = 30000;
	int Goat5 = 40000;

	/// <summary>
	/// Visit counter saved under "gSelectionIndex"; every third visit shows the unlock-all offer.
	/// </summary>
	int gSelectionIndex;
	
	void OnEnable()
	{
		// Hidden until EnableStoreBuyButton decides whether the shown goat can be bought.
		mg_StoreBuyButton.SetActive(false);
		totalPoints = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);
		mg_AvaliablePoints.text = totalPoints.ToString();

		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) == 5)
		{
			AllGoatUnlock.SetActive(false);
		}
		EntryAnimation();

		// A saved 2 becomes 3 here, and 3 % 3 == 0 shows the offer and saves 0; an unset key reads
		// 0 and becomes 1.
		gSelectionIndex = PlayerPrefs.GetInt("gSelectionIndex");
		gSelectionIndex++;
		RequestToBuyAllGoat(gSelectionIndex);
	}
	
	/// <summary>
	/// A purchase sets the enabled count to btnIndex itself rather than adding one. Example: 25000
	/// points on goat 3 saves enabled 3 and 5000 points, and EnableStoreBuyButton(3) then hides the
	/// button because 3 &lt;= 3.
	/// </summary>
	void buyBtnPress()
	{
		int maxPage = GlobalVariables.g_iTotalGoatCharacters ;
		int checkEnablePage = PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat);
		// Nothing is bought once the enabled count reaches g_iTotalGoatCharacters. btnIndex is the
		// goat shown.
		if(checkEnablePage < maxPage)
		{
			switch(btnIndex)
			{
			case 2:
				if(totalPoints >= Goat2)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 2);
					totalPoints -= Goat2;
					mg_AvaliablePoints.text =  totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, totalPoints);
					EnableStoreBuyButton(2);
					
				}
				else
				{
					// When the balance is short of the price, opens the store page instead,
					// passing 0.9f and the GoatSelection page.
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
			case 3:
				if(totalPoints >= Goat3)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 3);
					totalPoints -= Goat3;
					mg_AvaliablePoints.text =  totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, totalPoints);
					EnableStoreBuyButton(3);
				}
				else
				{
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
				
			case 4:
				if(totalPoints >= Goat4)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 4);
					totalPoints -= Goat4;
					mg_AvaliablePoints.text =  totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, totalPoints);
					EnableStoreBuyButton(4);
				}
				else
				{
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
			case 5:
				if(totalPoints >= Goat5)
				{
					PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 5);
					totalPoints -= Goat5;
					mg_AvaliablePoints.text =  totalPoints.ToString();
					PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored, totalPoints);
					EnableStoreBuyButton(5);
				}
				else
				{
					GoatMenuHandler.Instance.SetToStorePage(0.9f,eCURRENTPAGE.GoatSelection);
				}
				break;
			}
		}
	}

	void RequestToBuyAllGoat(int _gSelectionIndex)
	{
		// Once all 5 goats are enabled, this method no longer saves the counter or shows the
		// offer.
		if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat) == 5)
		{
			return;
		}
		PlayerPrefs.SetInt("gSelectionIndex",_gSelectionIndex);
		if(_gSelectionIndex % 3 == 0)
		{
			AllGoatUnlock.SetActive(true);
			PlayerPrefs.SetInt("gSelectionIndex", 0);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Escape is ignored while the pop-up is open, so the pop-up handles it alone, and while
		// the page or the camera animates.
		if(Input.GetKeyDown(KeyCode.Escape) && !GoatMenuHandler.Instance.isPopUpEnable && !GlobalVariables.g_bIsAnimationAvaliable)
		{
			// Marks the back button as clicked and asks the camera to turn by -30 on y toward the
			// Theme page, then starts the exit tweens.
			GoatMenuHandler.Instance._sbuttonClicked = "GoatSelectionBackBtn";
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30,0) , eCURRENTPAGE.Theme);
			ExitAnimation();
        }
		if (Input.GetMouseButtonDown(0)) 
		{
			// Plays the button's scaling animation, adding the component on first use, then tries
			// the purchase.
			if(mg_BuyButton.guiTexture.GetScreenRect().Contains(Input.mousePosition))
			{
				if(!mg_BuyButton.GetComponent<ButtonScalingAnimation>())
				{
					mg_BuyButton.AddComponent<ButtonScalingAnimation>();
				}
				mg_BuyButton.GetComponent<ButtonScalingAnimation>().OnButtonClick();

				buyBtnPress();	
			}	
		}
	}
	/// <summary>
	/// Decides whether the points-buy button shows for selectedGoat and sets its price text.
	/// With or without the store flag, every goat up to the enabled one hides it. Example:
	/// enabled 3, goat 2 hides the button and goat 4 shows it.
	/// </summary>
	public void EnableStoreBuyButton(int selectedGoat)
	{
		bool enableBuy = false ; 
		int checkEnabledPage = PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat);

		if(!StoreController.storeBuyBtnPress)
		{
			if(selectedGoat <= checkEnabledPage)
			{
				enableBuy = false;
			}
			else
			{
				enableBuy = true;
			}
		}
		else
		{
			if(selectedGoat <= checkEnabledPage)
			{
				enableBuy = false;
			}
			else
			{
				enableBuy = true;
			}
		}


		// If the button shows for a goat outside 2 to 5, the label is set empty. Example: with an
		// unset enabled count of 0, goat 1 gives 1 > 0, so the button shows with an empty price.
		string txt = string.Empty;
		if(enableBuy)
		{
			switch(selectedGoat)
			{
			case 2:
				txt = Goat2.ToString();
				break;
			case 3:
				txt = Goat3.ToString();
				break;
			case 4:
				txt = Goat4.ToString();
				break;
			case 5:
				txt = Goat5.ToString();
				break;
			}
			mg_Text.text = txt;
		}
		// SetActive changes only when visibility actually flips; btnIndex follows the goat shown.
		if(enableBuy != mg_StoreBuyButton.activeInHierarchy)
		{
			mg_StoreBuyButton.SetActive(enableBuy);
		}
		btnIndex = selectedGoat;

	}
	
	/// <summary>
	/// Tweens start at 1.0, 1.1 and 1.2 s. disableTouch clears the animation flag at 1.3 s, and
	/// selection input returns when the back button lands at 1.55 s.
	/// </summary>
	void EntryAnimation()
	{
		GoatMenuHandler.Instance.isGoatSelectionEnable = false;
		delay = 1f;
		
		iTween.MoveTo(mg_GoatTitle, iTween.Hash("position", new Vector3(0.33f, 0.87f,4), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));		
		iTween.FadeTo(mg_PrevButton, iTween.Hash("a", 1f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		
		delay += 0.1f;
		iTween.MoveTo(mg_GoatName, iTween.Hash("position", new Vector3(0.43f, 0.03f,0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));		
		iTween.FadeTo(mg_NextButton, iTween.Hash("a", 1f, "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.linear));
		
		delay += 0.1f;
		iTween.MoveTo(mg_BackButton, iTween.Hash("position", new Vector3(0.02f, 0.91f,1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack,
		                                        "oncomplete","EntryAnimationComplete", "oncompletetarget", gameObject));
		
		delay+= 0.1f;
		Invoke("disableTouch",delay);
	}
	void disableTouch()
	{
		GlobalVariables.g_bIsAnimationAvaliable = false;
	}

	void EntryAnimationComplete()
	{
		GoatMenuHandler.Instance.isGoatSelectionEnable = true;
	}

	/// <summary>
	/// Both flags change first, so Escape and selection stay off during the exit. Delays run 0,
	/// 0.1, 0.2 and 0.4 s; the back button lands last at 0.75 s, and its callback ends the page.
	/// </summary>
	public void ExitAnimation()
	{
		GoatMenuHandler.Instance.isGoatSelectionEnable = false;
		GlobalVariables.g_bIsAnimationAvaliable = true;
		delay = 0f;

		iTween.FadeTo(mg_PrevButton, iTween.Hash("a", 0f, "time", 0.25f, "delay", delay, "easetype", iTween.EaseType.linear));

		delay += 0.1f;
		iTween.MoveTo(mg_GoatName, iTween.Hash("position", new Vector3(0.3f, -0.5f,0), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack));		
		iTween.FadeTo(mg_NextButton, iTween.Hash("a", 0f, "time", 0.25f, "delay", delay, "easetype", iTween.EaseType.linear));

		delay += 0.1f;
		iTween.MoveTo(mg_GoatTitle, iTween.Hash("position", new Vector3(0.33f, 1.2f,4), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeOutBack));		
		
		
		delay += 0.1f;
		delay += 0.1f;
		iTween.MoveTo(mg_BackButton, iTween.Hash("position", new Vector3(0.02f, 1.1f,1), "time", 0.35f, "delay", delay, "easetype", iTween.EaseType.easeInBack,
		                                        "oncomplete","ExitAniamtionComplete", "oncompletetarget", gameObject));
	}
	/// <summary>
	/// Deactivating means the next activation reruns OnEnable, which reloads the points and replays
	/// the entry tweens.
	/// </summary>
	public void ExitAniamtionComplete()
	{
		GoatMenuHandler.Instance.moveToThemeSelectionPage();
		gameObject.SetActive(false);
	}
}
