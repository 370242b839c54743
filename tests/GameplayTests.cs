// The loading page and the gameplay scenes, each through the host's commands.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives whole scenes through text commands passed to Run (tap, wait, hit, move, escape, pref) and
/// checks the result in scene objects, game states, saved preferences and printed lines. Helpers
/// from the base class set up each level or menu first. Each wait advances simulated time, so the
/// waits below decide how far a scene has got when it is checked. An assertion on an exact total
/// therefore depends on every hit and wait before it.
/// </summary>
public class GameplayTests : Play
{
	/// <summary>
	/// The manager is read again on every use, so after a scene reload the tests see the new
	/// level's manager.
	/// </summary>
	static GameplayManager Gameplay { get { return GameplayManager.Instance; } }

	[Fact]
	public void Loading_page_fills_its_bar_and_hands_over_to_the_level()
	{
		ToGoats();
		Run("tap 740 200", "wait 1.5");
		Assert.True(Said("scene LoadingScene"));
		LoadingPage page = LoadingPage.Instance;
		Assert.Equal("Village_Theme", Application.loadedLevelName);
		Assert.True(Field<float>(page, "progress") > 0.1f);
		Assert.True(GameManager.Instance.isLoadingPageEnable);
		Run("wait 6");
		// The test uses the engine's ==, so a destroyed page counts as null; Assert.Null would
		// look only at the reference and still see the object.
		Assert.True(page == null);
		Assert.False(GameManager.Instance.isLoadingPageEnable);
		Assert.True(Obj("TaskPopUp").activeSelf);
	}

	[Fact]
	public void Free_roam_keeps_only_the_chosen_goat_and_plays_with_no_timer()
	{
		Level("Village", false);
		Assert.NotNull(Obj("Goat1"));
		// Only the chosen goat is left in the scene, so Obj finds no second goat.
		Assert.Null(Obj("Goat2"));
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		Assert.True(Obj("InGameUI").activeSelf);
		Assert.False(Obj("TimeImg").activeSelf);
		Run("wait 5");
		// In free roam the countdown never starts, so five seconds of play leave the timer at
		// zero.
		Assert.Equal(0f, Gameplay.levelCompleteTimer);
	}

	[Fact]
	public void Time_trial_shows_the_tasks_and_their_close_starts_play_and_the_countdown()
	{
		Level("Village", true);
		Assert.Equal(eGAME_STATE.TaskState, Gameplay.mGameState);
		Assert.Equal(1, TaskHandler.Instance.task1);
		Run("tap TaskPopUpClose", "wait 2");
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		Assert.True(Obj("TaskPageInGame").activeSelf);
		// With precision 0 both values are rounded to whole numbers, so a timer of, say, 177.7
		// rounds to 178 and passes.
		Assert.Equal(178f, Gameplay.levelCompleteTimer, 0);
	}

	[Fact]
	public void Tutorial_walks_its_seven_steps_by_taps()
	{
		Level("Village", true, tutorialDone: false);
		Run("tap TaskPopUpClose", "wait 0.5");
		Assert.True(Obj("TutorialText").activeSelf);
		Run("tap PauseButton", "wait 0.5");
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		Run("tap CameraButton", "tap CameraButton", "tap CameraButton", "wait 0.5");
		// The tutorial step counter tCount is checked at 2, 4 and 6 as each group of taps
		// completes a step.
		Assert.Equal(2, GameManager.Instance.tCount);
		Run("tap PauseButton", "wait 1", "tap pause_Retry", "wait 0.5");
		Assert.Equal(1, Count("scene LoadingScene"));
		Run("tap pause_Close", "wait 1");
		Assert.Equal(4, GameManager.Instance.tCount);
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		Run("tap TaskArrow", "wait 0.5", "tap Jump Button", "wait 0.5");
		Assert.Equal(6, GameManager.Instance.tCount);
		// The countdown stays at zero while the tutorial runs and starts only once it ends, which
		// is why the timer later reads above 178.
		Assert.Equal(0f, Gameplay.levelCompleteTimer);
		Run("tap MobileJoystick", "wait 1");
		// The final joystick tap saves tutorialIndex as 1 and hands the joystick back to the
		// player.
		Assert.Equal(1, Pref("tutorialIndex"));
		Assert.True(Obj("MobileJoystick").GetComponent<Joystick>().enabled);
		Assert.False(Obj("TutorialText").activeSelf);
		Assert.True(Gameplay.levelCompleteTimer > 178f);
	}

	[Fact]
	public void Camera_button_cycles_the_three_presets()
	{
		Level("Village", false);
		SmooothFollowCamera follow = Camera.main.GetComponent<SmooothFollowCamera>();
		Assert.Equal(3f, follow.distance);
		// The presets go from distance 3 to 2 (height 0.7), then to 4, and a third tap returns to
		// 3 with height 1.5.
		Run("tap CameraButton");
		Assert.Equal(2f, follow.distance);
		Assert.Equal(0.7f, follow.height);
		Run("tap CameraButton");
		Assert.Equal(4f, follow.distance);
		Run("tap CameraButton");
		Assert.Equal(3f, follow.distance);
		Assert.Equal(1.5f, follow.height);
	}

