// The menu scene, each through the host's commands.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test runs in its own instance and so starts from the fresh Game that Play creates; pages
/// are reached through ToMenu, ToThemes, ToModes and ToGoats, each adding its taps and waits onto
/// the one before.
/// </summary>
public class MenuTests : Play
{
	[Fact]
	public void Launch_requests_an_interstitial_then_loads_the_menu()
	{
		Run("pref NoAdsBuy 1", "wait 3");
		// Setting NoAdsBuy through the host's pref command gets a reply line starting with a
		// question mark, and the interstitial is still requested, unlike the PlayerPrefs.SetInt
		// case further down.
		Assert.True(Said("? pref NoAdsBuy 1"));
		// Log lines start with a bracketed elapsed time, so the prefixes pin the ad request to one
		// second in and the scene load to two seconds in.
		Assert.Contains(game.Lines, l => l.StartsWith("[  1.0") && l.Contains("AdMob: interstitial requested"));
		Assert.Contains(game.Lines, l => l.StartsWith("[  2.0") && l.Contains("scene GoatSelectionScene"));
		Assert.True(Said("Unity Ads: initialised with game id YOUR_ANDROID_GAME_ID"));
	}

	[Fact]
	public void Button_presses_show_a_ready_interstitial_and_a_unity_ad()
	{
		// The launch request is shown by the PlayButton tap inside ToThemes and a new one is
		// requested right after, giving one shown line and two requested lines.
		ToThemes();
		Assert.Equal(1, Count("AdMob: interstitial shown"));
		Assert.Equal(2, Count("AdMob: interstitial requested"));
		Run("tap ThemeBackButton", "wait 3");
		Assert.True(Said("Unity Ads: ad shown"));
	}

	[Fact]
	public void No_ads_bought_blocks_both_kinds_of_ad()
	{
		// The pref is written before any wait, so it is already set when the launch request would
		// fire at one second.
		PlayerPrefs.SetInt("NoAdsBuy", 1);
		ToThemes();
		Run("tap ThemeBackButton", "wait 3");
		// A bare "AdMob" matches every AdMob line, so neither a request nor a show may appear.
		Assert.False(Said("AdMob"));
		Assert.False(Said("Unity Ads: ad shown"));
	}

	[Fact]
	public void More_games_opens_the_developer_page_and_rate_me_the_game_page()
	{
		ToMenu();
		Run("tap MoreGamesButton", "tap RateMeButton");
		Assert.True(Said("open https://play.google.com/store/apps/developer?id=Sample+Studio"));
		Assert.True(Said("open " + GlobalStrings.s_GameURL));
	}

	[Fact]
	public void Main_menu_shows_the_balance_and_a_tap_skips_the_intro()
	{
		Saved(1234);
		Run("wait 3");
		// A position sampled three seconds in and half a second later differs while the intro
		// camera is still flying.
		Vector3 before = Camera.main.transform.position;
		Run("wait 0.5");
		Assert.NotEqual(before, Camera.main.transform.position);
		// A tap during the intro ends the fly-in at once, so after two seconds the camera sits
		// exactly on MenuPos.
		Run("tap 640 450", "wait 2");
		Assert.Equal(Obj("MenuPos").transform.position, Camera.main.transform.position);
		Assert.True(OnScreen("PlayButton"));
		// The saved balance appears as plain digits with no separators.
		Assert.Equal("1234", Text("MenuPoints"));
	}

	[Fact]
	public void Settings_and_store_open_from_the_menu_and_the_camera_turns()
	{
		ToMenu();
		float yaw = Camera.main.transform.eulerAngles.y;
		Run("tap SettingsButton", "wait 3");
		Assert.True(OnScreen("SettingsCloseButton"));
		// Opening settings turns the camera by more than ten degrees of yaw.
		Assert.True(Camera.main.transform.eulerAngles.y > yaw + 10);
		Run("tap SettingsCloseButton", "wait 3", "tap StoreButton", "wait 3");
		Assert.True(OnScreen("StoreCloseButton"));
		// The open store keeps PlayButton from being tappable.
		Assert.False(OnScreen("PlayButton"));
	}

	[Fact]
	public void Leaderboard_achievement_and_gplus_only_animate()
	{
		ToMenu();
		Run("tap LeaderBoardButton", "tap AchievementButton", "tap GPlusButton", "tap RemoveAdsButton", "wait 1");
		// None of these taps changes the page; RemoveAdsButton only logs a line.
		Assert.Equal(eCURRENTPAGE.Menu, GoatMenuHandler.Instance.mCurrentPage);
		Assert.True(OnScreen("PlayButton"));
		Assert.True(Said("Removeads"));
	}

