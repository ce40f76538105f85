/*
 * Checks the menu side of the game: the splash hand-over, daily coins, the sound toggle, settings,
 * the like bonus, outside links and sharing, the character and mission screens, the shop, the back
 * key with its rating dialog, pause and resume, and the stored game state. Menu starts the game
 * scene with the given prefs and runs 0.1 second. Tests pass today's date unless they want the
 * daily grant. Outside actions show up only as text in the output of Do, so tests search that
 * output for OpenURL, Java calls and Application.Quit.
 */
using System;
using UnityEngine;

public class MenuTests
{
	static string today = DateTime.Now.ToString("MM/dd/yyyy");

	static Play Menu(params string[] prefs)
	{
		Play play = new Play("templeRun", prefs);
		play.Do("run 0.1");
		return play;
	}

	static ClickManagerScript Click { get { return Play.Get<ClickManagerScript>("GameManager"); } }

	static string Sprite(GameObject button)
	{
		// A button's state is read from the sprite name of its Background child.
		return button.transform.Find("Background").GetComponent<UISlicedSprite>().spriteName;
	}

	[Fact]
	public void MainMenuShowsOnStartWithAnInterstitial()
	{
		Play play = new Play("splash", "Todaydate=" + today);
		string first = play.Do("run 3.1");
		// The splash scene hands over to the main menu within 3.1 seconds, hiding the banner and
		// showing an interstitial, and every other panel starts closed.
		Assert.Contains("AdMob: banner hidden", first);
		Assert.Contains("AdMob: interstitial shown", first);
		Assert.NotNull(Play.Find("Main_menuHUD"));
		foreach (string panel in new[] { "Game_playHUD", "Game_pauseHUD", "Game_overHUD", "ShopHUD", "MeCharacterHUD", "MissionHUD" })
		{
			Assert.Null(Play.Find(panel));
		}
		play.Restart("templeRun");
		Assert.Contains("AppLovin: interstitial shown", play.Do("run 0.1"));
	}

	[Fact]
	public void DailyCoinsAreAddedOnceADayWithTheToken()
	{
		Play play = Menu("COINS=20");
		// No Todaydate is given, so 500 daily coins are added: 20 + 500 = 520.
		Assert.Equal(520, PlayerPrefs.GetInt("COINS"));
		Assert.Equal("500  Coins  Added", Play.Get<UILabel>("DailyCoinsToken/Label").text);
		play.Do("run 1");
		// The token slides upward over time and is hidden after about four seconds.
		Assert.Equal(417.92f, Play.Find("DailyCoinsToken").transform.localPosition.y, 2);
		play.Do("run 3");
		Assert.Equal(511.85f, Click.DailyCoinsToken.transform.localPosition.y, 2);
		Assert.False(Click.DailyCoinsToken.active);
		play.Restart("templeRun");
		play.Do("run 0.1");
		// After a restart today's date is stored, so no second grant follows.
		Assert.Equal(520, PlayerPrefs.GetInt("COINS"));
		Assert.Null(Play.Find("DailyCoinsToken"));
	}

	[Fact]
	public void PlayShowsTheGameplayHud()
	{
		Play play = Menu("ME=2", "Todaydate=" + today);
		string printed = play.Do("click PlayClickBtn", "run 0.1");
		Assert.Null(Play.Find("Main_menuHUD"));
		Assert.NotNull(Play.Find("Game_playHUD"));
		Assert.Equal(GameState.GameRunning, Play.Get<MainScript>("GameManager").gameState);
		Assert.Null(Play.Find("PowerBar"));
		Assert.Null(Play.Find("SecondPowerBar"));
		// Starting play shows the banner and reports the chosen character by name.
		Assert.Contains("AdMob: banner shown", printed);
		Assert.Contains("Flurry: User Played With OLIVIA", printed);
	}

