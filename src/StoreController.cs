/*
 * Handles taps on four in-app purchase buttons in the store and starts the matching Prime31
 * GoogleIAB purchase. Update reacts while the store page is enabled, or when no store page handler
 * exists. It treats a press and release less than 5 pixels apart as a tap, which it passes to the
 * button hit tests. At Start, the saved unlock counts in PlayerPrefs decide which purchase buttons
 * stay visible, and the static storeBuyBtnPress flag is raised when all goats are unlocked.
 */
using System;
using UnityEngine;

public class StoreController : MonoBehaviour 
{
	static StoreController _instance;
	/// <summary>
	/// Lazily finds the first StoreController in the scene and caches it; returns null if none is
	/// loaded.
	/// </summary>
	public static StoreController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<StoreController>();
			}
			return _instance;
		}
	}

	public GUITexture Btn_Buy_NoAds;
	public GUITexture Btn_Buy_UnLckAllGoats;
	public GUITexture Btn_Buy_UnLckAllThemes;
	public GUITexture Btn_Buy_UnLckGoats_Themes;

	public static bool storeBuyBtnPress;

	Vector3 firstTouch;
	Vector3 secTouch;
	float diffTouch;
	bool isDirectTouch;

	void Start() {
		checkLocks();
	}

	void Update() {
		if(StorePageHandler.Instance && !StorePageHandler.Instance.isStorePageEnable)
			return;

		// To Find Direct Touch
		if(Input.GetMouseButtonDown(0)){
			firstTouch = Input.mousePosition;
		}
		
		if(Input.GetMouseButtonUp(0)){
			secTouch = Input.mousePosition;
			diffTouch = Vector3.Distance(secTouch, firstTouch);
			// Example: a press at (100, 200) released at (103, 204) is exactly 5 pixels away,
			// which is not below 5, so it counts as a drag and buys nothing.
			if(diffTouch < 5.0f)
				isDirectTouch = true;
			else
				isDirectTouch = false;
		}
		
		// Call for Input Handler
		if(Input.GetMouseButtonUp(0) && isDirectTouch) {
			MovementControl(Input.mousePosition);
		}
	}

	void OnButtonClick (GameObject btnClick) {
		if (!btnClick.GetComponent<ButtonScalingAnimation>()) {
			btnClick.AddComponent<ButtonScalingAnimation>();
		}
		btnClick.GetComponent<ButtonScalingAnimation>().OnButtonClick();
	}

	/// <summary>
	/// Each button is tested separately, so a point inside two overlapping rects would start both
	/// purchases.
	/// </summary>
	void MovementControl(Vector2 position) {

		if(Btn_Buy_NoAds.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_NoAds.gameObject);

			Prime31.GoogleIAB.purchaseProduct( "com.cowboy.horse.simulator.noads" );
			print ("Btn_Buy_NoAds Is Released");
		}
		
		if(Btn_Buy_UnLckAllGoats.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_UnLckAllGoats.gameObject);
			Prime31.GoogleIAB.purchaseProduct( "com.cowboy.horse.simulator.unlockhorses" );
			print ("Btn_Buy_UnLckAllGoats Is Released");
		}

		if(Btn_Buy_UnLckAllThemes.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_UnLckAllThemes.gameObject);
			Prime31.GoogleIAB.purchaseProduct( "com.cowboy.horse.simulator.unlocklevels" );
			print ("Btn_Buy_UnLckAllThemes Is Released");
		}

		if(Btn_Buy_UnLckGoats_Themes.GetScreenRect().Contains(position)) {
			OnButtonClick(Btn_Buy_UnLckGoats_Themes.gameObject);
			Prime31.GoogleIAB.purchaseProduct( "com.cowboy.horse.simulator.unlockall" );
			print ("Btn_Buy_UnLckGoats_Themes Is Released");
		}
	}

	void queryInventoryFailedEvent (string error) {
	}

	void checkLocks() {
		if(PlayerPrefs.GetInt( GlobalVariables.g_sEnabledGoat ) >= GlobalVariables.g_iTotalGoatCharacters)
		{
			Btn_Buy_UnLckAllGoats.gameObject.SetActive(false);
			storeBuyBtnPress = true;
		}
		if(PlayerPrefs.GetInt( GlobalVariables.g_sEnabledTheme ) >= GlobalVariables.g_iTotalThemes)
		{
			Btn_Buy_UnLckAllThemes.gameObject.SetActive(false);
		}
		if(PlayerPrefs.GetInt( GlobalVariables.g_sEnabledTheme ) >= GlobalVariables.g_iTotalThemes && 
			PlayerPrefs.GetInt( GlobalVariables.g_sEnabledGoat ) >= GlobalVariables.g_iTotalGoatCharacters) {
			// Reached only when both the goat and theme counts are at or above their totals; the
			// stored counts are then overwritten with these fixed values.
			PlayerPrefs.SetInt( GlobalVariables.g_sEnabledGoat,5);
			PlayerPrefs.SetInt( GlobalVariables.g_sEnabledTheme,3);
			Btn_Buy_UnLckAllGoats.gameObject.SetActive(false);
			Btn_Buy_UnLckGoats_Themes.gameObject.SetActive(false);
			storeBuyBtnPress = true;
		}
	}
}