	[Fact]
	public void Theme_arrows_scroll_the_row_between_its_stops()
	{
		ToThemes();
		// The left arrow is hidden at the first stop.
		Assert.False(OnScreen("ThemeLeftArrow"));
		Run("tap ThemeRightArrow", "wait 1", "tap ThemeRightArrow", "wait 1");
		// Stops are 0.81 apart: two right taps land exactly on -1.62, the last stop, where the
		// right arrow hides and the jungle button comes into view.
		Assert.Equal(-1.62f, Obj("ThemesRow").transform.position.x);
		Assert.False(OnScreen("ThemeRightArrow"));
		Assert.True(OnScreen("JungleThemeButton"));
		Run("tap ThemeLeftArrow", "wait 1");
		// One left tap goes back to -0.81; this comparison uses precision 3 rather than exact
		// equality.
		Assert.Equal(-0.81f, Obj("ThemesRow").transform.position.x, 3);
		Assert.True(OnScreen("ThemeBG") && Obj("ThemeBG").guiTexture.color.a == 1f);
	}

	[Fact]
	public void City_and_jungle_open_only_with_their_points()
	{
		Saved(15000);
		ToThemes();
		// With 15000 points, reaching the theme page raises the enabled-theme pref to 2, which
		// opens City while Jungle still refuses.
		Assert.Equal(2, Pref(GlobalVariables.g_sEnabledTheme));
		Run("tap ThemeRightArrow", "wait 1", "tap ThemeRightArrow", "wait 1", "tap JungleThemeButton", "wait 3");
		Assert.True(Said("Jungle Theme Not enabled"));
		Run("tap ThemeLeftArrow", "wait 1", "tap CityThemeButton", "wait 3");
		// Choosing City sets the global theme and moves on to the mode page.
		Assert.Equal(eGAME_THEME.Theme_City, GlobalVariables.mGameTheme);
		Assert.True(OnScreen("TimeTrialButton"));
	}

	[Fact]
	public void Theme_page_back_escape_and_store()
	{
		ToThemes();
		Run("escape", "wait 3");
		Assert.True(OnScreen("PlayButton"));
		// The store opened from the theme page closes back onto the theme page, not the menu.
		Run("tap PlayButton", "wait 3", "tap ThemeStoreButton", "wait 3");
		Assert.True(OnScreen("BuyAll"));
		Run("tap StoreCloseButton", "wait 3");
		Assert.True(OnScreen("VillageThemeButton"));
	}

	[Fact]
	public void Every_third_theme_visit_offers_all_themes()
	{
		ToThemes();
		// ToThemes was the first visit; this second visit shows no pop-up, and the third one below
		// does.
		Run("escape", "wait 3", "tap PlayButton", "wait 3");
		Assert.False(Obj("ThemePopUp").activeSelf);
		Run("escape", "wait 3", "tap PlayButton", "wait 3");
		Assert.True(OnScreen("ThemePopUpBuy"));
		Run("tap ThemePopUpBuy");
		// The pop-up's buy only sends a billing request, so the enabled-theme pref stays at 0.
		Assert.True(Said("GoogleIAB: purchase com.cowboy.horse.simulator.unlocklevels"));
		// Escape closes the pop-up first and leaves the theme page showing.
		Run("escape", "wait 1");
		Assert.False(Obj("ThemePopUp").activeSelf);
		Assert.True(OnScreen("VillageThemeButton"));
		Assert.Equal(0, Pref(GlobalVariables.g_sEnabledTheme));
	}

	[Fact]
	public void Free_roam_is_bought_for_2500_points_then_starts()
	{
		Saved(3000);
		ToModes();
		// An alpha of 0.3 marks free roam as not yet bought.
		Assert.Equal(0.3f, Obj("FreeRoamButton").guiTexture.color.a);
		Run("tap FreeRoamButton", "wait 4");
		// Buying costs 2500 points: 3000 - 2500 leaves 500, the purchase flag is saved, arcade
		// mode is set and the goat page opens.
		Assert.Equal(500, Pref(GlobalVariables.g_sTotalPointsScored));
		Assert.Equal(1, Pref("FreeModePurchased"));
		Assert.Equal(eGAMEPLAY_MODE.ARCADE, GlobalVariables.mGamePlayMode);
		Assert.True(OnScreen("GoatBackButton"));
	}

	[Fact]
	public void Free_roam_without_points_stays_locked_and_close_goes_back()
	{
		// With no saved balance the tap leaves the mode page as it was; escape and ModeCloseButton
		// both return to the themes.
		ToModes();
		Run("tap FreeRoamButton", "wait 4");
		Assert.True(OnScreen("FreeRoamButton"));
		Run("escape", "wait 3");
		Assert.True(OnScreen("VillageThemeButton"));
		Run("tap VillageThemeButton", "wait 3", "tap ModeCloseButton", "wait 3");
		Assert.True(OnScreen("VillageThemeButton"));
	}