	[Fact]
	public void SoundButtonMutesEverySourceAndIsRemembered()
	{
		Play play = Menu("Todaydate=" + today);
		AudioSource source = Play.Get<AudioSource>("AudioManager");
		play.Do("click SoundClickBtn");
		Assert.Equal("mute_button", Sprite(Click.SoundBtn));
		Assert.Equal("mute_button", Sprite(Click.PauseSoundButton));
		// Muting reaches the AudioManager source and both the menu and pause sound buttons, and it
		// is stored as off or on.
		Assert.True(source.mute);
		Assert.Equal("off", PlayerPrefs.GetString("sound"));
		play.Do("click SoundClickBtn");
		Assert.Equal("sound_button", Sprite(Click.SoundBtn));
		Assert.Equal("sound_button", Sprite(Click.PauseSoundButton));
		Assert.False(source.mute);
		Assert.Equal("on", PlayerPrefs.GetString("sound"));
		// A third click leaves sound muted, so after the restart the pause screen shows the stored
		// off state.
		play.Do("click SoundClickBtn");
		play.Restart("templeRun");
		play.Do("run 0.1", "click PlayClickBtn", "click PauseClickBtn", "run 0.1");
		Assert.Equal("mute_button", Sprite(Click.SoundBtn));
		Assert.Equal("mute_button", Sprite(Click.PauseSoundButton));
		Assert.True(Play.Get<AudioSource>("AudioManager").mute);
	}

	[Fact]
	public void SettingsSlideTheGridsOutAndBack()
	{
		Play play = Menu("Todaydate=" + today);
		play.Do("click settinsclick", "run 0.6");
		// Settings slide both grids together and slide them back on the second click.
		Assert.Equal(21.81f, Play.Find("grid").transform.localPosition.y, 2);
		Assert.Equal(21.81f, Play.Find("bgGrid").transform.localPosition.y, 2);
		play.Do("click settinsclick", "run 0.6");
		Assert.Equal(-137.1f, Play.Find("grid").transform.localPosition.y, 1);
	}

	[Fact]
	public void LikeBonusIsGivenOnce()
	{
		Play play = Menu("Todaydate=" + today, "COINS=100");
		Assert.Contains("OpenURL https://www.facebook.com/alsavous", play.Do("click FbButtonClick"));
		// The first click opens the page, adds 1000 coins, greys the button and stores
		// FacebookButton as 1. Later clicks open nothing.
		Assert.Equal(1100, PlayerPrefs.GetInt("COINS"));
		Assert.Equal("fb-desaturat", Sprite(Click.FbButton));
		Assert.Equal(1, PlayerPrefs.GetInt("FacebookButton"));
		Assert.DoesNotContain("OpenURL", play.Do("click FbButtonClick"));
		play.Restart("templeRun");
		play.Do("run 0.1");
		Assert.Equal("fb-desaturat", Sprite(Click.FbButton));
		// After a restart, the shop's like button sees the stored flag and gives neither coins nor
		// a link.
		play.Do("click ShopClickBtn", "run 0.1", "click LikeFacebookClick");
		Assert.Equal("Already a Fan", Play.Get<UILabel>("LikeLabel").text);
		Assert.Equal("like_grayscale", Sprite(Play.Find("LikeButton")));
		Assert.Equal(1100, PlayerPrefs.GetInt("COINS"));
	}

	[Fact]
	public void RateMoreAppsAndShareHandTheirAddressesOn()
	{
		Play play = Menu("Todaydate=" + today);
		// Each button hands its target outward, either as a printed OpenURL or as a Java call.
		Assert.Contains("OpenURL market://details?id=com.norsavel.junglerunnertwo3d", play.Do("click MainMenuRateThisAppClick"));
		Assert.Contains("OpenURL http://melrilin.example/webmoreapp/games/latestGames.php?packagename=com.common.game", play.Do("click MoreApp"));
		Assert.Contains("Java com.melrilin.sharingsdk.MainActivity.whatAppSharing(Hey Friend", play.Do("click shareButtonWhatsApp"));
		Assert.Contains("Java com.melrilin.sharingsdk.MainActivity.commomnSharing(Hey Friend", play.Do("click shareButtonCommon"));
	}

	[Fact]
	public void CharacterScreenPreviewsAndSavesTheChoice()
	{
		Play play = Menu("Todaydate=" + today, "ME=1");
		// ME=1 previews the first character. Choosing the girl changes only the preview, and ME
		// becomes 2 only after SelectButton.
		play.Do("click MeButtonClick", "run 0.1");
		Assert.NotNull(Play.Find("ChineseCharacter"));
		Assert.Null(Play.Find("MainCharacter"));
		Assert.Equal("selected_bnt", Play.Get<UISprite>("ChineseButton").spriteName);
		play.Do("click SelectGirlCharacter");
		Assert.NotNull(Play.Find("GirlCharacter"));
		Assert.Null(Play.Find("ChineseCharacter"));
		Assert.Equal(1, PlayerPrefs.GetInt("ME"));
		play.Do("click SelectButton");
		Assert.Equal(2, PlayerPrefs.GetInt("ME"));
		Assert.Equal("selected_bnt", Play.Get<UISprite>("GirlButton").spriteName);
		Assert.Contains("LoadLevel templeRun", play.Do("click BackButtonOnMeHUDClick"));
		Assert.NotNull(Play.Find("Main_menuHUD"));
	}