	[Fact]
	public void Pause_opens_and_closes_by_button_and_escape_and_retry_goes_to_goat_selection()
	{
		Level("Village", false);
		Run("tap PauseButton", "wait 1");
		Assert.Equal(eGAME_STATE.PauseState, Gameplay.mGameState);
		Assert.True(OnScreen("pause_Retry"));
		Run("tap pause_Close", "wait 1");
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		Assert.False(Obj("PausePage").activeSelf);
		// Escape opens the same pause page that the button does.
		Run("escape", "wait 1");
		Assert.True(Obj("PausePage").activeSelf);
		// More Games only prints the store link; the retry then leads through the loading scene to
		// goat selection within the 9 s wait.
		Run("tap PauseMoreGames", "tap pause_Retry", "wait 0.5");
		Assert.True(Said("open https://play.google.com/store/apps/developer"));
		Assert.True(Said("scene LoadingScene"));
		Run("wait 9");
		Assert.Equal("GoatSelectionScene", Application.loadedLevelName);
		Assert.True(OnScreen("GoatBackButton"));
	}

	[Fact]
	public void Pause_home_goes_to_the_menu_even_after_a_retry()
	{
		Level("Village", false);
		// A retry goes to goat selection, and tapping 740 200 there loads Village_Theme again, so
		// pause_Home is checked from a level reached after a retry.
		Run("escape", "wait 1", "tap pause_Retry", "wait 9", "tap 740 200", "wait 8");
		Assert.Equal("Village_Theme", Application.loadedLevelName);
		Run("escape", "wait 1", "tap pause_Home", "wait 18");
		Assert.Equal("GoatSelectionScene", Application.loadedLevelName);
		Assert.True(OnScreen("PlayButton"));
	}

	[Fact]
	public void Hits_score_in_play_only_and_show_a_rising_fading_text()
	{
		Level("Village", false);
		Run("hit WOODENBOX", "wait 0.5");
		GameObject text = Obj("Score");
		// WOODENBOX is worth 5; half a second after the hit, its text has risen above 0.3 and
		// started to fade.
		Assert.Equal("+5", text.GetComponent<TextMesh>().text);
		Assert.True(text.transform.position.y > 0.3f);
		Assert.True(text.GetComponent<TextMesh>().color.a < 1f);
		Assert.Equal("5", Text("DisplayScore"));
		Run("hit car", "hit human", "hit goat", "wait 2");
		Assert.Null(Obj("Score"));
		// The car, human and goat hits add 65 to the 5 already scored, for 70 in both the current
		// and the total score.
		Assert.Equal(70, Pref(GlobalVariables.g_sCurrentScore));
		Assert.Equal(70, Pref(GlobalVariables.g_sTotalPointsScored));
		Run("escape", "wait 1", "hit WOODENBOX", "hit car");
		// While paused, further hits add nothing, so the total stays at 70.
		Assert.Equal(70, Pref(GlobalVariables.g_sTotalPointsScored));
	}

	[Fact]
	public void Village_tasks_complete_the_level_with_bonus_and_next_goes_to_goat_selection()
	{
		// The saved total starts at 30000, so the checks below expect it to grow only by this
		// level's 40 points plus the time bonus.
		Run("pref TotalPointsScored 30000");
		TimeTrial();
		Run("hit FRUIT_SHOP", "hit FRUIT_SHOP", "wait 1");
		float left = Gameplay.levelCompleteTimer;
		Run("hit FRUIT_SHOP", "wait 2");
		Assert.True(Obj("LevelComplete").activeSelf);
		// The bonus is 50 points per second left, taken before the last hit; for example, 176.3 s
		// left gives 8815 and a total of 38855.
		int bonus = (int)System.Math.Round(left * 50);
		Assert.Equal("40", Text("LC_Score"));
		Assert.Equal(bonus.ToString(), Text("LC_TimeBonus"));
		Assert.Equal((30040 + bonus).ToString(), Text("LC_TotalScore"));
		Assert.Equal(30040 + bonus, Pref(GlobalVariables.g_sTotalPointsScored));
		Assert.Equal(1, Pref("taskIndex"));
		Run("wait 3");
		// LC_Next is tapped only after this animation flag has cleared.
		Assert.False(GlobalVariables.g_bIsAnimationAvaliable);
		Run("tap LC_Next", "wait 9");
		Assert.True(OnScreen("GoatBackButton"));
	}

	[Fact]
	public void Jungle_level_with_only_task_four_completes_after_cows_were_hit()
	{
		TimeTrial("Jungle");
		// Only the fourth task is set in Jungle.
		Assert.Equal(new[] { 0, 0, 0, 1 }, new[] { TaskHandler.Instance.task1, TaskHandler.Instance.task2, TaskHandler.Instance.task3, TaskHandler.Instance.task4 });
		for (int i = 0; i < 4; i++) Run("hit JUNGLE_COW");
		// Four cow hits leave the first task's counter at "0", and three hippo hits then complete
		// the level.
		Assert.Equal("0", TaskHandler.Instance.TASK[0]);
		Run("hit JUNGLE_HIPPO", "hit JUNGLE_HIPPO", "hit JUNGLE_HIPPO", "wait 5");
		Assert.True(Obj("LevelComplete").activeSelf);
		Run("escape", "wait 18");
		Assert.True(OnScreen("PlayButton"));
	}