	[Fact]
	public void Goat_shown_is_the_goat_bought()
	{
		Saved(25000);
		ToGoats();
		Run("tap NextGoatButton", "wait 3");
		// From goat 1, the next goat is priced at 10000 and the one after at 20000.
		Assert.Equal("10000", Text("GoatPrice"));
		Run("tap NextGoatButton", "wait 3");
		Assert.Equal("20000", Text("GoatPrice"));
		Run("tap GoatBuyButton", "wait 1");
		// Buying goat 3 raises the enabled goat to 3 and takes 25000 - 20000 = 5000, which the
		// page shows at once.
		Assert.Equal(3, Pref(GlobalVariables.g_sEnabledGoat));
		Assert.Equal(5000, Pref(GlobalVariables.g_sTotalPointsScored));
		Assert.Equal("5000", Text("GoatPoints"));
		Assert.False(Obj("GoatBuyPanel").activeSelf);
		// A tap at 740,200 starts a level with the goat on show, as Play.Level also does.
		Run("tap 740 200");
		Assert.True(Said("scene LoadingScene"));
		Assert.Equal(3, GlobalVariables.g_iCurrentGoatSelected);
	}

	[Fact]
	public void Goat_arrows_show_again_after_browsing_to_the_last_goat()
	{
		ToGoats();
		// Starting on goat 1, four taps reach the last goat, where the next arrow is deactivated.
		for (int i = 0; i < 4; i++) Run("tap NextGoatButton", "wait 3");
		Assert.False(Obj("NextGoatButton").activeSelf);
		Assert.True(OnScreen("PrevGoatButton"));
		// Entering the goat page again resets it to the first goat, so next shows and previous
		// hides.
		Run("escape", "wait 3", "tap VillageThemeButton", "wait 3", "tap TimeTrialButton", "wait 4");
		Assert.True(OnScreen("NextGoatButton"));
		Assert.False(Obj("PrevGoatButton").activeSelf);
	}

	[Fact]
	public void Goat_buy_without_points_opens_the_store_and_its_close_comes_back()
	{
		ToGoats();
		// Goat 2 costs 10000, which this balance lacks, so buying leaves the enabled goat at 1 and
		// opens the store instead.
		Run("tap NextGoatButton", "wait 3", "tap GoatBuyButton", "wait 3");
		Assert.Equal(1, Pref(GlobalVariables.g_sEnabledGoat));
		Assert.True(OnScreen("BuyAllGoats"));
		Run("tap StoreCloseButton", "wait 4");
		Assert.True(OnScreen("GoatBackButton"));
		// Closing that store returns to the goat page and restores its page state.
		Assert.Equal(eCURRENTPAGE.GoatSelection, GoatMenuHandler.Instance.mCurrentPage);
	}

	[Fact]
	public void Every_third_goat_visit_offers_all_goats_and_back_returns_to_themes()
	{
		ToGoats();
		// This is the second goat visit; the next line goes back through GoatBackButton and escape
		// to make the third, which shows the pop-up.
		Run("escape", "wait 3", "tap VillageThemeButton", "wait 3", "tap TimeTrialButton", "wait 4");
		Run("tap GoatBackButton", "wait 3", "escape", "wait 1", "tap VillageThemeButton", "wait 3", "tap TimeTrialButton", "wait 4");
		Assert.True(OnScreen("GoatPopUpBuy"));
		// Escape with the pop-up closed stays on the goat page, and the billing request unlocks no
		// goat.
		Run("tap GoatPopUpBuy", "tap GoatPopUpClose", "wait 0.1", "escape", "wait 1");
		Assert.True(Said("GoogleIAB: purchase com.cowboy.horse.simulator.unlockhorses"));
		Assert.False(Obj("GoatPopUp").activeSelf);
		Assert.Equal(1, Pref(GlobalVariables.g_sEnabledGoat));
		Assert.True(OnScreen("GoatBackButton"));
	}