	[Fact]
	public void MissionScreenShowsTheCurrentMission()
	{
		Play play = Menu("Todaydate=" + today, "MISSION=4");
		// MISSION counts completed missions, so a stored 4 shows mission 5.
		play.Do("click MissionBtnClick");
		Assert.Equal("- 5", Play.Get<UILabel>("MissionNo").text);
		Assert.Equal("Get 1500 coins in one run", Play.Get<UILabel>("MissionText").text);
		play.Do("click BackButtonOnMissionClick");
		Assert.Null(Play.Find("MissionHUD"));
		Assert.NotNull(Play.Find("Main_menuHUD"));
	}

	[Fact]
	public void ShopSellsEachPowerUpLevel()
	{
		string[] keys = { "MAGNET", "SPRINT", "CoinDoubler", "MULTIPLIER", "SHIELD" };
		string[] handlers = { "DeductCoinsForMagnet", "DeductCoinsForBoost", "DeductCoinsForCoindoubler", "DeductCoinsForMultiplyer", "DeductCoinsForShield" };
		string[] prices = { "MagnetPrice", "BoostPrice", "CoinDoublerPrice", "MultiplierPrice", "ShieldPrice" };
		string[] bars = { "MagnetBar", "BoostBar", "CoinDoublerBar", "MultiplierBar", "ShieldBar" };
		Play play = Menu("Todaydate=" + today, "COINS=3000", "SPRINT=1");
		play.Do("click ShopClickBtn", "run 0.1");
		Assert.Equal("3000", Play.Get<UILabel>("TotalCoins").text);
		Assert.Equal("1000", Play.Get<UILabel>("BoostPrice").text);
		// SPRINT=1 means the boost already costs 1000 and its bar shows 0.22.
		Assert.Equal(0.22f, Play.Get<UISlider>("BoostBar").sliderValue);
		int coins = 3000;
		for (int i = 0; i < 5; i++)
		{
			int level = PlayerPrefs.GetInt(keys[i]);
			string printed = play.Do("click " + handlers[i]);
			// Each level costs 500 × level + 500. From 3000, the five buys cost 500, 1000, 500,
			// 500 and 500, leaving 2500, 1500, 1000, 500 and 0. The price label then shows the
			// next level's cost, and the bar moves to 0.22 at level 1 and 0.42 at level 2.
			coins -= 500 * level + 500;
			Assert.Equal(coins, PlayerPrefs.GetInt("COINS"));
			Assert.Equal(level + 1, PlayerPrefs.GetInt(keys[i]));
			Assert.Equal((500 * level + 1000).ToString(), Play.Get<UILabel>(prices[i]).text);
			Assert.Equal(level == 0 ? 0.22f : 0.42f, Play.Get<UISlider>(bars[i]).sliderValue);
			Assert.Equal(coins.ToString(), Play.Get<UILabel>("TotalCoins").text);
			// Each purchase prints a record ending with the new level.
			Assert.Contains(" purchased=" + (level + 1) + "}", printed);
		}
		play.Do("click HomeButtonClick");
		Assert.NotNull(Play.Find("Main_menuHUD"));
		// Escape in the shop returns to the main menu.
		play.Do("click ShopClickBtn", "key escape");
		Assert.Null(Play.Find("ShopHUD"));
		Assert.NotNull(Play.Find("Main_menuHUD"));
	}

	[Fact]
	public void ShopRefusesTooFewCoinsAndLevelsPastFive()
	{
		Play play = Menu("Todaydate=" + today, "COINS=400", "SHIELD=5");
		// 400 coins fall under the 500 price, so nothing is bought.
		play.Do("click ShopClickBtn", "run 0.1", "click DeductCoinsForMagnet");
		Assert.Equal(400, PlayerPrefs.GetInt("COINS"));
		Assert.Equal(0, PlayerPrefs.GetInt("MAGNET"));
		PlayerPrefs.SetInt("COINS", 10000);
		// Level 5 is the top, so even 10000 coins buy nothing and the bar stays full.
		play.Do("click DeductCoinsForShield");
		Assert.Equal(10000, PlayerPrefs.GetInt("COINS"));
		Assert.Equal(5, PlayerPrefs.GetInt("SHIELD"));
		Assert.Equal(1f, Play.Get<UISlider>("ShieldBar").sliderValue);
	}

