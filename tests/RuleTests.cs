// The rules and branches the game rests on: which goat loads, which tasks count, what the countdown,
// the intro skip and the vehicles do at their limits.
using UnityEngine;
using Xunit;

/// <summary>
/// Level and TimeTrial set their own prefs, while GlobalVariables and GameplayManager.Instance are
/// read as statics, so values persist across Game instances within a test.
/// </summary>
public class RuleTests : Play
{
	static GameplayManager Gameplay { get { return GameplayManager.Instance; } }

	[Fact]
	public void Goats_up_to_the_enabled_one_load_and_are_not_sold_again()
	{
		Run("pref IsPlayerPrefs 1", "pref EnabledGoat 3", "pref TotalPointsScored 15000");
		ToGoats();
		// Three taps from goat 1 reach goat 4, above the enabled goat 3, so the start tap loads
		// nothing.
		for (int i = 0; i < 3; i++) Run("tap NextGoatButton", "wait 3");
		Run("tap 740 200", "wait 0.5");
		Assert.False(Said("scene LoadingScene"));
		// Goat 2 is already enabled, so buying it changes neither the enabled goat nor the 15000
		// balance.
		Run("tap PrevGoatButton", "wait 3", "tap PrevGoatButton", "wait 3", "tap GoatBuyButton", "wait 1");
		Assert.Equal(3, Pref(GlobalVariables.g_sEnabledGoat));
		Assert.Equal(15000, Pref(GlobalVariables.g_sTotalPointsScored));
		Run("tap PrevGoatButton", "wait 3", "tap 740 200");
		Assert.True(Said("scene LoadingScene"));
		Assert.Equal(1, GlobalVariables.g_iCurrentGoatSelected);

		// A second Game with every goat enabled, and the store opened and closed before play,
		// still starts with goat 1 when no arrow is tapped.
		Game again = new Game();
		again.Run("pref IsPlayerPrefs 1", "pref EnabledGoat 5", "pref EnabledTheme 3", "wait 12", "tap StoreButton", "wait 3", "tap StoreCloseButton", "wait 3");
		again.Run("tap PlayButton", "wait 3", "tap VillageThemeButton", "wait 3", "tap TimeTrialButton", "wait 4", "tap 740 200");
		Assert.Contains(again.Lines, l => l.Contains("scene LoadingScene"));
		Assert.Equal(1, GlobalVariables.g_iCurrentGoatSelected);
	}

	[Fact]
	public void City_level_needs_all_four_tasks()
	{
		TimeTrial("City");
		foreach (string hit in new[] { "CITY_BICYCLE", "CITY_BARRICADE", "CITY_Humans" })
			Run("hit " + hit, "hit " + hit, "hit " + hit);
		Run("wait 2");
		Assert.Equal(eGAME_STATE.PlayState, Gameplay.mGameState);
		Run("hit CITY_STREETLAMP", "hit CITY_STREETLAMP", "hit CITY_STREETLAMP", "wait 2");
		Assert.True(Obj("LevelComplete").activeSelf);
	}

	[Fact]
	public void Task_index_stops_at_three_and_the_next_level_is_marked_random()
	{
		Run("pref taskIndex 3");
		TimeTrial();
		// With taskIndex preset to 3, the current task needs six hits of each target.
		Assert.Equal(6, TaskHandler.Instance.mFrist[TaskHandler.Instance.currentTaskIndex]);
		foreach (string hit in new[] { "FRUIT_SHOP", "CART", "BANANA_TREE", "SUNFLOWER" })
			for (int i = 0; i < 6; i++) Run("hit " + hit);
		Run("wait 2");
		Assert.True(Obj("LevelComplete").activeSelf);
		// After completion the index stays at 3 and the next level is flagged as random.
		Assert.Equal(3, Pref("taskIndex"));
		Assert.Equal(1, Pref("IsRandomTask"));
	}

	[Fact]
	public void Countdown_holds_while_paused()
	{
		TimeTrial();
		// Escape pauses, and the countdown stays unchanged over five seconds until a second escape
		// resumes it.
		Run("escape", "wait 1");
		float left = Gameplay.levelCompleteTimer;
		Run("wait 5");
		Assert.Equal(left, Gameplay.levelCompleteTimer);
		Run("escape", "wait 1");
		Assert.True(Gameplay.levelCompleteTimer < left);
	}

	[Fact]
	public void Free_roam_counts_no_tasks_and_no_achievements()
	{
		Run("pref AchievementTarget5 2");
		Level("Village", false);
		// With target 5 set to 2, the two box hits would unlock it in a time trial; in free roam
		// nothing counts, yet the hits still score 70.
		Run("hit WOODEN_BOX_1", "hit WOODEN_BOX_2", "hit FRUIT_SHOP", "hit FRUIT_SHOP", "hit FRUIT_SHOP", "wait 2");
		Assert.Equal(0, Pref(GlobalVariables.g_sAchievementCurVal + "5"));
		Assert.Equal(0, Pref(GlobalVariables.g_sAchievementBool + "5"));
		Assert.False(Obj("LevelComplete").activeSelf);
		Assert.Equal(70, Pref(GlobalVariables.g_sCurrentScore));
	}

	[Fact]
	public void A_level_without_the_banner_still_unlocks_achievements()
	{
		Run("pref AchievementTarget5 2");
		TimeTrial();
		// Removing the banner does not stop the two box hits from setting achievement 5.
		Object.DestroyImmediate(Obj("AchievementBanner"));
		Run("hit WOODEN_BOX_1", "hit WOODEN_BOX_2", "wait 1");
		Assert.Equal(1, Pref(GlobalVariables.g_sAchievementBool + "5"));
	}

	[Fact]
	public void Intro_can_be_skipped_only_in_its_first_five_seconds()
	{
		// A tap at eight seconds leaves the camera tween running, away from MenuPos.
		Run("wait 8", "tap 640 450", "wait 0.1");
		Assert.NotEqual(Obj("MenuPos").transform.position, Camera.main.transform.position);
		Assert.NotNull(Camera.main.GetComponent<iTween>());
	}

	[Fact]
	public void Goat_near_the_bike_only_rides_the_bike()
	{
		Level("City", false);
		// Moving the goat to -7,0,0 puts it near the bike, so the tap mounts it; the goat is
		// parented to the bike, and CharacterEnableButton later returns control to the character.
		Run("move Goat1 -7 0 0", "tap 640 360", "wait 1.3");
		Assert.Equal(eGAME_CONTROLLER.Bike, Gameplay.mGameContoller);
		Assert.Equal(Obj("Bike").transform, Obj("Goat1").transform.parent);
		Assert.True(Obj("CarEnableButton").activeSelf);
		Run("wait 4", "tap 640 360", "tap CharacterEnableButton", "tap 640 360", "wait 1");
		Assert.Equal(eGAME_CONTROLLER.Character, Gameplay.mGameContoller);
	}
}