	[Fact]
	public void Store_buttons_ask_billing_and_unlock_nothing()
	{
		ToMenu();
		// Every store button only logs its purchase request; no pref changes.
		Run("tap StoreButton", "wait 3", "tap BuyNoAds", "tap BuyAllGoats", "tap BuyAllThemes", "wait 1", "tap BuyAll");
		foreach (string sku in new[] { "noads", "unlockhorses", "unlocklevels", "unlockall" })
			Assert.True(Said("GoogleIAB: purchase com.cowboy.horse.simulator." + sku));
		Assert.Equal(1, Pref(GlobalVariables.g_sEnabledGoat));
		Assert.Equal(0, Pref(GlobalVariables.g_sEnabledTheme));
		Assert.Equal(0, Pref("NoAdsBuy"));
		// BuyAllGoats was tapped before the one-second wait, so its tween is gone, while BuyAll,
		// tapped last with no wait, is still animating.
		Assert.Null(Obj("BuyAllGoats").GetComponent<iTween>());
		Assert.NotNull(Obj("BuyAll").GetComponent<iTween>());
		Run("escape", "wait 3");
		Assert.True(OnScreen("PlayButton"));
	}

	[Fact]
	public void Store_hides_buttons_for_what_is_unlocked()
	{
		// With goat 5 and theme 3 enabled there is nothing left to unlock, so the store hides all
		// three bundle buttons and keeps only no-ads.
		Run("pref IsPlayerPrefs 1", "pref EnabledGoat 5", "pref EnabledTheme 3");
		ToMenu();
		Run("tap StoreButton", "wait 3");
		Assert.False(Obj("BuyAllGoats").activeSelf);
		Assert.False(Obj("BuyAllThemes").activeSelf);
		Assert.False(Obj("BuyAll").activeSelf);
		Assert.True(OnScreen("BuyNoAds"));
		Assert.True(StoreController.storeBuyBtnPress);
	}

	[Fact]
	public void Settings_credits_scroll_and_close_hides_them_first()
	{
		ToMenu();
		Run("tap SettingsButton", "wait 3", "tap CreditsButton", "wait 2");
		GoatMenuHandler menu = GoatMenuHandler.Instance;
		Assert.True(Field<bool>(menu, "showCreditsPage"));
		// After two seconds the credits' ypos is more than 50 below 250.
		Assert.True(Field<float>(menu, "ypos") < 250 - 50);
		// The first close tap only hides the credits; settings stays open until a second close.
		Run("tap SettingsCloseButton", "wait 1");
		Assert.False(Field<bool>(menu, "showCreditsPage"));
		Assert.True(OnScreen("SettingsCloseButton"));
		Run("tap SettingsMoreGames", "tap PromoButton", "tap SettingsCloseButton", "wait 3");
		Assert.True(Said("open https://play.google.com/store/apps/developer"));
		Assert.True(OnScreen("PlayButton"));
		// Escape with the credits up goes straight back to the menu and clears the credits flag as
		// well.
		Run("tap SettingsButton", "wait 3", "tap CreditsButton", "escape", "wait 3");
		Assert.True(OnScreen("PlayButton"));
		Assert.False(Field<bool>(menu, "showCreditsPage"));
		Run("tap SettingsButton", "wait 3", "tap SettingsCloseButton", "wait 3");
		Assert.True(OnScreen("PlayButton"));
	}

	[Fact]
	public void Selected_menu_goat_walks_its_path_after_its_idle_clips()
	{
		Run("wait 3");
		bool walked = false, otherWalked = false;
		// The loop polls once a second for up to 40 seconds until goat 1 walks; Range(2, 4) yields
		// goats 2 through 5, none of which may walk.
		for (int s = 0; s < 40 && !walked; s++)
		{
			Run("wait 1");
			walked = Obj("MenuGoat1").animation.playing == "Walk";
			otherWalked |= Enumerable.Range(2, 4).Any(g => Obj("MenuGoat" + g).animation.playing == "Walk");
		}
		Assert.True(walked);
		Assert.False(otherWalked);
		Assert.Contains(Obj("MenuGoat2").animation.playing, new[] { "Idle1", "Idle2", "Eat", "Roar" });
		Run("wait 2");
		// Two more seconds of walking move goat 1 off the point 30,0,0.
		Assert.NotEqual(new Vector3(30, 0, 0), Obj("MenuGoat1").transform.position);
	}

	[Fact]
	public void Swipe_row_scrolls_one_step_per_part_width_dragged()
	{
		Run("wait 3");
		float first = Obj("SwipeItem1").transform.position.x;
		// A 400-pixel leftward drag advances the row one step and moves SwipeItem1 left by 115/3,
		// about 38.3 units.
		Run("drag 1000 300 600 300", "wait 2");
		Assert.Equal(1, SwipeHandler.SharedInstance.currentValue);
		Assert.Equal(first - 115f / 3f, Obj("SwipeItem1").transform.position.x, 1);
		// An 1100-pixel rightward drag from step 1 ends at 0 and goes no lower.
		Run("drag 100 300 1200 300", "wait 2");
		Assert.Equal(0, SwipeHandler.SharedInstance.currentValue);
	}
}