	[Fact]
	public void BackKeyOnTheMenuQuitsOrAsksForARating()
	{
		Play play = Menu("Todaydate=" + today);
		// The first escape does not quit. A second one half a second later quits and stores
		// rateapp as 1.
		Assert.DoesNotContain("Application.Quit", play.Do("run 0.5", "key escape"));
		Assert.Contains("Application.Quit", play.Do("run 0.5", "key escape"));
		Assert.Equal(1, PlayerPrefs.GetInt("rateapp"));
		play = Menu("Todaydate=" + today, "rateapp=2");
		// With rateapp=2, escape opens the rating dialog and stores 3. The rate link closes the
		// dialog, and "later" quits.
		play.Do("run 1", "key escape");
		Assert.NotNull(Play.Find("RateDialogBox"));
		Assert.Equal(3, PlayerPrefs.GetInt("rateapp"));
		Assert.Contains("OpenURL market://details?id=com.norsavel.junglerunnertwo3d", play.Do("click ShowRateLink"));
		Assert.Null(Play.Find("RateDialogBox"));
		Assert.Contains("Application.Quit", play.Do("click RateLaterButton"));
	}

	[Fact]
	public void EachWayBackToTheMenuLeavesTheRateDialogShut()
	{
		// Even with rateapp=2, none of these routes back to the menu opens the rating dialog.
		Play play = Menu("Todaydate=" + today, "rateapp=2");
		foreach (string way in new[] { "click ShopClickBtn|run 0.1|click HomeButtonClick", "click ShopClickBtn|run 0.1|key escape", "click MissionBtnClick|run 0.1|click BackButtonOnMissionClick" })
		{
			play.Do(way.Split('|'));
			Assert.NotNull(Play.Find("Main_menuHUD"));
			Assert.Null(Play.Find("RateDialogBox"));
		}
	}

	[Fact]
	public void PauseFreezesTheRunAndResumeGoesOn()
	{
		Play play = Menu("Todaydate=" + today);
		MainScript main = Play.Get<MainScript>("GameManager");
		play.Do("click PlayClickBtn", "run 0.5", "click PauseClickBtn", "run 0.6");
		// Pausing sets timeScale to 0 and slides the moving panel to x 56.95.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GameState.GamePaused, main.gameState);
		Assert.Equal(56.95f, Play.Find("MovingPanel").transform.localPosition.x, 2);
		int distance = Play.Get<ScoreManager>("GameManager").distance;
		play.Do("click ResumeClickBtn", "run 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.GameRunning, main.gameState);
		Assert.True(Play.Get<ScoreManager>("GameManager").distance > distance);
		// The pause HUD stays briefly after resume and is gone 0.15 second later.
		Assert.NotNull(Play.Find("Game_pauseHUD"));
		play.Do("run 0.15");
		Assert.Null(Play.Find("Game_pauseHUD"));
		play.Do("key escape");
		Assert.Equal(GameState.GamePaused, main.gameState);
		// The host's pause step during a run pauses the game as well.
		play.Do("click ResumeClickBtn", "run 1", "pause");
		Assert.Equal(0, Time.timeScale);
		Assert.NotNull(Play.Find("Game_pauseHUD"));
		play.Do("click RestartClickBtn", "run 0.1");
		Assert.Equal(GameState.GameRunning, Play.Get<MainScript>("GameManager").gameState);
		Assert.NotNull(Play.Find("Game_playHUD"));
		// Going home from pause restores timeScale 1 and GameReady.
		play.Do("click PauseClickBtn", "click HomeClickBtn", "run 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.NotNull(Play.Find("Main_menuHUD"));
		Assert.Equal(GameState.GameReady, Play.Get<MainScript>("GameManager").gameState);
	}

	[Fact]
	public void QuittingClearsTheSavedGameState()
	{
		Play play = Menu("Todaydate=" + today, "GameState=restart");
		// A stored GameState of restart skips the menu and opens the play HUD directly. The quit
		// step clears it, so the next start shows the menu.
		Assert.NotNull(Play.Find("Game_playHUD"));
		play.Do("quit");
		Assert.Equal("", PlayerPrefs.GetString("GameState"));
		play.Restart("templeRun");
		play.Do("run 0.1");
		Assert.NotNull(Play.Find("Main_menuHUD"));
	}
}