	[Fact]
	public void Countdown_at_zero_ends_in_the_game_over_page()
	{
		TimeTrial();
		// Even after 179 s the level is still in play, and another 1.5 s ends it; the TimeOut page
		// appears 3 s later still.
		Run("hit WOODENBOX", "wait 179");
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		Run("wait 1.5");
		Assert.Equal(eGAME_STATE.GameOverState, Gameplay.mGameState);
		Assert.False(Obj("TimeOut").activeSelf);
		Run("wait 3");
		Assert.True(Obj("TimeOut").activeSelf);
		// Only the WOODENBOX hit scored, so both the score and the total read 5.
		Assert.Equal("5", Text("TU_Score"));
		Assert.Equal("5", Text("TU_TotalScore"));
		Rect retry = Obj("TU_Retry").guiTexture.GetScreenRect(), twitter = Obj("Twitter").guiTexture.GetScreenRect();
		// Retry's rect ends at or before the point where Twitter's begins along y, so the two do
		// not overlap, while Home and Retry sit at one height.
		Assert.True(retry.y + retry.height <= twitter.y);
		Assert.Equal(Obj("TU_Home").transform.position.y, Obj("TU_Retry").transform.position.y);
		Run("escape", "wait 9");
		Assert.True(OnScreen("GoatBackButton"));
	}

	[Fact]
	public void Goat_near_the_car_gets_on_with_slow_motion_and_the_character_button_gets_off()
	{
		Level("Village", false);
		// Moving the goat 8 units along x puts it near the car, so the centre tap starts the Jump
		// animation.
		Run("move Goat1 8 0 0", "tap 640 360");
		Assert.Equal("Jump", Obj("Horse_new animation").animation.playing);
		Run("wait 1.3");
		Assert.Equal(eGAME_CONTROLLER.Car, Gameplay.mGameContoller);
		Assert.Equal(Obj("Car").transform, Obj("Goat1").transform.parent);
		// Getting on parents the goat to the car and slows time, and 4 s later the time scale is
		// back at 1.
		Assert.True(Time.timeScale < 1f);
		Run("wait 4");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		// The character button and the taps around it take the goat off the car, which unparents
		// it and returns it to Idle.
		Run("tap 640 360", "tap CharacterEnableButton", "tap 640 360", "wait 1", "tap 640 360");
		Assert.Equal(eGAME_CONTROLLER.Character, Gameplay.mGameContoller);
		Assert.Null(Obj("Goat1").transform.parent);
		Assert.Equal("Idle", Obj("Horse_new animation").animation.playing);
	}

	[Fact]
	public void Achievement_unlocks_once_and_shows_its_banner()
	{
		// Achievement 5 needs only 2 hits here, so two boxes unlock it and set its saved flag to
		// 1.
		Run("pref AchievementTarget5 2");
		TimeTrial();
		Run("hit WOODEN_BOX_1", "hit WOODEN_BOX_2", "wait 1");
		Assert.Equal(1, Pref(GlobalVariables.g_sAchievementBool + "5"));
		Assert.True(Obj("AchievementBanner").activeSelf);
		Assert.Equal("Achievement 5 unlocked", Text("AchievementText"));
		Run("wait 4");
		Assert.False(Obj("AchievementBanner").activeSelf);
		Run("hit WOODEN_BOX_3", "wait 1");
		Assert.False(Obj("AchievementBanner").activeSelf);
		// The third hit shows no banner again, and the saved progress stays at 2.
		Assert.Equal(2, Pref(GlobalVariables.g_sAchievementCurVal + "5"));
	}

	[Fact]
	public void Lion_in_range_runs_at_the_goat_and_empties_the_health_bar()
	{
		Level("Jungle", false);
		Run("wait 1");
		Assert.Equal("idle", Obj("Lion").animation.playing);
		// Moving the goat 8 units along z brings it within the lion's range, while the rhino stays
		// idle.
		Run("move Goat1 0 0 8", "wait 1");
		Assert.Equal("RunNew", Obj("Lion").animation.playing);
		Run("wait 4");
		Assert.Equal("clawsAttackCombo", Obj("Lion").animation.playing);
		// The lion's attack shrinks the health bar's inset below its 200 width, and six seconds on
		// the goat dies and the game is over.
		Assert.True(Obj("Healthbar").guiTexture.pixelInset.width < 200);
		Assert.Equal("idle", Obj("Rhino").animation.playing);
		Run("wait 6");
		Assert.Equal(eGAME_STATE.GameOverState, Gameplay.mGameState);
		Assert.Equal("Horse2Die", Obj("Horse_new animation").animation.playing);
		Run("wait 2");
		Assert.True(Obj("TimeOut").activeSelf);
	}
}
