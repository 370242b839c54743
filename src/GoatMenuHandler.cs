/*
 * Drives a menu scene: each frame it reads the first touch or a mouse click, hit-tests it against
 * GUITexture buttons for the menu, theme, mode, goat-selection, store and settings pages, and
 * moves between those pages. A tap stores a key string in _sbuttonClicked, sometimes with a return
 * target in _pbuttonClicked, and starts a ButtonScalingAnimation on the button.
 * ButtonClickAnimationComplete turns that key into camera rotations, ads, theme or mode choices
 * and page exit animations. Public callbacks such as MenuPageCloseCallBack, moveToMenuPage and
 * moveToPreviousPage read the same two strings to pick which page handler to activate. They also
 * set mCurrentPage, which gates part of the input. Start seeds default PlayerPrefs on a first run,
 * and ChangeScene writes the chosen scene name and goat ID to GlobalVariables before loading the
 * loading scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GoatMenuHandler : MonoBehaviour 
{
	/// <summary>
	/// Cached by the Instance getter on first use; it stays null if no GoatMenuHandler exists in
	/// the scene.
	/// </summary>
	private static GoatMenuHandler _instance;
	/// <summary>
	/// True from start-up until disableStartAniamtion runs 5 seconds after GoatMenuScene, or until
	/// stopItweenForMenu clears it on a menu tap; stopItweenForMenu only acts while it is true.
	/// </summary>
	private bool IsStartAniamtion = true;
	/// <summary>
	/// Vertical offset of the credit list inside its clipping group in OnGUI; starts at 250 and
	/// scrolls upward.
	/// </summary>
	private float ypos = 250;
	
	/// <summary>
	/// Static, so it keeps its value across scene loads; when true, GoatMenuScene skips the menu
	/// and jumps straight to goat selection, and moveToThemeSelectionPage clears it.
	/// </summary>
	public static bool isRetryPress = false;
	/// <summary>
	/// Only in the editor: when set, Start deletes every PlayerPrefs key before anything reads
	/// them, so SetDefaultPlayerPref seeds fresh defaults.
	/// </summary>
	public bool isDatabaseReset = false;
	/// <summary>
	/// Page now on screen; InputHandler uses it to decide whether the in-page store buttons, the
	/// goat tap area and the menu skip area respond.
	/// </summary>
	public eCURRENTPAGE mCurrentPage;
	
	/// <summary>
	/// Indexed by goat ID minus one in SetSelectedGoatId, so it needs at least
	/// g_iTotalGoatCharacters entries.
	/// </summary>
	[SerializeField]
	Texture[] mArr_GoatNameTexture;
	
	/// <summary>
	/// Target transform the camera snaps to when stopItweenForMenu cuts the opening camera tween
	/// short.
	/// </summary>
	[SerializeField]
	GameObject mg_MenuPagePos;				// Place where main Catapult has and Menu page will display
	
	#region MenuPage References
	[SerializeField]
	GameObject mg_MenuPage_PlayButton;				// Play Button for Playing
	[SerializeField]
	GameObject mg_MenuPage_StoreButton;				// ScoreList Button for the store page
	[SerializeField]
	GameObject mg_MenuPage_SettingsButton;			// Settings Button for the game settings
	[SerializeField]
	GameObject mg_MenuPage_MoreGames;				// More Games Button for the other games
	[SerializeField]
	GameObject mg_MenuPage_CharacterSelectionButton;// character selection button
	
	[SerializeField]
	GameObject mg_MenuPage_RateMe;					// Rate me button
	[SerializeField]
	GameObject mg_MenuPage_LeaderBoard;				// LeaderBoard Button 
	[SerializeField]
	GameObject mg_MenuPage_Achivement;				// Achievement Button
	
	[SerializeField]
	GameObject mg_MenuPage_G_Sign;					//g+ button
	[SerializeField]
	GameObject mg_MenuPage_RemoveAds;				//remove ads button
	[SerializeField]
	GameObject mg_GoatName;							//GoatName Text
	#endregion
	
	#region CharacterSelectionPage References
	[SerializeField]
	GameObject mg_NextButton;						// Displaying the Next goat animal available for selection
	[SerializeField]
	GameObject mg_PrevButton;						// Displaying the previous goat animal available for selection
	[SerializeField]
	GameObject mg_CharacterSelection_BackButton; 	// character selection back button
	#endregion

	#region Theme Selection References
	[SerializeField]
	GameObject mg_LeftArrow;						// LeftArrow for the Swipe
	[SerializeField]
	GameObject mg_RightArrow;						// RightArrow for the Swipe
	
	[SerializeField]
	GameObject mg_ThemesParent;						// Parent Game Object for the Themes
	[SerializeField]
	GameObject mg_JungleThemeButton;				// JungleTheme Button
	[SerializeField]
	GameObject mg_VillageThemeButton;				// VillageTheme Button
	[SerializeField]
	GameObject mg_CityThemeButton;					// CityTheme Button
	
	[SerializeField]
	GameObject mg_ThemeBackButton;					// Back button for the themes 
	#endregion
	
	#region Mode Selection References
	[SerializeField]
	GameObject mg_FreeRoamButton;					// Mode_FreeRoam 						
	[SerializeField]
	GameObject mg_TimeTrailButton;					// Mode_Time_Trail
	[SerializeField]
	GameObject mg_ModeSelectionCloseButton;			// Mode_close
	#endregion

	#region Store Selecction References
	[SerializeField]
	GameObject mg_StoreCloseButton;					// Store_Close Button
	[SerializeField]
	GameObject mg_StoreMoregames;					// More games Button
	#endregion

	#region Settings Selection References
	[SerializeField]
	GameObject mg_SettingsCloseButton;				// Settings_Close Button
	[SerializeField]
	GameObject mg_SettingsMoreGames;				// More games Button
	[SerializeField]
	GameObject mg_SettingsPromo;					// settings promo
	[SerializeField]
	GameObject mg_CreditsBtn;						// credit btn

	/// <summary>
	/// Background drawn behind the scrolling credit list while showCreditsPage is true.
	/// </summary>
	public Texture2D mg_CreditsPageBg;
	public Texture2D creditList;
	/// <summary>
	/// Set by the credits button; while true, OnGUI scrolls the credits, and the settings close
	/// button only hides them instead of closing the page.
	/// </summary>
	bool showCreditsPage = false;
	#endregion

	#region Scripts Reference
	/// <summary>
	/// These objects are activated to show a page, and their components are fetched for exit
	/// animations.
	/// </summary>
	[Space(50)]
	[SerializeField]
	GameObject mg_MenuButtonsHandler; 				// MenuButtonHandler Script Ref
	[SerializeField]
	GameObject mg_GoatSelectionHandler; 			// GoatselectionHandler Script Ref
	[SerializeField]
	GameObject mg_ThemeSelectionHandler; 			// ThemeSelectionHandler Script Ref
	[SerializeField]
	GameObject mg_ModeSeletionHandler; 				// ModeSelectionHandler Script Ref
	[SerializeField]
	GameObject mg_StorePageHandler; 				// StorePageHandler Script Ref
	[SerializeField]
	GameObject mg_SetitngsPageHandler; 				// SetingsPageHandler Script Ref
	#endregion
	[SerializeField]
	int mi_TotalCoins;								// Total  Coins
	
	/// <summary>
	/// While true, InputHandler ignores every tap; it is read through Instance.
	/// </summary>
	public bool isPopUpEnable = false;				// Popup page 
	[HideInInspector]
	public bool isGoatSelectionEnable = false;		// Goatselection
	
	Vector3 tempPos;
	
	[HideInInspector]
	public int FreeModePurchased;
	
	[HideInInspector]
	public string _sbuttonClicked = string.Empty;
	[HideInInspector]
	public string _pbuttonClicked = string.Empty;
	
	/// <summary>
	/// One-based goat ID, kept between 1 and GlobalVariables.g_iTotalGoatCharacters by
	/// SetSelectedGoatId.
	/// </summary>
	public int mi_SelectedGoatID = 1;							// Selected Goat ID

	#region GETTERS
	/// <summary>
	/// Lazy lookup: the first read searches the scene with FindObjectOfType and later reads reuse
	/// the cached reference.
	/// </summary>
	public static GoatMenuHandler Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<GoatMenuHandler>();
			}
			
			return _instance;
		}
	}
	#endregion
	
	/// <summary>
	/// The editor reset runs first so the defaults below see empty prefs; the menu only starts here
	/// when no loading page is active, otherwise GoatMenuScene is left to an outside caller.
	/// </summary>
	void Start () 
	{
		if(Application.isEditor && isDatabaseReset)
			PlayerPrefs.DeleteAll();
		
		if(!GameManager.Instance.isLoadingPageEnable)
			GoatMenuScene();
		
		if(LoadingPage.Instance)
			LoadingPage.Instance.DisableDirectionLight();
	}
	
	/// <summary>
	/// GetInt returns 0 for a missing key, so the defaults are written only when "IsPlayerPrefs" is
	/// absent or 0; after it is set to 1, later runs keep the stored values. Either way the stored
	/// values are then loaded into fields.
	/// </summary>
	void SetDefaultPlayerPref()
	{
		if(PlayerPrefs.GetInt("IsPlayerPrefs") == 0)
		{
			PlayerPrefs.SetInt("tutorialIndex", 0);					// Tutorial Status
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,0);			// Total Score Count

			//-----------GOAT-----------------
			PlayerPrefs.SetInt(GlobalVariables.g_sEnabledGoat, 1);				// Goat Unlocked
			PlayerPrefs.SetInt("gSelectionIndex", 0);				// Goat Selection

			//-----------THEME-----------------
			PlayerPrefs.SetInt("tSelectionIndex", 0);				// Theme Selection

			//-----------Store-----------------
			PlayerPrefs.SetInt("FreeModePurchased",0);				// FreeModePurchased
			
			PlayerPrefs.SetInt("IsPlayerPrefs", 1);					// Flag for the playerprefs are set
		}
		
		GetPlayerPref();
	}

	/// <summary>
	/// Copies the stored purchase flag into FreeModePurchased, which Update and the free roam
	/// button read.
	/// </summary>
	void GetPlayerPref()
	{
		FreeModePurchased = PlayerPrefs.GetInt("FreeModePurchased");
		isGoatSelectionEnable = false;
	}
	
	/// <summary>
	/// On a retry the camera is placed on the "GoatSelection1" object at a 95 degree yaw and goat
	/// selection opens directly; otherwise the menu buttons are shown and the camera is asked to
	/// move. Prefs are seeded after either path, and the start animation flag drops 5 seconds
	/// later.
	/// </summary>
	public void GoatMenuScene()
	{
		if(isRetryPress)
		{
			GameObject.Find("Main Camera").transform.rotation = Quaternion.Euler(0,95,0);
			GameObject.Find("Main Camera").transform.position = GameObject.Find("GoatSelection1").transform.position;
			moveToGoatSelectionPage();
		}
		else
		{
			// Display the MenuPage
			mg_MenuButtonsHandler.SetActive(true);
			MenuPageCameraScript.mInstance.RequestToCameraMovement();
		}
		
		SetDefaultPlayerPref();	// Setting the Default PlayerPrefs.
		
		// Disable ForamGame StartAnimation
		Invoke ("disableStartAniamtion" , 5f);
	}
	
	void disableStartAniamtion()
	{
		IsStartAniamtion = false;
	}
	
	#region All THE INPUT CALLS

	/// <summary>
	/// The theme row's x position controls the arrows: the left arrow hides only when the row sits
	/// exactly at 0 and the right arrow only at exactly -1.62, the two ends of the row. Only the
	/// first touch counts, and only in its Began phase; the mouse is read only when no touch is
	/// present.
	/// </summary>
	void Update()
	{
		if (this.mg_ThemesParent.transform.position.x == 0)
		{
			this.mg_LeftArrow.guiTexture.enabled = false;
		}
		
		else
		{
			this.mg_LeftArrow.guiTexture.enabled = true;
		}
		
		if (this.mg_ThemesParent.transform.position.x == -1.62f)
		{
			this.mg_RightArrow.guiTexture.enabled = false;
		}
		
		else 
		{
			this.mg_RightArrow.guiTexture.enabled = true;
		}
		
		if (Input.touchCount > 0)
		{
			
			Touch touch = Input.touches[0];
	     	
			if (touch.phase == TouchPhase.Began)
			{
				InputHandler (touch.position);
			}
	
		}
		else if (Input.GetMouseButtonDown(0))
		{
			InputHandler( Input.mousePosition );
		}

		// Dims the free roam button more while it is still locked.
		if (FreeModePurchased == 0)
		{
			mg_FreeRoamButton.guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.3f);
		}
		
		else 
		{
			mg_FreeRoamButton.guiTexture.color = new Color (0.5f, 0.5f, 0.5f, 0.8f);
		}
	}

	/// <summary>
	/// Target x of the theme row, moved in steps of 0.81 by the arrow taps; it starts at 0, the
	/// leftmost stop.
	/// </summary>
	float themePos;
	/// <summary>
	/// While the credits are shown, the list texture sits inside a 410 by 350 clipping group and
	/// moves up 30 units per second. Once ypos falls to -865 it jumps back to 350, so one pass from
	/// 250 takes about 1115 / 30 ≈ 37 seconds and later passes about 1215 / 30 ≈ 40.5 seconds.
	/// </summary>
	void OnGUI()
	{
		ScaleController.setGUIScale();
		if(showCreditsPage)
		{
			GUI.DrawTexture(new Rect(410f, 121f, 445f, 440f), mg_CreditsPageBg);

			GUI.BeginGroup(new Rect(410f, 189f, 410f, 350f));
			GUI.BeginGroup(new Rect(70f, ypos, 300f, 1000f),creditList);
			GUI.EndGroup();
			GUI.EndGroup();
			if(ypos > -865f)
			{
				ypos -= 30f * Time.deltaTime;
			}
			else
				ypos = 350f;
		}

	}
	
	/// <summary>
	/// Adds the scaling animation on first use, then calls its parameterless OnButtonClick, so no
	/// handler object is passed and _sbuttonClicked stays unchanged.
	/// </summary>
	void OnButtonClick(GameObject btnClick)
	{
		if(!btnClick.GetComponent<ButtonScalingAnimation>())
			btnClick.AddComponent<ButtonScalingAnimation>();
		
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}

	/// <summary>
	/// Opens the store from inside the theme or goat page. It records "StoreButton" plus that
	/// page's back key in _pbuttonClicked so moveToPreviousPage can return there, plays the page's
	/// exit animation, turns the camera 30 degrees toward the store, and activates the store after
	/// the wait. Any other page value skips the switch but still rotates and opens the store.
	/// </summary>
	IEnumerator CallStorePage(float wait, eCURRENTPAGE cPage)
	{
		switch(cPage)
		{
		case eCURRENTPAGE.Theme:			
		{
			_sbuttonClicked = "StoreButton";
			_pbuttonClicked = "ThemeSelectionBackButton";
			ThemeSelectionHandler.Instance.ExitAnimation();
			break;
		}
			
		case eCURRENTPAGE.GoatSelection:	
		{
			_sbuttonClicked = "StoreButton";
			_pbuttonClicked = "GoatSelectionBackBtn";
			GoatSelectionHandler.Instance.ExitAnimation();
			break;
		}
		}
		
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0, 30f, 0), eCURRENTPAGE.Store);
		
		yield return new WaitForSeconds(wait);
		
		MoveToStorePage();
	}
	
	public void SetToStorePage(float wait, eCURRENTPAGE cPage)
	{
		StartCoroutine (CallStorePage(wait, cPage));
	}

	/// <summary>
	/// Points scored double as currency. With 3000 points and a cost of 2500, 500 are stored back,
	/// the lock icon is hidden, the purchase is saved as 1, and the free roam button is clicked
	/// through. With fewer points than the cost nothing happens.
	/// </summary>
	void RequestToPurchased(int tCoins)
	{
		if(PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) >= tCoins)
		{
			SoundHandler.Instance.PlayButtonClick();
			
			_sbuttonClicked = "Free_RoamButton";
			
			if(!mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>())
				mg_FreeRoamButton.AddComponent<ButtonScalingAnimation>();
			
			mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			ModeSelectionHandler.Instance.mg_FreeModeLock.gameObject.SetActive(false);
			
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored) - tCoins);
			FreeModePurchased = 1;
			PlayerPrefs.SetInt("FreeModePurchased",FreeModePurchased);
		}
	}
	
	/// <summary>
	/// Buttons are tested in a fixed else-if order, so one tap triggers at most one button, and an
	/// earlier button wins where screen rects overlap. Buttons that change pages store a key and
	/// hand the handler object to ButtonScalingAnimation, and ButtonClickAnimationComplete acts on
	/// that key when it is called.
	/// </summary>
	void InputHandler( Vector3 pos)
	{
		#region Menu
		//------------------------------------------------MenuPage------------------------------------------------
		if(GlobalVariables.g_bIsAnimationAvaliable || Instance.isPopUpEnable) return;
		
		// Only this test passes Camera.main to GetScreenRect; the others use the overload without
		// a camera.
		if(mg_MenuPage_PlayButton.guiTexture.GetScreenRect(Camera.main).Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			
			_sbuttonClicked = "MenuPagePlayButton";
			
			if(!mg_MenuPage_PlayButton.GetComponent<ButtonScalingAnimation>())
				mg_MenuPage_PlayButton.AddComponent<ButtonScalingAnimation>();
			
			mg_MenuPage_PlayButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mg_MenuPage_SettingsButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			
			_sbuttonClicked = "SettingsButton";
			
			if(!mg_MenuPage_SettingsButton.GetComponent<ButtonScalingAnimation>())
				mg_MenuPage_SettingsButton.AddComponent<ButtonScalingAnimation>();
			
			mg_MenuPage_SettingsButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mg_MenuPage_StoreButton.guiTexture.GetScreenRect().Contains(pos))
		{
			
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "StoreButton";
			
			// A store opened from the menu returns to the menu through moveToPreviousPage.
			_pbuttonClicked = "MenuPagePlayButton";
			
			if(!mg_MenuPage_StoreButton.GetComponent<ButtonScalingAnimation>())			
				mg_MenuPage_StoreButton.AddComponent<ButtonScalingAnimation>();
			
			mg_MenuPage_StoreButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mg_MenuPage_MoreGames.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			MoreGames();
		}
		else if(mg_MenuPage_RateMe.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			OnButtonClick(mg_MenuPage_RateMe);			
			Application.OpenURL(GlobalStrings.s_GameURL);
		}
		else if(mg_MenuPage_LeaderBoard.guiTexture.GetScreenRect().Contains(pos) && mg_MenuPage_LeaderBoard.gameObject.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			OnButtonClick(mg_MenuPage_LeaderBoard);			
		}
		else if(mg_MenuPage_Achivement.guiTexture.GetScreenRect().Contains(pos) && mg_MenuPage_Achivement.gameObject.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			OnButtonClick(mg_MenuPage_Achivement);			
		}
		else if(mg_MenuPage_G_Sign.guiTexture.GetScreenRect().Contains(pos) && mg_MenuPage_G_Sign.gameObject.activeInHierarchy)
		{
			SoundHandler.Instance.PlayButtonClick();
			OnButtonClick(mg_MenuPage_G_Sign);			
		}
		else if(mg_MenuPage_RemoveAds.guiTexture.GetScreenRect().Contains(pos) && mg_MenuPage_RemoveAds.gameObject.activeInHierarchy)
		{
			Debug.Log("Removeads");
			SoundHandler.Instance.PlayButtonClick();
			OnButtonClick(mg_MenuPage_RemoveAds);			
		}
		#endregion
		
		#region CharacterSelection
		//------------------------------------------------Character Selection-------------------------------------
		 
		else if(mg_PrevButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "MoveToPrevGoat";
			if(!mg_PrevButton.GetComponent<ButtonScalingAnimation>())			
				mg_PrevButton.AddComponent<ButtonScalingAnimation>();
			
			mg_PrevButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mg_NextButton.guiTexture.GetScreenRect().Contains(pos))
		{
			
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "MoveToNextGoat";
			if(!mg_NextButton.GetComponent<ButtonScalingAnimation>())			
				mg_NextButton.AddComponent<ButtonScalingAnimation>();
			
			mg_NextButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		else if(mg_CharacterSelection_BackButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "GoatSelectionBackBtn";
			if(!mg_CharacterSelection_BackButton.GetComponent<ButtonScalingAnimation>())			
				mg_CharacterSelection_BackButton.AddComponent<ButtonScalingAnimation>();
			
			mg_CharacterSelection_BackButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		#endregion

		#region Theme Selection
		//--Theme Selections-------
		
		else if(this.mg_LeftArrow.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			// The bound is checked against themePos, the row's target, so taps during the slide
			// stay on the stops 0 → -0.81 → -1.62.
			if (themePos < 0)
			{
				themePos = themePos + 0.81f;
	    		iTween.MoveTo (this.mg_ThemesParent, iTween.Hash ("position", new Vector3 (themePos, 0, 0), "time", 0.35f, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
			}
		}
		
		else if (this.mg_RightArrow.guiTexture.GetScreenRect().Contains(pos))
		{
			// The right arrow stops at -1.62, two 0.81 steps from 0; unlike the left arrow, the
			// click sound plays even when the row is already at the end.
			if (themePos > -1.62f)
			{
				themePos = themePos - 0.81f;
    			iTween.MoveTo (this.mg_ThemesParent, iTween.Hash ("position", new Vector3 (themePos, 0,0 ), "time", 0.35f, "delay", 0, "easetype", iTween.EaseType.easeOutBack));
			}
			
			SoundHandler.Instance.PlayButtonClick();
		}
		
		else if(this.mg_JungleThemeButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			
			_sbuttonClicked = "JungleThemeButton";
        	
			if(!mg_JungleThemeButton.GetComponent<ButtonScalingAnimation>())
			mg_JungleThemeButton.AddComponent<ButtonScalingAnimation>();
			mg_JungleThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		
		else if (this.mg_VillageThemeButton.guiTexture.GetScreenRect().Contains(pos))
		{
 			SoundHandler.Instance.PlayButtonClick();
			
			_sbuttonClicked = "VillageThemeButton";
			
			if(!mg_VillageThemeButton.GetComponent<ButtonScalingAnimation>())
				mg_VillageThemeButton.AddComponent<ButtonScalingAnimation>();
			
			mg_VillageThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
    	
		else if( this.mg_CityThemeButton.guiTexture.GetScreenRect().Contains(pos))
		{
 			SoundHandler.Instance.PlayButtonClick();
			
			_sbuttonClicked = "CityThemeButton";
			
			if(!mg_CityThemeButton.GetComponent<ButtonScalingAnimation>())
				mg_CityThemeButton.AddComponent<ButtonScalingAnimation>();
			
			mg_CityThemeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		
		else if (this.mg_ThemeBackButton.guiTexture.GetScreenRect().Contains(pos))
		{
			SoundHandler.Instance.PlayButtonClick();
			_sbuttonClicked = "ThemeSelectionBackButton";
			
			if(!mg_ThemeBackButton.GetComponent<ButtonScalingAnimation>())			
				mg_ThemeBackButton.AddComponent<ButtonScalingAnimation>();
			
			mg_ThemeBackButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
		}
		#endregion
		
		else 
		{
			// Checking for the Store input in inGame Selection
			if(mCurrentPage == eCURRENTPAGE.Theme && ThemeSelectionHandler.Instance)
			{
				// The in-page store buttons are checked only on their own page, and the return
				// skips every later test.
				if(ThemeSelectionHandler.Instance.storeBtn.guiTexture.GetScreenRect().Contains(pos))
				{
					SoundHandler.Instance.PlayButtonClick();
					SetToStorePage(0.9f, eCURRENTPAGE.Theme);
					return;
				}
			}
			
			if(mCurrentPage == eCURRENTPAGE.GoatSelection && GoatSelectionHandler.Instance)
			{
				if(GoatSelectionHandler.Instance.storeBtn.guiTexture.GetScreenRect().Contains(pos))
				{
					SoundHandler.Instance.PlayButtonClick();
					SetToStorePage(0.9f, eCURRENTPAGE.GoatSelection);
					return;
				}
			}
			
			#region ModeSelection
			//--Mode Selections--
			
			if (mg_FreeRoamButton.guiTexture.GetScreenRect().Contains(pos))
			{
				// Values other than 0 or 1 fall through the switch and do nothing.
				switch(FreeModePurchased)
				{
				case 0:		//not purchased
					SoundHandler.Instance.PlayButtonClick();
					RequestToPurchased(2500);
					break;
					
				case 1:		//purchased
					SoundHandler.Instance.PlayButtonClick();
					
					_sbuttonClicked = "Free_RoamButton";
					
					if(!mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>())
						mg_FreeRoamButton.AddComponent<ButtonScalingAnimation>();
					
					mg_FreeRoamButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
					break;
				}
			}
        	
			else if (mg_TimeTrailButton.guiTexture.GetScreenRect().Contains(pos))
			{
				SoundHandler.Instance.PlayButtonClick();
            
				_sbuttonClicked = "Time_TrialButton";
            
				if(!mg_TimeTrailButton.GetComponent<ButtonScalingAnimation>())
					mg_TimeTrailButton.AddComponent<ButtonScalingAnimation>();
            
				mg_TimeTrailButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			}
        	
			else if (mg_ModeSelectionCloseButton.guiTexture.GetScreenRect().Contains(pos))
			{
				SoundHandler.Instance.PlayButtonClick();
				
				_sbuttonClicked = "ModeCloseButton";
				if(!mg_ModeSelectionCloseButton.GetComponent<ButtonScalingAnimation>())			
					mg_ModeSelectionCloseButton.AddComponent<ButtonScalingAnimation>();
				
				mg_ModeSelectionCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			}
			#endregion

			#region Store
			//--Store Selection--
			
			else if(mg_StoreCloseButton.guiTexture.GetScreenRect().Contains(pos))
			{
				SoundHandler.Instance.PlayButtonClick();
				_sbuttonClicked = "StorePageClsoe";
				
				if(!mg_StoreCloseButton.GetComponent<ButtonScalingAnimation>())			
					mg_StoreCloseButton.AddComponent<ButtonScalingAnimation>();
				
				mg_StoreCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
			}	
			else if(mg_StoreMoregames.guiTexture.GetScreenRect().Contains(pos))
			{
				SoundHandler.Instance.PlayButtonClick();
				MoreGames();
			}
			#endregion

			#region Settincgs
			//--Settings
			else if(mg_SettingsCloseButton.guiTexture.GetScreenRect().Contains(pos))
			{
				SoundHandler.Instance.PlayButtonClick();
				// While the credits are shown, the close tap only hides them and leaves the
				// settings page open.
				if(!showCreditsPage)
				{
					_sbuttonClicked = "SettingsPageClose";
					
					if(!mg_SettingsCloseButton.GetComponent<ButtonScalingAnimation>())			
						mg_SettingsCloseButton.AddComponent<ButtonScalingAnimation>();
					
					mg_SettingsCloseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(gameObject);
				}
				else
				{
					showCreditsPage = false;
				}
			}
			else if(mg_SettingsMoreGames.guiTexture.GetScreenRect().Contains(pos))
			{
				SoundHandler.Instance.PlayButtonClick();
				MoreGames();
			}
			else if(mg_SettingsPromo.guiTexture.GetScreenRect().Contains(pos))
			{
				SoundHandler.Instance.PlayButtonClick();
			}
			else if(mg_CreditsBtn.guiTexture.GetScreenRect().Contains(Input.mousePosition))
			{
				SoundHandler.Instance.PlayButtonClick();
				if(!mg_CreditsBtn.GetComponent<ButtonScalingAnimation>())
				{
					mg_CreditsBtn.AddComponent<ButtonScalingAnimation>();
				}
				mg_CreditsBtn.GetComponent<ButtonScalingAnimation>().OnButtonClick();
				showCreditsPage = true;
			}
			#endregion

			#region GoatSelection
			//--GoatSelection
			
			else if(mCurrentPage == eCURRENTPAGE.GoatSelection && !isPopUpEnable && isGoatSelectionEnable)
			{
				// The click sound plays for any tap on this page, but only a tap inside the
				// central box starts the level. On a 1280 by 720 screen the box spans x 533.3 to
				// 948.1 and y 49.7 to 360, with y counted from the bottom.
				SoundHandler.Instance.PlayButtonClick();
				
				if(pos.x > Screen.width/2.4f && pos.x < Screen.width/1.35f && pos.y > Screen.height/14.5f && pos.y < Screen.height/2f)
				{
					ChangeScene();
				}
			}
			#endregion
			
			#region MenuInput
			//-------------------------------------------------Logo Click----------
			else if( mCurrentPage==eCURRENTPAGE.Menu )
			{
				SoundHandler.Instance.PlayButtonClick();
				// Screen.width/8 and Screen.height/8 use integer division. On 1280 by 720 the box
				// spans x 160 to 1024 and y 90 to 576, and a tap inside it skips the opening
				// camera animation.
				if(pos.x > Screen.width/8 && pos.x < Screen.width/1.25f &&
					pos.y > Screen.height/8 && pos.y < Screen.height/1.25f)
				{
					stopItweenForMenu();
				}
			}
			#endregion
		}
	
	}
	
	/// <summary>
	/// Works once per start animation because it clears the flag first. When the camera still has
	/// an iTween, it removes the tween at once and snaps the camera to the menu pose. It then lets
	/// MenuButtonsHandler reset its own tweens.
	/// </summary>
	void stopItweenForMenu()
	{
		if(IsStartAniamtion)
		{
			IsStartAniamtion = false;
			
			if(Camera.main.gameObject.GetComponent<iTween>())
			{
				DestroyImmediate(Camera.main.gameObject.GetComponent<iTween>());
				
				Camera.main.gameObject.transform.position = mg_MenuPagePos.transform.position;
				Camera.main.gameObject.transform.rotation = mg_MenuPagePos.transform.rotation;
			}
			
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().removeItweenAndResetWithNew();
		}
	}
	#endregion
	 
	
	public void ButtonClickAnimationComplete()			// This function will Reset all the Buttons back to their Original Position.
	{
		// Keys that match no case do nothing.
		switch(_sbuttonClicked)
		{
			#region MenuPage
			//---------------------MenuPage---------------------
		case "MenuPagePlayButton":
			Debug.Log("Playbtn");
			GameConfigs.Instance.ShowAd();
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30f,0), eCURRENTPAGE.Theme);	
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
			break;
			
		case "SettingsButton":
			Debug.Log("settingsbtn");
			GameConfigs.Instance.ShowAd();
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30f,0), eCURRENTPAGE.Settings);						
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
			break;
			
		case "StoreButton":
			Debug.Log("storebtn");
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,30f,0), eCURRENTPAGE.Store);		
			mg_MenuButtonsHandler.GetComponent<MenuButtonsHandler>().AnimateButtonAndDisable();
			break;
			
		case "CharacterSelectionButton":
			Debug.Log("charecterselection");
			GameConfigs.Instance.ShowAd();
			break;
			#endregion
			
			#region GoatSelection
			//---------------------------GoatSelection----------------
		case "MoveToPrevGoat":
			// Prev and next move the ID by one, and SetSelectedGoatId clamps the result, so a
			// press at either end leaves the goat unchanged.
			SetSelectedGoatId(mi_SelectedGoatID - 1);
			break;
			
		case "MoveToNextGoat":
			SetSelectedGoatId(mi_SelectedGoatID + 1);
			break;
			
		case "GoatSelectionBackBtn":
			Debug.Log("hourseselection");
			GameConfigs.Instance.ShowAd();
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,5f,0), eCURRENTPAGE.Theme);	
			mg_GoatSelectionHandler.GetComponent<GoatSelectionHandler>().ExitAnimation();
			break;
			#endregion
			
			#region Theme
			//---------------------------Theme--------------------------
		case "CityThemeButton":
			// Themes unlock by the stored g_sEnabledTheme count: city needs at least 2 and jungle
			// at least 3, while village is always open. With a stored 2, city and village select
			// and jungle only logs.
			if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < 2)
			{
				Debug.Log("City Theme Not enabled");
			}
			
			else
			{       				
				Debug.Log("Citytheme");
				OnThemeSelection(eGAME_THEME.Theme_City);
			}
			
			break;
			
		case "JungleThemeButton":
			if(PlayerPrefs.GetInt(GlobalVariables.g_sEnabledTheme) < 3)
			{
				Debug.Log("Jungle Theme Not enabled");
			}
			
			else
			{
				Debug.Log("Jungletheme");
				OnThemeSelection(eGAME_THEME.Theme_Jungle);
			}
			
			break;
			
		case "VillageThemeButton":
			Debug.Log("Villegetheme");
			OnThemeSelection(eGAME_THEME.Theme_Village);
			break;
			
		case "ThemeSelectionBackButton":
			Debug.Log("backbtn");
			GameConfigs.Instance.ShowUnityAd();
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30f,0), eCURRENTPAGE.Menu);	
			mg_ThemeSelectionHandler.GetComponent<ThemeSelectionHandler>().ExitAnimation();
			break;
			#endregion
			
			#region ModeSelection
			//----------------------Mode Selection----------------------
		case "Free_RoamButton":
			Debug.Log("Roambtn");
			GameConfigs.Instance.ShowAd();
			SoundHandler.Instance.PlayUpgradeAudio();
			OnModeSelection(eGAMEPLAY_MODE.Mode_FreeRoam);
			break;
			
		case "Time_TrialButton":
			Debug.Log("trialbtn");
			GameConfigs.Instance.ShowAd();
			SoundHandler.Instance.PlayUpgradeAudio();
			OnModeSelection(eGAMEPLAY_MODE.Mode_Time_Trail);
			break;
			
		case "ModeCloseButton":
			Debug.Log("Modeclosebtn");
			GameConfigs.Instance.ShowUnityAd();
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,5f,0), eCURRENTPAGE.Theme);	
			mg_ModeSeletionHandler.GetComponent<ModeSelectionHandler>().ExitAnimation();
			break;
			#endregion

			#region StorePage
			//--------------------------StorePage--------------------
		case "StorePageClsoe":
			Debug.Log("storeclosebtn");
			GameConfigs.Instance.ShowUnityAd();
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30f,0), eCURRENTPAGE.Menu);	
			mg_StorePageHandler.GetComponent<StorePageHandler>().ExitAnimation();
			break;
			#endregion
			
			#region SettingsPage
			//--------------------------SettingsPage--------------------
		case "SettingsPageClose":
			Debug.Log("settingsclosebtn");
			GameConfigs.Instance.ShowUnityAd();
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-30f,0), eCURRENTPAGE.Menu);
			mg_SetitngsPageHandler.GetComponent<SettingsPageHandler>().ExitAniamtion();
			break;
			#endregion
		}
	}
	
	#region Client Requests
	/// <summary>
	/// Stores the theme globally, turns the camera 5 degrees toward the mode page, and exits the
	/// theme page; moveToMenuPage then opens mode selection because _sbuttonClicked still holds the
	/// theme key.
	/// </summary>
	void OnThemeSelection(eGAME_THEME _theme)
	{
		GlobalVariables.mGameTheme = _theme;
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-5f,0), eCURRENTPAGE.Mode);
		mg_ThemeSelectionHandler.GetComponent<ThemeSelectionHandler>().ExitAnimation();	
	}
	
	/// <summary>
	/// Stores the mode globally and exits the mode page; ModeSelectionCloseCallBack then opens goat
	/// selection because the key is not "ModeCloseButton".
	/// </summary>
	void OnModeSelection(eGAMEPLAY_MODE _mode)
	{
		MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,2f,0), eCURRENTPAGE.GoatSelection);
		GlobalVariables.mGamePlayMode = _mode;
		mg_ModeSeletionHandler.GetComponent<ModeSelectionHandler>().ExitAnimation();	
	}
	
	void ChangeScene()
	{		
		#region THEME SELECTION
		// Any theme other than village or city, including an unset value, loads the jungle scene.
		if(GlobalVariables.mGameTheme == eGAME_THEME.Theme_Village)
		{
			Debug.Log("Village_Themeloaded");
			GlobalVariables.g_sSceneToBeLoaded = "Village_Theme";
		}
		
		else if(GlobalVariables.mGameTheme == eGAME_THEME.Theme_City)
		{
			Debug.Log("Citythemeloaded");
			GlobalVariables.g_sSceneToBeLoaded = "City_Theme";
		}
		
		else
		{
			Debug.Log("jungle_Themeloaded");
			GlobalVariables.g_sSceneToBeLoaded = "Jungle_Theme";
		}
		#endregion
		
		// With or without a store buy press, any goat up to the stored g_sEnabledGoat value loads.
		// With a stored 3, goats 1 to 3 load.
		if(!StoreController.storeBuyBtnPress)
		{
			// A goat ID above the stored value does nothing: no global is set and no level loads.
			if(mi_SelectedGoatID <= PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat))
			{
				GlobalVariables.g_iCurrentGoatSelected = mi_SelectedGoatID;
				Application.LoadLevel("LoadingScene");
			}
		}
		
		else if(mi_SelectedGoatID <= PlayerPrefs.GetInt(GlobalVariables.g_sEnabledGoat))
		{
			GlobalVariables.g_iCurrentGoatSelected = mi_SelectedGoatID;
			Application.LoadLevel("LoadingScene");
		}
	}
	#endregion
	
	/////////////////////////////////////////////////////////
	#region GameObject Order
	public void moveToGoatSelectionPage()
	{
			// Every entry resets to goat 1. SetSelectedGoatId then raises g_bIsAnimationAvaliable,
			// and InputHandler ignores taps while that flag stays true.
			mi_SelectedGoatID = 1;
			SetSelectedGoatId(mi_SelectedGoatID);
			mCurrentPage = eCURRENTPAGE.GoatSelection;
			mg_GoatSelectionHandler.SetActive(true);
	}

	public void MenuPageCloseCallBack()
	{
		// A retry also leads to theme selection, the same as the play button.
		if(_sbuttonClicked == "MenuPagePlayButton" || isRetryPress)
		{
			moveToThemeSelectionPage();
		}
		
		else if(_sbuttonClicked == "StoreButton")
		{
			MoveToStorePage();
		}
		
		else if(_sbuttonClicked == "SettingsButton")
		{
			MoveToSettingsPage();
		}
		
		else
		{
			Debug.Log("wrong Selection");
		}
	}

	/// <summary>
	/// Called when the mode page closes: the close button goes back to themes, and any other key,
	/// such as a chosen mode, goes on to goat selection.
	/// </summary>
	public void ModeSelectionCloseCallBack()
	{
		if(_sbuttonClicked == "ModeCloseButton")
		{
			moveToThemeSelectionPage();
		}
		
		else
		{
			moveToGoatSelectionPage();
		}
	}
 
	public void moveToThemeSelectionPage()										// Move to Theme selection Page
	{
		// Skipped when the store was opened from goat selection, so that path never reopens the
		// theme page.
		if(_pbuttonClicked != "GoatSelectionBackBtn")
		{
			isRetryPress = false;
			
			mg_ThemeSelectionHandler.SetActive(true);
			mCurrentPage = eCURRENTPAGE.Theme;
		}
	}

	private void moveToModeSelectionPage()										//move to Mode selection page
	{
		mCurrentPage = eCURRENTPAGE.Mode;
		
		mg_ModeSeletionHandler.SetActive(true);
	}
	 
	/// <summary>
	/// Called when a page closes. The back or close keys of the theme, store and settings pages
	/// return to the menu and hide the credits. A theme key opens mode selection, and any other key
	/// does nothing.
	/// </summary>
	public void moveToMenuPage()												// Move to Menu Page
	{
		switch(_sbuttonClicked)
		{
		//Move From ThemeSelection
		case "ThemeSelectionBackButton":
		case "StorePageClsoe":
		case "SettingsPageClose":
			showCreditsPage = false;
			mCurrentPage = eCURRENTPAGE.Menu;				
			mg_MenuButtonsHandler.SetActive(true);			
			break;
			
			//Move From ModeSelection
		case "VillageThemeButton":
		case "CityThemeButton":
		case "JungleThemeButton":			
			moveToModeSelectionPage();
			break;
		}
	}

	    
 
	/// <summary>
	/// Called after the store closes, and returns to the page it was opened from by
	/// _pbuttonClicked. For goat selection the key is cleared first, so later theme navigation is
	/// not blocked, and the camera turns back 10 degrees. Other keys do nothing.
	/// </summary>
	public void moveToPreviousPage()												// Move back to the Previous page
	{
		switch(_pbuttonClicked)
		{
			//Move form GoatSelection
		case "MenuPagePlayButton":
			mCurrentPage = eCURRENTPAGE.Menu;				
			mg_MenuButtonsHandler.SetActive(true);			
			break;

			//Move from Mode Selection
		case "ThemeSelectionBackButton":
			mCurrentPage = eCURRENTPAGE.Theme;	
			mg_ThemeSelectionHandler.SetActive(true);
			break;

			//Move From ThemeSelection
		case "GoatSelectionBackBtn":
			_pbuttonClicked = string.Empty;
			MenuPageCameraScript.mInstance.rotateCameraBasedOnButtonClick(new Vector3(0,-10f,0), eCURRENTPAGE.GoatSelection);
			moveToGoatSelectionPage();
			break;
		}
	}

	public void MoveToSettingsPage()												//Move To Settings Page
	{
		mCurrentPage = eCURRENTPAGE.Settings;
		mg_SetitngsPageHandler.SetActive(true);
	}

	public void MoveToStorePage()													// Move To Store Page
	{
		mCurrentPage = eCURRENTPAGE.Store;
		mg_StorePageHandler.SetActive(true);
	}
	
	void MoreGames()
	{		
		GameConfigs.Instance.ShowMoreGames();
		Debug.Log("More Games Click");
	}
	#endregion
	
	
	/// <summary>
	/// The request is clamped first. With 5 goats, Next from goat 5 asks for 6, which clamps back
	/// to 5, so the camera does not move. The camera moves only when the ID really changes, and the
	/// store buy button and name texture follow the clamped ID.
	/// </summary>
	void SetSelectedGoatId(int selectedGoat)
	{
		selectedGoat = Mathf.Clamp(selectedGoat, 1, GlobalVariables.g_iTotalGoatCharacters);
		
		GlobalVariables.g_bIsAnimationAvaliable = true;
		
		if(mi_SelectedGoatID != selectedGoat)
		{
			MenuPageCameraScript.mInstance.moveCameraOnGoatChange(mi_SelectedGoatID, selectedGoat);
		}
		
		mi_SelectedGoatID = selectedGoat;
		mg_GoatSelectionHandler.GetComponent<GoatSelectionHandler>().EnableStoreBuyButton(mi_SelectedGoatID);
		
		// At the first goat Prev is hidden and Next shown, at the last goat Next is hidden and
		// Prev shown, and in between both show.
		if(mi_SelectedGoatID == 1)
		{
			mg_PrevButton.SetActive(false);
			mg_NextButton.SetActive(true);
		}
		else if(mi_SelectedGoatID == GlobalVariables.g_iTotalGoatCharacters)
		{
			mg_NextButton.SetActive(false);
			mg_PrevButton.SetActive(true);
		}
		
		else
		{
			mg_NextButton.SetActive(true);
			mg_PrevButton.SetActive(true);
		}
		
		mg_GoatName.guiTexture.texture = mArr_GoatNameTexture[selectedGoat-1];		
	}	
}
