/*
 * Runs one gameplay scene: it shows and hides the in-game GUI pages, drives a seven-step button
 * tutorial, reads the first touch each frame and routes the tap by game state, mounts and
 * dismounts the goat on a car or bike, and turns object hits into score, task progress and
 * achievement counters stored in PlayerPrefs. Awake has to run first, because its GameObject.Find
 * lookups fill the button fields that InputHandler, SetToAnimation and checkForEnablingCarButton
 * use later. mGameState is the shared switch. Taps, scoring and achievement checks act only in the
 * states they test, and coroutines move it to pause, camera change, win or back to play.
 * GameManager.Instance.tCount carries the current tutorial step between these methods.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;

public class GameplayManager : MonoBehaviour {

	/// <summary>
	/// Read by Update, InputHandler, LateUpdate and every scoring method; points are added only
	/// while it is PlayState, so other states freeze the score but not the task or achievement
	/// counters.
	/// </summary>
	public eGAME_STATE mGameState;
	/// <summary>
	/// Upper bound of the loop in checkForAchievementsComplete; achievement PlayerPrefs keys carry
	/// the suffixes 1 through this value.
	/// </summary>
	private int m_iTotalAchievements = 10;
	/// <summary>
	/// Filled lazily by Instance through FindObjectOfType on first access and then cached; it stays
	/// null while no GameplayManager is in the scene.
	/// </summary>
	private static GameplayManager _instance = null;
	public static GameplayManager Instance{
		get{
			if(_instance == null){
				_instance = FindObjectOfType<GameplayManager>();
			}
			return _instance;
		}
	}
	public GameObject fadeBG;
	/// <summary>
	/// Indexed by tutorial step: step 1 uses index 0, and steps 2 to 6 pass indexes 1 to 5 to
	/// SetToPosition.
	/// </summary>
	public Texture[] TutorialTexture;
	public GameObject TutorialText;
	/// <summary>
	/// Camera preset from 1 to 3 that ChangeCamera reads; each camera-button tap advances it 1, 2,
	/// 3, then back to 1.
	/// </summary>
	int mi_CameraID = 1;

	GameObject CharacterEnableButton;

	GameObject CarEnableButton ;
	GameObject BikeEnableButton;
	GameObject JumpButton;
	GameObject PauseButton ;
	GameObject AchievementButton;
	GameObject CameraButton;
	public GameObject MobileJoystick;
	public float levelCompleteTimer;
	public GameObject mg_Car;
	public GameObject mg_Bike;
	private bool m_bIsLoadingPage =true ;
	public GUIText[]  UIGUIText;
	[SerializeField]
	private GameObject AchievementUnlockHandler;
	[SerializeField]
	private GameObject dLoadingPage;
	public GameObject InGameUI;
	[SerializeField]
	private GameObject LevelComplete;
	[SerializeField]
	private GameObject TaskPageInGame;
	[SerializeField]
	private GameObject PausePage;
	[SerializeField]
	private GameObject TimeOut;
	[SerializeField]
	private GameObject Instructions;
	[SerializeField]
	private GameObject TaskPopUp;
	//In Game UI Pause page

	private GameObject pause_HomeButton;
	private GameObject pause_RetryButton ;
	private GameObject pause_MG;
	private GameObject pause_Close;

	//Timeout  page
	private GameObject TU_HomeButton ;
	private GameObject TU_RetryButton ;
	private GameObject TU_MG ;
	private GameObject TU_GP ;
	private GameObject TU_Twitter ;
	private GameObject TU_Messanger ;
	private GameObject TU_WhatsApp ;

	//Achievement Page - Close Button
	[SerializeField]
	private GameObject A_closeBtn ;
	[SerializeField]
	private  GameObject AchievementPopUp ;

	GameObject ScoringText;
	GameObject GameScoreDisplay;


	GameObject ScoringBase;
	GameObject TimerBase;

	public eGAME_CONTROLLER mGameContoller;

	int m_iTotalScore;
	int m_iCurrentScore;

	[SerializeField]
	GameObject _3DScoringText;	//COllision object scoring text
	[SerializeField]
	GameObject _Goat1;					//Goat Mesh based on the character selection
	[SerializeField]
	GameObject _Goat2;
	[SerializeField]
	GameObject _Goat3;
	[SerializeField]
	GameObject _Goat4;
	[SerializeField]
	GameObject _Goat5;
	[SerializeField]
	GameObject mg_ParticleForCarEnbling;		//While changing the car, dust effect
	GameObject mg_GoatShadow;					//Hidden on a mount; Find no longer sees it then
	public string _sButtonClickTag = null;					//Button Tag Used for validating - which button is being clicked
	[SerializeField]
	SmooothFollowCamera CameraObjScript;		//Camera Script Holder
	/// <summary>
	/// Looked up again by name on every ChangeCamera call instead of being cached in Awake.
	/// </summary>
	GameObject cameraLookAt;					//Focus point for camera

	/// <summary>
	/// Raised for the 0.4 s between a mount starting and EnableParticleForCarEnabling finishing it,
	/// so checkForEnablingCarButton cannot start a second mount while the goat is still a
	/// character.
	/// </summary>
	bool _bChangingContoller = false;
	[SerializeField]
	GameObject I_Close;

	/// <summary>
	/// Static, so the count of time-ups survives scene reloads; OnTimeUp wraps it back to 0 on
	/// every third time-up.
	/// </summary>
	public static int ShowRating;

	//==========
	private void Awake(){
		// Awake fixes GUI font sizes, keeps only the selected goat mesh, caches the buttons by
		// name and then hides every page, so nothing is visible until Start picks a page.
		if(LoadingPage.Instance){
			LoadingPage.Instance.DisableDirectionLight();
		}
		// Integer division scales text with screen width; for example a 1280-pixel-wide screen
		// gives 1280/45 = 28.
		foreach(GUIText gui in UIGUIText) {
			gui.fontSize	=	(Screen.width/45);
		}


		// Exactly one goat is activated for selections 1 to 5; any other value activates none, and
		// deleteGoatUnused then destroys all five.
		switch(GlobalVariables.g_iCurrentGoatSelected) {
		case 1:{
			_Goat1.SetActive(true);
			break;
		}	
		case 2:{
			_Goat2.SetActive(true);
			break;
		}
		case 3:{
			_Goat3.SetActive(true);
			break;
		}
		case 4:{
			_Goat4.SetActive(true);		
			break;
		}
		case 5 :{
			_Goat5.SetActive(true);		
			break;
		}
			
		};

		// Every Find runs before any object below is deactivated, because GameObject.Find only
		// returns active objects and would yield null for a hidden button.
		CharacterEnableButton = GameObject.Find("CharacterEnableButton");

		CarEnableButton = GameObject.Find ("CarEnableButton");
		BikeEnableButton = GameObject.Find("BikeEnableButton");
		JumpButton = GameObject.Find("Jump Button");
		ScoringText  = GameObject.Find("ScoreIndicator");
		GameScoreDisplay = GameObject.Find("DisplayScore");
		PauseButton = GameObject.Find("PauseButton");
		AchievementButton = GameObject.Find("AchievementButton");

		ScoringBase = GameObject.Find("ScoreImg");
		TimerBase = GameObject.Find("TimeImg");

		CameraButton = GameObject.Find("CameraButton");


		pause_Close = GameObject.Find("pause_Close");
		pause_HomeButton = GameObject.Find("pause_Home");
		pause_RetryButton = GameObject.Find("pause_Retry");
		pause_MG = GameObject.Find("PauseMoreGames");

		TU_HomeButton = GameObject.Find("TU_Home");
		TU_Messanger = GameObject.Find("Messanger");
		TU_MG = GameObject.Find("TU_Moregames");
		TU_RetryButton = GameObject.Find("TU_Retry");
		TU_Twitter = GameObject.Find("Twitter");
		TU_WhatsApp = GameObject.Find("Whatsapp");




		CharacterEnableButton.SetActive(false);
		CarEnableButton.SetActive(false);
		BikeEnableButton.SetActive(false);
		dLoadingPage.SetActive(false);

		InGameUI.SetActive(false);

		TaskPopUp.SetActive(false);
		PausePage.SetActive(false);
		TaskPageInGame.SetActive(false);
		LevelComplete.SetActive(false);
		TimeOut.SetActive(false);
		AchievementPopUp.SetActive(false);
		Instructions.SetActive(false);

		// The per-run score starts from zero in both the field and PlayerPrefs, while the lifetime
		// total carries on from the stored value and grows with each scored hit.
		PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,0);
		m_iCurrentScore = 0;
		m_iTotalScore = PlayerPrefs.GetInt(GlobalVariables.g_sTotalPointsScored);

		AchievementButton.SetActive(false);

		deleteGoatUnused();
	}

	/// <summary>
	/// Destroys each goat mesh that Awake left inactive, so only the selected goat remains in the
	/// scene; activeInHierarchy also counts as inactive any goat whose parent is hidden.
	/// </summary>
	private void deleteGoatUnused() {
		if(!_Goat1.activeInHierarchy) {
			Destroy(_Goat1);
		}
		if(!_Goat2.activeInHierarchy) {
			Destroy(_Goat2);
		}
		if(!_Goat3.activeInHierarchy) {
			Destroy(_Goat3);
		}
		if(!_Goat4.activeInHierarchy) {
			Destroy(_Goat4);
		}
		if(!_Goat5.activeInHierarchy) {
			Destroy(_Goat5);
		}
	}

	/// <summary>
	/// Start runs after every Awake, so the tutorial check, the car rigid body and the first camera
	/// preset are applied once the scene objects are cached.
	/// </summary>
	void Start(){

		// The joystick stays disabled until the tutorial reaches step 7, which turns the Joystick
		// component back on.
		if(!IsTutorialComplete()){
			MobileJoystick.GetComponent<Joystick>().enabled = false;
		}
		AchievementUnlockHandler.SetActive(false);
		if(Application.loadedLevelName != "Jungle_Theme"){
			// Scenes other than Jungle_Theme pass true to the car's SetRigidBodyForCar here; the
			// same true call is made on dismount and false on mount.
			CarUserControl.Instance.SetRigidBodyForCar(true);
		}

		if(ScoringText) {
			ScoringText.transform.position = new Vector3(0.5f,-0.1f,0f);
		}
		// Applies preset 1 from mi_CameraID's initial value before any input arrives.
		ChangeCamera();
		SetToInGamePage();
    }
	/// <summary>
	/// Arcade mode goes straight to play with the timer hidden. Task mode resets the tasks and
	/// shows the task pop-up in TaskState, and play begins only when InGameUIEnable is called.
	/// </summary>
	public void SetToInGamePage(){
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.ARCADE) {
			TimerBase.SetActive(false);
			Instructions.SetActive(false);
			mGameState  = eGAME_STATE.PlayState;
			InGameUI.SetActive(true);
		}
		else {
			TaskHandler.Instance.resetTask();
			mGameState  = eGAME_STATE.TaskState;
			TaskPopUp.SetActive(true);
		}
	}

	/// <summary>
	/// Entry point that leaves TaskState for play, shows the task page in task mode, and resumes
	/// the tutorial at whatever step tCount holds.
	/// </summary>
	public void InGameUIEnable() {

		mGameState = eGAME_STATE.PlayState;
		InGameUI.SetActive(true);

		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK) {
			TaskPageInGame.SetActive(true);
		}

		SetToAnimation(GameManager.Instance.tCount);
	}

	/// <summary>
	/// Shows or hides the dimming background together with the tutorial hint.
	/// </summary>
	void ShowToturial(bool isEnable){
		if(isEnable){
			fadeBG.SetActive(true);
			this.TutorialText.SetActive(true);

		}else{
			this.TutorialText.SetActive(false);
			fadeBG.SetActive(false);
		}
	}
	/// <summary>
	/// Moves the hint to pos at z 20 and swaps its texture. The previous target's z is set to
	/// defaultzPos and the new target's z to 15; z sets the layering of legacy GUI elements.
	/// </summary>
	void SetToPosition(GameObject goFrist,GameObject goSecond,Vector2 pos,int tIndex,int defaultzPos){

		TutorialText.transform.localPosition	= new Vector3(pos.x,pos.y,20);
		TutorialText.guiTexture.texture 	= TutorialTexture[tIndex];

		goFrist.transform.localPosition			= new Vector3(goFrist.transform.localPosition.x,goFrist.transform.localPosition.y,defaultzPos);
		goSecond.transform.localPosition		= new Vector3(goSecond.transform.localPosition.x,goSecond.transform.localPosition.y,15);		
	}
	/// <summary>
	/// Tutorial state machine keyed by tCount. Each case hides the previous button's pulse
	/// animation, shrinks that button to zero scale and animates the next button. InputHandler
	/// advances tCount only when the expected button is tapped. The order is camera, pause, close
	/// pause, arrow, jump, joystick, finish, and the method returns at once after the tutorial is
	/// complete.
	/// </summary>
	public void SetToAnimation(int aIndex){
		
		if(IsTutorialComplete()){
			return;
		}
		switch(aIndex){
		case 1://camera
			ShowToturial(true);
			
			// Step 1 has no previous button to restore, so it places the hint and raises the
			// camera button directly instead of using SetToPosition.
			TutorialText.transform.localPosition = new Vector3(0.56f,0.63f,15);
			TutorialText.guiTexture.texture 	= TutorialTexture[0];
			
			CameraButton.transform.localPosition	= new Vector3(CameraButton.transform.localPosition.x,CameraButton.transform.localPosition.y,15);			
			CameraButton.GetComponent<Animation>().enabled = true;
			break;
		case 2://pause
			SetToPosition(CameraButton,PauseButton,new Vector2(0.64f,0.66f),1,1);

			CameraButton.GetComponent<Animation>().enabled 	= false;			
			// Zero scale makes the previous tutorial button invisible while it keeps its
			// GameObject and components.
			CameraButton.transform.localScale  				= Vector3.zero;
			PauseButton.GetComponent<Animation>().enabled 	= true;				 
			break;			
		case 3://closepause
			SetToPosition(PauseButton,pause_Close,new Vector2(0.57f,0.45f),2,1);
			
			PauseButton.GetComponent<Animation>().enabled 	= false;
			PauseButton.transform.localScale  				= Vector3.zero;
			pause_Close.GetComponent<Animation>().enabled 	= true;				 
			break;
		case 4://Arrow Button
			// The arrow button belongs to TaskInGamePage; the step 4 to 5 transition is triggered
			// from there, not from InputHandler here.
			SetToPosition(pause_Close,TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject,new Vector2(0.365f,0.7f),3,5);

			pause_Close.GetComponent<Animation>().enabled 	= false;
			pause_Close.transform.localScale  				= Vector3.zero;
			TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.GetComponent<Animation>().enabled 	= true;			
			break;
		case 5://jump
			SetToPosition(TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject,JumpButton,new Vector2(0.61f,0.13f),4,4);

			TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.GetComponent<Animation>().enabled 				= false;
			TaskInGamePage.Instance.g_Btn_Arrow.transform.gameObject.transform.localScale  												= Vector3.zero;
			JumpButton.GetComponent<Animation>().enabled 	= true;				 
			break;
		case 6://jotstick	
			SetToPosition(JumpButton,MobileJoystick,new Vector2(0.09f,0.15f),5,0);
			
			JumpButton.GetComponent<Animation>().enabled 	= false;
			JumpButton.transform.localScale  				= Vector3.zero;
			MobileJoystick.GetComponent<Animation>().enabled = true;				 
			
			break;
			
			
		case 7:
			// Step 7 closes the tutorial: it restores the joystick's z to 1 and re-enables its
			// input, which Start disabled.
			ShowToturial(false);

			MobileJoystick.transform.localPosition 			= new Vector3(MobileJoystick.transform.localPosition.x,MobileJoystick.transform.localPosition.y,1);			
			MobileJoystick.GetComponent<Joystick>().enabled = true;				 					

			MobileJoystick.GetComponent<Animation>().enabled = false;
			MobileJoystick.transform.localScale  			 = Vector3.zero;
			// A nonzero tutorialIndex is what IsTutorialComplete checks, so from now on every
			// later SetToAnimation call returns immediately.
			PlayerPrefs.SetInt("tutorialIndex" , 1);
			// In the tutorial run the countdown starts only once the tutorial ends.
			GameTimerHandler.Instance.StartCountDown();
			break;


		}
	}
	/// <summary>
	/// Escape acts as the pause button in PlayState but calls EnablePausePage directly, skipping
	/// the button animation and the ad shown for a tapped pause.
	/// </summary>
	void Update () {
		if (mGameState == eGAME_STATE.PlayState && Input.GetKeyDown(KeyCode.Escape)) {
			_sButtonClickTag = "PauseButton";
			Debug.Log("Pausebtnheare");
			EnablePausePage ();
		}
		// inputs handled//

		Touch[] mTouches = Input.touches;

		//If Touch is not applicable
		if(mTouches.Length <= 0){
			// Frames without touches stop here, so checkForEnablingCarButton below runs only on
			// frames with at least one touch.
			return;
		}

		//If Touch began
		if(mTouches[0].phase == TouchPhase.Began){
			// Only the first touch, and only in its Began phase, counts as a tap; multi-touch and
			// drags are ignored.
			InputHandler(mTouches[0].position);
		}
		
		checkForEnablingCarButton();
	}
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install reads as tutorial not
	/// done.
	/// </summary>
	public bool IsTutorialComplete(){
		if(PlayerPrefs.GetInt("tutorialIndex") == 0){
			return false;
		}
		return true;
	}
	/// <summary>
	/// Hit-tests the tap against GUITexture screen rects in a fixed order, and the state checks
	/// decide which buttons are live. The character, pause and camera branches return after a hit,
	/// so a single tap triggers at most one of them. Taps are ignored while
	/// GlobalVariables.g_bIsAnimationAvaliable is set.
	/// </summary>
	void InputHandler(Vector3 toucPos){
		if(GlobalVariables.g_bIsAnimationAvaliable) {
			return;
		}

		//==========Jump Button Clicked

		if(mGameState == eGAME_STATE.PlayState){
			// The jump button advances the tutorial only at step 5; outside the tutorial this
			// branch does nothing, since jumping is handled elsewhere.
			if(JumpButton.guiTexture.GetScreenRect().Contains(toucPos)){
				if(GameManager.Instance.tCount == 5){
					SoundHandler.Instance.PlayButtonClick();

					GameManager.Instance.tCount = 6;
					SetToAnimation(GameManager.Instance.tCount);
					
				}//jump
			}
		}
		//==========Mobile Joystick Clicked
		if(mGameState == eGAME_STATE.PlayState) {
			// Tapping the joystick at step 6 moves to step 7, which ends the tutorial.
			if(MobileJoystick.guiTexture.GetScreenRect().Contains(toucPos)) {
				if(GameManager.Instance.tCount == 6){
					SoundHandler.Instance.PlayButtonClick();
					
					GameManager.Instance.tCount = 7;
					SetToAnimation(GameManager.Instance.tCount);					
				}//jotstick
			}
		}

		//===========Character Enable Button Clicked
		if(mGameState == eGAME_STATE.PlayState && CharacterEnableButton.activeInHierarchy) {

			// This button is shown only while mounted, so it triggers a dismount;
			// HandleCharacterController dismounts whatever value it receives in that case.
			if(CharacterEnableButton.guiTexture.GetScreenRect().Contains(toucPos)) {
				SoundHandler.Instance.PlayButtonClick();
				HandleCharacterController(eGAME_CONTROLLER.Character);
				return;
			}
		}
		//===========Pause Button Clicked
		if(mGameState == eGAME_STATE.PlayState && PauseButton) {

			// Outside the tutorial tCount is still set to 3, but SetToAnimation returns at once
			// because the tutorial is complete, so it has no visible effect.
			if(PauseButton.guiTexture.GetScreenRect().Contains(toucPos)) {
				if( IsTutorialComplete() || GameManager.Instance.tCount  == 2){
					SoundHandler.Instance.PlayButtonClick();
					_sButtonClickTag = "PauseButton";
	               	// The tag set just before is what ButtonClickAnimationComplete switches on to
	               	// show an ad and open the pause page.
	               	PauseButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);

					GameManager.Instance.tCount = 3;
					SetToAnimation(GameManager.Instance.tCount);
					return;
			}
		}
		}
		//=======Camera Button Clicked
		if( mGameState == eGAME_STATE.PlayState &&  CameraButton) {

			// During the tutorial only the wrap back to preset 1 advances the step. Starting at 1,
			// three taps go 2, 3, then 1, and the third tap sets tCount to 2.
			if(CameraButton.guiTexture.GetScreenRect().Contains(toucPos)) {
				if( IsTutorialComplete() || GameManager.Instance.tCount  == 1){

					SoundHandler.Instance.PlayButtonClick();
					mi_CameraID++;
					if(mi_CameraID > 3){
						mi_CameraID = 1;
						
						if(!IsTutorialComplete()){
							GameManager.Instance.tCount = 2;
							SetToAnimation(GameManager.Instance.tCount);
						}
					}
					ChangeCamera();
					return;
				}
			}
		}	

		//=========In GameUI - Pause Page Retry,Home,More Games button Clicked
		if(mGameState == eGAME_STATE.PauseState) {

			// Retry, home and more games are blocked until the tutorial is complete; only the
			// close button works mid-tutorial, and only at step 3.
			if(pause_RetryButton.guiTexture.GetScreenRect().Contains(toucPos) && IsTutorialComplete()){
				SoundHandler.Instance.PlayButtonClick();   				

				_sButtonClickTag = "RetryButton";
				// The scaling animation is added on demand if the button lacks it, whereas
				// pause_Close and PauseButton are assumed to carry one already.
				if(!pause_RetryButton.GetComponent<ButtonScalingAnimation>()){
					pause_RetryButton.AddComponent<ButtonScalingAnimation>();
				}
            	pause_RetryButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
			}
			else if(pause_HomeButton.guiTexture.GetScreenRect().Contains(toucPos) && IsTutorialComplete()) {
				SoundHandler.Instance.PlayButtonClick();   

				_sButtonClickTag = "GamePlayHome";
				if(!pause_HomeButton.GetComponent<ButtonScalingAnimation>()){
					pause_HomeButton.AddComponent<ButtonScalingAnimation>();
				}
            	pause_HomeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
			}
			else if(pause_MG.guiTexture.GetScreenRect().Contains(toucPos) && IsTutorialComplete()) {
				SoundHandler.Instance.PlayButtonClick();       

				_sButtonClickTag = "MoreGames";	
				moregames();
			}
			else if(pause_Close.guiTexture.GetScreenRect().Contains(toucPos) ) {
				if( IsTutorialComplete() || GameManager.Instance.tCount  == 3){
					SoundHandler.Instance.PlayButtonClick();       
					
					_sButtonClickTag = "PauseCloseButton";
	               	pause_Close.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
					
					GameManager.Instance.tCount = 4;
					SetToAnimation(GameManager.Instance.tCount);
					
				}
			}
		}

		//=========GameOver UI - Page - Retry,Home,MoreGames
		else if(mGameState == eGAME_STATE.GameOverState)  {

			// Time-out page buttons are checked with no tutorial condition; retry and home go
			// through the same tag dispatch as on the pause page.
			if(TU_RetryButton.guiTexture.GetScreenRect().Contains(toucPos)) {
				SoundHandler.Instance.PlayButtonClick();       	

				_sButtonClickTag = "RetryButton";
				if(!TU_RetryButton.GetComponent<ButtonScalingAnimation>())
				{
					TU_RetryButton.AddComponent<ButtonScalingAnimation>();
				}
				TU_RetryButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
			}
			else if(TU_HomeButton.guiTexture.GetScreenRect().Contains(toucPos)) {
				SoundHandler.Instance.PlayButtonClick();       				
				
				_sButtonClickTag = "GamePlayHome";
				if(!TU_HomeButton.GetComponent<ButtonScalingAnimation>())
				{
					TU_HomeButton.AddComponent<ButtonScalingAnimation>();
				}
				TU_HomeButton.GetComponent<ButtonScalingAnimation>().OnButtonClick(this.gameObject);
			}
			else if(TU_MG.guiTexture.GetScreenRect().Contains(toucPos)) {
				SoundHandler.Instance.PlayButtonClick();       						
				
				_sButtonClickTag = "MoreGames";	
				moregames();
			}
		}

		//==========ACHIEVEMENT PAGE - Close Button
		else if(mGameState == eGAME_STATE.ShowAchievement) {

			// The achievement close button responds only in task mode; the instructions close
			// button responds only while the Instructions page is shown. Both return to play with
			// the in-game UI visible.
			if(A_closeBtn.guiTexture.GetScreenRect().Contains(toucPos) && GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK) {
				SoundHandler.Instance.PlayButtonClick();       						
				
				AchievementPopUp.SetActive(false);
				mGameState  = eGAME_STATE.PlayState;
				InGameUI.SetActive(true);
			}
			else if(I_Close.guiTexture.GetScreenRect().Contains(toucPos) && Instructions.activeInHierarchy) {
				SoundHandler.Instance.PlayButtonClick();       						
				
				Instructions.SetActive(false);
				mGameState = eGAME_STATE.PlayState;
				InGameUI.SetActive(true);
			}
		}
	}
	/// <summary>
	/// Dispatches on _sButtonClickTag, which the tap handlers set before starting a button
	/// animation, so the tag decides which action runs.
	/// </summary>
	public void ButtonClickAnimationComplete()
	{
		switch(_sButtonClickTag)
		{
			//Game Play
				
		case "PauseButton":
			// The pause page opens only after the ad call; the Escape path skips both this case
			// and the ad.
			Debug.Log("Pausebtn");						
			GameConfigs.Instance.ShowAd();
            EnablePausePage();
			break;
		case "RetryButton":
			Debug.Log("Pauseretrybtn");
			GameConfigs.Instance.ShowAd();
			GoatMenuHandler.isRetryPress = true;
			// Both retry and home reload through LoadingScene with GoatSelectionScene as the
			// target. Retry raises isRetryPress and Home clears it.
			GlobalVariables.g_sSceneToBeLoaded	=	"GoatSelectionScene";
			Application.LoadLevel("LoadingScene");			
			break;
		case "PauseCloseButton":
			ClosePausePage();			
			break;
		case "GamePlayHome":
			Debug.Log("Pausehomebtn");	
			// Home uses ShowUnityAd where retry and pause use ShowAd.
			GameConfigs.Instance.ShowUnityAd();
			GoatMenuHandler.isRetryPress = false;
			GlobalVariables.g_sSceneToBeLoaded	=	"GoatSelectionScene";
			Application.LoadLevel("LoadingScene");
			break;

		// The social and more-games tags only log here; more games is already launched by
		// moregames at tap time.
		case "GamePlayFB":
			Debug.Log("FB -- ");						
			break;
		case "GameplayWhatsapp":
			Debug.Log("Whats app -- ");						
			break;
		case "MessangerBtn":
			Debug.Log("Messanger -- ");						
			break;
		case "GamePlayTwitter":
			Debug.Log("Twitter -- ");						
			break;
		case "gPlusBtn":
			Debug.Log("G Plus");
			break;
		case "MoreGames":
			Debug.Log("Pausemorebtn");
			break;
		}
	}
	void moregames()
	{
		Debug.Log("More Games");
		GameConfigs.Instance.ShowMoreGames();		
	}
	/// <summary>
	/// Hides the in-game UI and timer and enters PauseState, which switches InputHandler to the
	/// pause-page buttons.
	/// </summary>
	private void EnablePausePage()
	{
		PausePage.SetActive(true);
		
		mGameState				= eGAME_STATE.PauseState;
		
		InGameUI.SetActive(false);			
		TimerBase.SetActive(false);
	}
	/// <summary>
	/// Shows the timer again only in task mode, matching SetToInGamePage, which hides it in arcade
	/// mode; PausePageHandler animates the page out.
	/// </summary>
	public void ClosePausePage()
	{
		InGameUI.SetActive(true);	
		
		if(GlobalVariables.mGamePlayMode	==	eGAMEPLAY_MODE.TASK)		
			TimerBase.SetActive(true);		
			
		PausePage.GetComponent<PausePageHandler>().AnimateButtonAndDisable();							
	}
	/// <summary>
	/// The 1.5 s wait uses scaled time, so it stretches while Time.timeScale is below 1; afterwards
	/// the in-game UI gives way to the time-out page.
	/// </summary>
	IEnumerator SetToLevelFailState(){
		SoundHandler.Instance.playOnLevelFailed();
		yield return new WaitForSeconds(1.5f);
		InGameUI.SetActive(false);
		TimeOut.SetActive(true);
		Debug.Log("LevelFail");
	}
	/// <summary>
	/// The tutorial overlay is hidden at once, while the time-out page appears after the
	/// coroutine's delay.
	/// </summary>
	public void OnTimeUp(){
		Debug.Log("OnTimeUp");
		StartCoroutine(SetToLevelFailState());
		ShowToturial(false);		
		ShowRating++;
		if(ShowRating == 3){
			ShowRating = 0;	
			print ("show rating here.............");
		}
	}

	/// <summary>
	/// If already mounted, any call dismounts: the character is unparented, the jump button is
	/// restored and the camera preset is reapplied for on-foot distances. Otherwise it starts a
	/// mount by jumping, disabling the character's collider and finishing the mount 0.4 s later in
	/// EnableParticleForCarEnabling.
	/// </summary>
	void HandleCharacterController(eGAME_CONTROLLER mController) {
		if(mGameContoller == eGAME_CONTROLLER.Bike || mGameContoller == eGAME_CONTROLLER.Car) {
			CharacterController.Instance.DisableCarDrivingAnimation();
			mGameContoller = eGAME_CONTROLLER.Character;
			CarUserControl.Instance.SetRigidBodyForCar(true);
			CharacterController.Instance.transform.parent = null;
			JumpButton.guiTexture.enabled = true;
            // Runs after mGameContoller becomes Character, so ChangeCamera picks the on-foot
            // preset values.
            ChangeCamera();
			if(mg_GoatShadow){
				mg_GoatShadow.SetActive(true);	
			}
		}else if(mController == eGAME_CONTROLLER.Car) {
			_bChangingContoller = true;
			// Mounting uses the target vehicle's own CarUserControl, while dismounting uses the
			// CarUserControl.Instance singleton.
			mg_Car.GetComponent<CarUserControl>().SetRigidBodyForCar(false);
			CharacterController.Instance.Jump(true);
			CharacterController.Instance.DisableCollider();
			StartCoroutine(EnableParticleForCarEnabling (0.4f , eGAME_CONTROLLER.Car));
		}else if(mController == eGAME_CONTROLLER.Bike) {
			_bChangingContoller = true;			
			mg_Bike.GetComponent<CarUserControl>().SetRigidBodyForCar(false);
			CharacterController.Instance.Jump(true);
			CharacterController.Instance.DisableCollider();
			StartCoroutine(EnableParticleForCarEnabling (0.4f , eGAME_CONTROLLER.Bike));
		}
	}
	
	/// <summary>
	/// Slows time to 0.75 in CameraChangeState; LateUpdate then zooms the camera and ramps time
	/// back up to 1.
	/// </summary>
	void RotateCameraOnCarSelect() {
		mGameState  = eGAME_STATE.CameraChangeState;
		Time.timeScale	= 0.75f;
	}

	/// <summary>
	/// Restores play state and normal speed in one step, without the gradual ramp in LateUpdate.
	/// </summary>
	private	void invokeForTimeScaleChannge() {

		mGameState = eGAME_STATE.PlayState;
		Time.timeScale = 1;
	}

	/// <summary>
	/// Records that the proximity check last showed the vehicle button, so the buttons are hidden
	/// only once when the goat walks away instead of on every frame.
	/// </summary>
	private bool mb_ButtonEnable = false;
	/// <summary>
	/// While on foot and not mid-mount, measures the goat's distance to the car and bike and mounts
	/// the first vehicle in range. The car is checked first with a 4.5 threshold and the bike with
	/// 4, so with the car at 4.0 and the bike at 3.0 the car wins. While mounted it only makes sure
	/// the dismount button is shown.
	/// </summary>
	void checkForEnablingCarButton() {
		if(mGameContoller == eGAME_CONTROLLER.Character && _bChangingContoller == false) {
			Vector3 mcarPos = mg_Car.transform.position;
			Vector3 mBikePos = new Vector3(0,0,0);
			if(mg_Bike) {
				mBikePos = mg_Bike.transform.position;
			}
			Vector3 mCharacterPos = CharacterController.Instance.transform.position;
			
			float dist = Vector3.Distance(mcarPos,mCharacterPos);
			float distBike = Vector3.Distance(mBikePos,mCharacterPos);
			if(!mg_Bike) {
				// Without a bike the distance is forced to 1000, so the bike branch can never
				// fire.
				distBike = 1000;
			}
			 if(dist < 4.5) {
				//1st Task - Achievemnt - Coll Data Collection
				if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"3") == 0) {
					// Each car mount in task mode adds one to achievement 3's counter until that
					// achievement is unlocked.
					int mVal = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"3");
					mVal++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"3",mVal);
				}

				JumpButton.guiTexture.enabled = false;
				mb_ButtonEnable = true;
			    CarEnableButton.SetActive(true);
			    CharacterEnableButton.SetActive(false);
			    
				HandleCharacterController(eGAME_CONTROLLER.Car);

			 }
			 else if(distBike < 4)
			 {
				// The bike path matches the car path but adds nothing to achievement 3's counter.
				JumpButton.guiTexture.enabled = false;
				mb_ButtonEnable = true;
		     	 CarEnableButton.SetActive(true);
			    CharacterEnableButton.SetActive(false);
				 HandleCharacterController(eGAME_CONTROLLER.Bike);
			 }
			 else if(mb_ButtonEnable){
				// Walking out of range after a mount attempt hides both vehicle buttons once.
				mb_ButtonEnable = false;
				CarEnableButton.SetActive(false);
				CharacterEnableButton.SetActive(false);
				
			}
			
		}
		else if(mGameContoller == eGAME_CONTROLLER.Car || mGameContoller == eGAME_CONTROLLER.Bike){
			// Mounted state is established by EnableParticleForCarEnabling; from then on this
			// keeps the dismount button visible.
			if(!CharacterEnableButton.activeInHierarchy){
				CharacterEnableButton.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Spawns a floating score label at the hit point. getScoringValueBasedOnObjHit also adds the
	/// points and updates task and achievement progress, so that call must stay before the score
	/// display is refreshed.
	/// </summary>
	public void onObjectCollided(eOBJECT_TYPE _objType , Vector3 pos) {
		if(!_3DScoringText) {
			return;
		}
		GameObject ScoreText = Instantiate(_3DScoringText) as GameObject;
		ScoreText.name = "Score";
		ScoreText.transform.position = pos;
		// LookAt turns the label toward the main camera once, at spawn; it does not follow the
		// camera afterwards.
		ScoreText.transform.LookAt(Camera.main.transform);
		ScoreText.GetComponent<TextMesh>().text = getScoringValueBasedOnObjHit(_objType);
		// The label rises 1 unit over 1 s while fading to alpha 0 over 2 s. The fade's oncomplete
		// calls destroyScoreObj on this object with the label as the argument, so the clone is
		// removed after the fade.
		iTween.MoveBy(ScoreText, iTween.Hash("y", 1f, "time", 1f, "easetype", iTween.EaseType.linear));
		iTween.FadeTo(ScoreText, iTween.Hash("a", 0f , "time", 2f, "easetype", iTween.EaseType.linear,"oncomplete", "destroyScoreObj", "oncompletetarget", this.gameObject, "oncompleteparams", ScoreText));
		if(GameScoreDisplay) {
			GameScoreDisplay.guiText.text = m_iCurrentScore.ToString();
		}

	}
	/// <summary>
	/// Target of the iTween fade callback; it must stay public and keep this name and signature for
	/// the callback to find it.
	/// </summary>
	public void destroyScoreObj(GameObject _obj) {
		DestroyObject(_obj);
	}

	/// <summary>
	/// Removes any iTween components left on ScoringText and puts it back at the same screen
	/// position Start gives it.
	/// </summary>
	void destroyItweenComponentsForCollidedObject() {
		Component[] _component = ScoringText.GetComponents<iTween>();
		if(_component == null || _component.Length <= 0) {
			return;
		}
		foreach(Component tween in _component) {
			Destroy(tween);
		}

		if(ScoringText) {
			ScoringText.transform.position = new Vector3(0.5f,-0.1f,0f);
		}
	}



	/// <summary>
	/// Marks task tindex done once its hit count reaches the target, then checks whether the TASK
	/// strings match the scene's pattern of active tasks and, if so, starts the level-complete
	/// sequence.
	/// </summary>
	void SetToTaskHandler(int tindex, int missionTask , int totalTask){
		// The check uses >=, so a count that passes the target still marks the task; for example,
		// 3 hits against a target of 3 set TASK[tindex] to "1".
		if(missionTask >= totalTask) {
			TaskHandler.Instance.TASK[tindex]= "1";
			Debug.Log("1St Task Complete");
		}
		
		if(Application.loadedLevelName	==	"Jungle_Theme"){
			// Jungle_Theme activates tasks from the last backwards (0001, 0011, 0111, 1111 in
			// task1 to task4), and the level completes when exactly those TASK entries read "1".
			// Any other flag mix needs all four.
			if(TaskHandler.Instance.task1 == 0 && TaskHandler.Instance.task2 == 0 && TaskHandler.Instance.task3 == 0 && TaskHandler.Instance.task4 == 1){
				if((TaskHandler.Instance.TASK[0].Equals("0")) && (TaskHandler.Instance.TASK[1].Equals("0")) && (TaskHandler.Instance.TASK[2].Equals("0")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else if(TaskHandler.Instance.task1 == 0 && TaskHandler.Instance.task2 == 0 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1){
				if((TaskHandler.Instance.TASK[0].Equals("0")) && (TaskHandler.Instance.TASK[1].Equals("0")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else if(TaskHandler.Instance.task1 == 0 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1){
				if((TaskHandler.Instance.TASK[0].Equals("0")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else if(TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1){
				if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else{
				if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
					StartCoroutine(SetToLevelState());
				}
			}
		}
		else if(Application.loadedLevelName	==	"Village_Theme")
		{
			// Village_Theme activates tasks from the first forwards (1000, 1100, 1110, 1111). With
			// task1 and task2 set, the level completes when TASK reads "1","1","0","0".
			if(TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 0 && TaskHandler.Instance.task3 == 0 && TaskHandler.Instance.task4 == 0){
				if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("0")) && (TaskHandler.Instance.TASK[2].Equals("0")) && (TaskHandler.Instance.TASK[3].Equals("0"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else if(TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 0 && TaskHandler.Instance.task4 == 0){
				if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("0")) && (TaskHandler.Instance.TASK[3].Equals("0"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else if(TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 0){
				if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("0"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else if(TaskHandler.Instance.task1 == 1 && TaskHandler.Instance.task2 == 1 && TaskHandler.Instance.task3 == 1 && TaskHandler.Instance.task4 == 1){
				if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
					StartCoroutine(SetToLevelState());
				}
			}
			else{
				if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
					StartCoroutine(SetToLevelState());
				}
			}
		}
		else {
			// Other scenes ignore the task flags and need all four TASK entries marked.
			if((TaskHandler.Instance.TASK[0].Equals("1")) && (TaskHandler.Instance.TASK[1].Equals("1")) && (TaskHandler.Instance.TASK[2].Equals("1")) && (TaskHandler.Instance.TASK[3].Equals("1"))) {
				StartCoroutine(SetToLevelState());
			}
		}
	}
	
	/// <summary>
	/// Leaving PlayState right away stops further hits from adding points during the 1.5 s
	/// scaled-time delay before the complete page appears.
	/// </summary>
	IEnumerator SetToLevelState(){
		InGameUI.SetActive(false);
		mGameState = eGAME_STATE.GameWinState;
		yield return new WaitForSeconds(1.5f);
		LevelComplete.SetActive(true);
		Debug.Log("Level Complete");
		SoundHandler.Instance.playOnLevelComplete();
	}
	//Get the Scoring Text based on the Object Collided
	
	string getScoringValueBasedOnObjHit(eOBJECT_TYPE mObjectType)
	{
		// Plays a hit sound and picks a point value for the object type. For certain types it also
		// advances a task counter and an achievement counter, then adds the points to the run and
		// lifetime scores. The label chosen in each case is replaced below, so the returned text
		// is always "+" and the points; an unlisted type scores 0 and returns "+0".
		Debug.Log(mObjectType);
		int score = 0;
		string sScoreText = string.Empty;
		switch(mObjectType)
		{
		case eOBJECT_TYPE.WOODENBOX:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "Wooden Box "; score = 5;
			break;
		case eOBJECT_TYPE.APPLE_FRUIT_BOX:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Apple Box "; score = 5;
			break;
		case eOBJECT_TYPE.MANGO_BOX:
			SoundHandler.Instance.PlayHitSteel();
			score = 5; sScoreText = "Mango Box "; 
			break;
		case eOBJECT_TYPE.WATERMELON_BOX:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "WaterMelon Box "; score = 10;
			break;
		case eOBJECT_TYPE.CART:
			SoundHandler.Instance.PlayHitWood();
			sScoreText = "Cart "; score = 10;
			// Hits count toward a task only in task mode, only while that task is unfinished, and,
			// for village items and jungle animals, only when the scene's task flag is nonzero.
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[1].Equals("0") && TaskHandler.Instance.task2 != 0){
					TaskHandler.Instance.mtSecond+=1;
					SetToTaskHandler(1,TaskHandler.Instance.mtSecond, TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
			}
			break;
		case eOBJECT_TYPE.CART_WHEEL:
			SoundHandler.Instance.PlayHitWood();
			sScoreText = "Cart Wheel "; score = 15;
			break;
		case eOBJECT_TYPE.BANANA_TREE:
			SoundHandler.Instance.PlayHitWood();
			sScoreText = "Banana Tree "; score = 10;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[2].Equals("0") && TaskHandler.Instance.task3 != 0){
				TaskHandler.Instance.mtThird+=1;
				SetToTaskHandler(2,TaskHandler.Instance.mtThird, TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
			}

			//2nd Task - Achievements - Break Banana Tree
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"6") == 0) {
				int mVal = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"6");
				mVal++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"6",mVal);
			}
			break;
		case eOBJECT_TYPE.FENCE:
			SoundHandler.Instance.PlayHitTRafficLight();
			sScoreText = "Fence "; score = 10;
			break;
		case eOBJECT_TYPE.CABBAGE:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Cabbage "; score = 5;
			break;
		case eOBJECT_TYPE.PUMPKIN:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Pumpkin "; score = 5;
			break;
		case eOBJECT_TYPE.GRAPES:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Grapes "; score = 10;
			break;
		case eOBJECT_TYPE.REDFLOWER:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Flower "; score = 20;
			break;
		case eOBJECT_TYPE.SUNFLOWER:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Sun Flower "; score = 5;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[3].Equals("0") && TaskHandler.Instance.task4 != 0){
				TaskHandler.Instance.mtFourth+=1;
				SetToTaskHandler(3,TaskHandler.Instance.mtFourth, TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
			}
			break;
		case eOBJECT_TYPE.WOOD:
			SoundHandler.Instance.PlayHitWood();
			sScoreText = "Wood Bunch "; score = 10;
			break;
		case eOBJECT_TYPE.BARREL:
			SoundHandler.Instance.PlayHitWood();
			sScoreText = "Barrel "; score = 5;
			break;
		case eOBJECT_TYPE.FRUIT_SHOP:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "Fruit Shop "; score = 20;
				
				if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[0].Equals("0") && TaskHandler.Instance.task1 != 0) {
						TaskHandler.Instance.mtFrist+=1;
						SetToTaskHandler(0,TaskHandler.Instance.mtFrist, TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
				}

			//3rd Task - Achievements - Fruits Shop Hit
				if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"4") == 0) {
					int mVal = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"4");
					mVal++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"4",mVal);
			}

			break;
		case eOBJECT_TYPE.POT:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Pot "; score = 10;
			break;


		// The bucket shares the box sound and points but is left out of achievement 5's counter by
		// the check below.
		case eOBJECT_TYPE.WOODEN_BUCKET:
		case eOBJECT_TYPE.WOODEN_BOX_1:
		case eOBJECT_TYPE.WOODEN_BOX_2:
		case eOBJECT_TYPE.WOODEN_BOX_3:
			SoundHandler.Instance.PlayHitTRafficLight();
			sScoreText = "Wooden Box "; score = 5;
			//4th Task - Achievements - Box Hit
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK) {
				
				if(mObjectType != eOBJECT_TYPE.WOODEN_BUCKET && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"5") == 0) {
					int mVal = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"5");
					mVal++;
					PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"5",mVal);
				}
			}
			break;
		case eOBJECT_TYPE.CITY_BARRICADE:
			 SoundHandler.Instance.PlayHitWood();
			sScoreText = "Barricade "; score = 5;
			// City task items skip the nonzero task-flag test that village and jungle items apply;
			// they need only task mode and an unfinished task.
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[1].Equals("0")) {
				TaskHandler.Instance.mtSecond+=1;
				SetToTaskHandler(1,TaskHandler.Instance.mtSecond, TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
			}
				break;
		case eOBJECT_TYPE.CITY_BICYCLE:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "BiCycle "; score = 20;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[0].Equals("0")){
				TaskHandler.Instance.mtFrist+=1;
				SetToTaskHandler(0,TaskHandler.Instance.mtFrist, TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
			}
			break;
		case eOBJECT_TYPE.CITY_DUSTBIN:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "DustBin "; score = 10;
			break;
		case eOBJECT_TYPE.CITY_FIREHYDRANT:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "Fire Hydrant "; score = 5;
			break;
		case eOBJECT_TYPE.CITY_GARBBAGEBAG:
			SoundHandler.Instance.PlayHitWood();
			sScoreText = "Bag "; score = 5;
			break;
		case eOBJECT_TYPE.CITY_GARBBAGECOLLECTOR:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "Garbbage Collector "; score = 10;
			break;
		case eOBJECT_TYPE.CITY_MAILBOX:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "Mail Box "; score = 15;
			break;
		case eOBJECT_TYPE.CITY_PAPERBOX:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "Papaer Box "; score = 5;
			break;
		case eOBJECT_TYPE.CITY_PATHBLOCKER:
			SoundHandler.Instance.PlayHitBox();
			sScoreText = "Path Blocker "; score = 5;
			break;
		case eOBJECT_TYPE.CITY_STREETLAMP:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "StreetLight "; score = 5;
				// Street lamps count toward task index 3, as sunflowers and hippos do in the other
				// scenes.
				if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[3].Equals("0")){
						TaskHandler.Instance.mtFourth+=1;
						SetToTaskHandler(3,TaskHandler.Instance.mtFourth, TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
				}
			break;
		case eOBJECT_TYPE.CITY_WOODENCARTE:
			SoundHandler.Instance.PlayHitWood();
			sScoreText = "Wooden Box "; score = 10;
			break;
		case eOBJECT_TYPE.CITY_Humans:
			sScoreText = "Traffic Light "; score = 10;
			SoundHandler.Instance.PlayHitTRafficLight();
			// CITY_Humans counts toward task index 2 and also toward achievement 7 below.
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[2].Equals("0")){
					TaskHandler.Instance.mtThird+=1;
					SetToTaskHandler(2,TaskHandler.Instance.mtThird, TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
			}

			//4th Task - Achievements - Human Hit
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"7") == 0) {
				int mVal = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"7");
				mVal++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"7",mVal);
		   }
			break;
		case eOBJECT_TYPE.CITY_STREETSIGN_1:
		case eOBJECT_TYPE.CITY_STREETSIGN_2:
		case eOBJECT_TYPE.CITY_STREETSIGN_3:
		case eOBJECT_TYPE.CITY_STREETSIGN_4:
		case eOBJECT_TYPE.CITY_STREETSIGN_5:
		case eOBJECT_TYPE.CITY_STREETSIGN_6:
		case eOBJECT_TYPE.CITY_STREETSIGN_7:
		case eOBJECT_TYPE.CITY_STREETSIGN_8:
		case eOBJECT_TYPE.CITY_STREETSIGN_9:
		case eOBJECT_TYPE.CITY_STREETSIGN_10:
		case eOBJECT_TYPE.CITY_STREETSIGN_11:
		case eOBJECT_TYPE.CITY_STREETSIGN_12:
		case eOBJECT_TYPE.CITY_STREETSIGN_13:
		case eOBJECT_TYPE.CITY_STREETSIGN_14:
			sScoreText = "Sign Board "; score = 5;
			SoundHandler.Instance.PlayHitSteel();

			//5th Task - Achievements - Sign Board Hit
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"10") == 0) {
				int mVal = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"10");
				mVal++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"10",mVal);
			}

			break;
		case eOBJECT_TYPE.JUNGLE_BEAR:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Bear"; score = 5;
			break;
		case eOBJECT_TYPE.JUNGLE_COW:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Cow"; score = 5;
				if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[0].Equals("0") && TaskHandler.Instance.task1 != 0){
					TaskHandler.Instance.mtFrist+=1;
					SetToTaskHandler(0,TaskHandler.Instance.mtFrist, TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
				}
			break;
		case eOBJECT_TYPE.JUNGLE_DEER:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Deer"; score = 5;
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[1].Equals("0") && TaskHandler.Instance.task2 != 0){
					TaskHandler.Instance.mtSecond+=1;
					SetToTaskHandler(1,TaskHandler.Instance.mtSecond, TaskHandler.Instance.mSecond[TaskHandler.Instance.currentTaskIndex]);
			}
			break;
		case eOBJECT_TYPE.JUNGLE_ELEPHANT:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Elephant"; score = 5;
			break;
		case eOBJECT_TYPE.JUNGLE_HIPPO:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Hippo"; score = 5;
				if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[3].Equals("0") && TaskHandler.Instance.task4 != 0){
					TaskHandler.Instance.mtFourth+=1;
					SetToTaskHandler(3,TaskHandler.Instance.mtFourth, TaskHandler.Instance.mFourth[TaskHandler.Instance.currentTaskIndex]);
				}
			break;
		case eOBJECT_TYPE.JUNGLE_LION:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Lion"; score = 5;
			break;
		case eOBJECT_TYPE.JUNGLE_RHINO:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Rhino"; score = 5;
			break;
		case eOBJECT_TYPE.JUNGLE_SHEEP:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Sheep"; score = 5;
			break;
		case eOBJECT_TYPE.JUNGLE_ZEBRA:
			SoundHandler.Instance.PlayHitSteel();
			sScoreText = "Zebra"; score = 5;
				if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && TaskHandler.Instance.TASK[2].Equals("0") && TaskHandler.Instance.task3 != 0){
					TaskHandler.Instance.mtThird+=1;
					SetToTaskHandler(2,TaskHandler.Instance.mtThird, TaskHandler.Instance.mThird[TaskHandler.Instance.currentTaskIndex]);
				}
			break;
		}
		// For example, a CART hit returns "+10", whatever text its case set.
		sScoreText = "+" + score;

		// Run and lifetime totals are written to PlayerPrefs after every scored hit, so they
		// persist even if the scene is left without finishing.
		if(mGameState == eGAME_STATE.PlayState) {
			m_iCurrentScore += score;
			m_iTotalScore += score;
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,m_iTotalScore);
		 	PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,m_iCurrentScore);
	    }

		//Achievements - Timer Task - Coll Data Score Collection Achievement		
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"1") == 0) {
							PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"1",m_iCurrentScore);						
		}

		//Achievements - Arcade Task - Critical Score Achievement	
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"2") == 0) {
							PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"2",m_iCurrentScore);						
		}
		return sScoreText;
			
	}

	/// <summary>
	/// Car hits give 25 points and count toward achievement 8; other hits give 20 and count toward
	/// achievement 9. Both then follow the same PlayState scoring and score-achievement update as
	/// object hits.
	/// </summary>
	public void ScoringForCarAndHumanHit(bool isCar) {
		int score=0;
		int mVal =0;
		if(isCar) {
			score =25;
			
			//Achievements - Timer Task - car collsion Achievement
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"8") == 0) {
				mVal	= PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"8");
				mVal++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"8",mVal);
			}
		}
		else {
			score = 20;
			//Achievements - Timer Task -Human collsion Achievement
			if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"9") == 0) {
				mVal	= PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"9");
				mVal++;
				PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"9",mVal);
			}
		}

		if(mGameState == eGAME_STATE.PlayState) {
			m_iCurrentScore += score;
			m_iTotalScore +=score;
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,m_iTotalScore);
			PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,m_iCurrentScore);
		}

		//Achievements - Timer Task - Coll Data Score Collection Achievement		
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"1") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"1",m_iCurrentScore);						
		}

		//Achievements - Arcade Task - Critical Score Achievement	
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"2") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"2",m_iCurrentScore);						
		}
	}

	/// <summary>
	/// A goat collision scores like a non-car hit: 20 points, and it shares achievement 9's counter
	/// with those hits.
	/// </summary>
	public void ScoringForGoatCollsion() {
		int score=0;
		int mVal =0;
		score = 20;
		//Achievements - Timer Task -Human collsion Achievement
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"9") == 0) {
			mVal	= PlayerPrefs.GetInt(GlobalVariables.g_sAchievementCurVal+"9");
			mVal++;
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"9",mVal);
		}
		
		if(mGameState == eGAME_STATE.PlayState) {
			m_iCurrentScore += score;
			m_iTotalScore +=score;
			PlayerPrefs.SetInt(GlobalVariables.g_sTotalPointsScored,m_iTotalScore);
			PlayerPrefs.SetInt(GlobalVariables.g_sCurrentScore,m_iCurrentScore);
		}

		//Achievements - Timer Task - Coll Data Score Collection Achievement		
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"1") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"1",m_iCurrentScore);						
		}
		
		//Achievements - Arcade Task - Critical Score Achievement	
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK && PlayerPrefs.GetInt(GlobalVariables.g_sAchievementBool+"2") == 0) {
			PlayerPrefs.SetInt(GlobalVariables.g_sAchievementCurVal+"2",m_iCurrentScore);						
		}
	}

	/// <summary>
	/// For each locked achievement, compares its stored current value with its stored target and
	/// unlocks it once current reaches the target; for example, a target of 50 with a current of 50
	/// unlocks. A target never stored reads as 0, so that achievement unlocks on the first check.
	/// </summary>
	private void checkForAchievementsComplete() {
		if(AchievementsHandler.Instance == null)
			return;
		// Keys are numbered from 1, matching the suffixes "1" to "10" used by the scoring methods.
		for (int i = 1; i <= m_iTotalAchievements; i++) {
			string bCheck = GlobalVariables.g_sAchievementBool+i;
			//achievement unlocked or not.
			if(PlayerPrefs.GetInt(bCheck) == 0) {
				//no
				string cCheck = GlobalVariables.g_sAchievementCurVal+i;
				int total = PlayerPrefs.GetInt(GlobalVariables.g_sAchievementTarget+i);
				int current = PlayerPrefs.GetInt(cCheck);
				if(total <= current)  {
					// The unlock flag is stored before the animation starts, so later frames skip
					// this achievement and the animation plays only once.
					PlayerPrefs.SetInt(bCheck,1);
					//show unlocked
					ShowAchievementUnlock(i);//Achievements Completed
				}
			}
		}
	}

	void ShowAchievementUnlock(int achievemntUnlockedVal) {
		// Returns when either instance is missing.
		if(AchievementsHandler.Instance == null || AchievementAnimationScript.Instance == null)	
			return;
		AchievementAnimationScript.Instance.StartAnimationForAchievements(achievemntUnlockedVal);
	}

	/// <summary>
	/// Runs after every Update, so the camera ramp and the achievement check see this frame's state
	/// changes.
	/// </summary>
	void LateUpdate() {
		// The ramp runs only once RotateCameraOnCarSelect has lowered timeScale, so during the 0.8
		// s wait after a mount the state stays CameraChangeState and taps are ignored.
		if(mGameState == eGAME_STATE.CameraChangeState && Time.timeScale < 1) {
			if(Camera.main.fieldOfView < 60) {
				Camera.main.fieldOfView +=0.5f;
			}
			// A delay counted in frames: 0.05 per frame up to 0.5 holds the slowed speed for about
			// ten frames before the speed-up begins.
			if(mf_TimerForDelay < mf_TargetTimer) {
				mf_TimerForDelay+=0.05f;
				return;
			}
			// From 0.75, thirteen steps of 0.02 reach 1.01, which is then snapped to exactly 1
			// together with a field of view of 60 and a return to PlayState.
			Time.timeScale+=0.02f;
			if(Time.timeScale >= 1f) {
				Camera.main.fieldOfView = 60f;
				mf_TimerForDelay = 0;
				Time.timeScale = 1f;
				mGameState = eGAME_STATE.PlayState;
			}
		}

		//Check for all Achievements are Unlocked
		if(GlobalVariables.mGamePlayMode == eGAMEPLAY_MODE.TASK) {
			// Achievement unlocks are checked every frame, but only in task mode and only during
			// play.
			if(mGameState == eGAME_STATE.PlayState) {
				checkForAchievementsComplete();
			}
		}
		
	}

	/// <summary>
	/// Applies the follow-camera distance, height and look-at rotation for preset mi_CameraID, with
	/// vehicle variants. Any value outside 1 to 3 leaves the current settings unchanged.
	/// </summary>
	void ChangeCamera() {
		cameraLookAt = GameObject.Find("CamLookAt");
        switch (mi_CameraID)
        {
            case 1:			
				CameraObjScript.distance = 3f;
				CameraObjScript.height	=	1.5f;
				cameraLookAt.transform.localEulerAngles = Vector3.zero;
				// Preset 1 pulls the camera back from 3 to 4.5 while on either vehicle.
				if(mGameContoller == eGAME_CONTROLLER.Car || mGameContoller == eGAME_CONTROLLER.Bike) {
					print("no 1");
					CameraObjScript.distance = 4.5f;
					CameraObjScript.height	=	1.5f;
					cameraLookAt.transform.localEulerAngles = Vector3.zero;
				}
                break;
            case 2:
                print("no 3");
				CameraObjScript.distance = 2f;
				CameraObjScript.height	=	0.7f;
				cameraLookAt.transform.localEulerAngles = Vector3.zero;
				// Preset 2 has a closer variant for the car only; on the bike it keeps the on-foot
				// values.
				if(mGameContoller == eGAME_CONTROLLER.Car) {
					CameraObjScript.distance = 1.2f;
					CameraObjScript.height	=	0.5f;
					cameraLookAt.transform.localEulerAngles = Vector3.zero;
				}
                break;
            case 3:
                print("no 3");
				CameraObjScript.distance = 4f;
				CameraObjScript.height	=	1.25f;
				// Preset 3 ignores the controller and turns the look-at point 10 degrees.
				cameraLookAt.transform.localEulerAngles = new Vector3(0,-10,0);
                break;
          
        }
	}

	/// <summary>
	/// Completes a mount after the delay: it commits the controller, parents the goat to the
	/// vehicle, starts the vehicle's rotation and the driving animation, and 0.8 s later slows time
	/// and reapplies the camera.
	/// </summary>
	IEnumerator EnableParticleForCarEnabling( float delaytime , eGAME_CONTROLLER controllerState) {
		yield return new WaitForSeconds(delaytime);
		mGameContoller = controllerState;
		_bChangingContoller = false;
		
		// The shadow is found while it is still active and then cached, because after it is hidden
		// GameObject.Find can no longer see it and only the cached field can show it again on
		// dismount.
		mg_GoatShadow = GameObject.Find("Goat_Shadow");
		if(mg_GoatShadow){
			mg_GoatShadow.SetActive(false);	
		}
		
		// Entering CameraChangeState here makes InputHandler ignore taps until LateUpdate's ramp
		// returns the game to PlayState.
		mGameState  = eGAME_STATE.CameraChangeState;



		if(mGameContoller == eGAME_CONTROLLER.Car) {
			// Parenting makes the goat move with the vehicle; dismount clears the parent again.
			CharacterController.Instance.transform.parent = mg_Car.transform;
			mg_Car.GetComponent<ObjectRotationScript>().RotateCarForAnimation();
		}else if(mGameContoller == eGAME_CONTROLLER.Bike) {
			CharacterController.Instance.transform.parent = mg_Bike.transform;
			mg_Bike.GetComponent<ObjectRotationScript>().RotateCarForAnimation();
		}

		CarUserControl.Instance.SetRigidBodyForCar(false);

		CharacterController.Instance.EnableCarDrivingAnimation();
		// Invoke counts in scaled time; at this point timeScale is still 1, so the camera change
		// follows 0.8 s later.
		Invoke("InvokeCarEnablingAnimationAfterDelay",0.8f);
	}

	/// <summary>
	/// Slows time first so that ChangeCamera, running with the controller already set to the
	/// vehicle, applies the mounted preset at the start of the ramp.
	/// </summary>
	void InvokeCarEnablingAnimationAfterDelay() {
		RotateCameraOnCarSelect();
		ChangeCamera();
	}
	/// <summary>
	/// Frame counter and limit for the hold before the time ramp in LateUpdate; the counter is
	/// reset to 0 when the ramp finishes so the next mount starts fresh.
	/// </summary>
	private float mf_TimerForDelay = 0;
	private float mf_TargetTimer = 0.5f;
}
