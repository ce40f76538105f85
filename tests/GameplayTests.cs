/*
 * Drives the game scene frame by frame through a Play host and checks the track, the runner's
 * moves, pooled obstacles, coins, power-ups, scoring, missions, the tutorial, the camera point,
 * effects and the chosen character. Each test starts from a fresh Play built from stored
 * preference strings, most through Run, which opens a running game from the menu. The static
 * properties look their objects up again on every access, so after Run, new Play or Restart they
 * return the current scene's objects. Tests place pooled objects by hand at known distances so
 * that hits happen at predictable times.
 */
using System;
using System.Linq;
using UnityEngine;

public class GameplayTests
{
	/// <summary>
	/// Today's date as month/day/year; passing it as Todaydate marks the daily coin grant as
	/// already given, so the stored coins stay at what a test sets.
	/// </summary>
	static string today = DateTime.Now.ToString("MM/dd/yyyy");

	/// <summary>
	/// A run started from the menu; the tutorial is done unless the stored values say otherwise.
	/// </summary>
	static Play Run(params string[] prefs)
	{
		// The caller's prefs are appended after the two defaults. Running 0.6 seconds on the menu
		// and then pressing the play button leaves every caller in a running game.
		Play play = new Play("templeRun", new[] { "Todaydate=" + today, "TUTORIAL=1" }.Concat(prefs).ToArray());
		play.Do("run 0.6", "click PlayClickBtn");
		return play;
	}

	static Transform Runner { get { return Play.Find("MainPlayer").transform; } }
	/// <summary>
	/// GameManager carries the main, score and pool components, each fetched fresh per access.
	/// </summary>
	static MainScript Main { get { return Play.Get<MainScript>("GameManager"); } }
	static ScoreManager Score { get { return Play.Get<ScoreManager>("GameManager"); } }
	static ObjectPoolingScript Pool { get { return Play.Get<ObjectPoolingScript>("GameManager"); } }

	static void RunTo(Play play, float z)
	{
		// Steps in 0.02-second frames until the runner reaches z or the run leaves GameRunning.
		// The state check ends the loop right after a fatal hit, and the 3000-step cap (60 seconds
		// of game time) ends it if the runner never gets there.
		for (int i = 0; i < 3000 && Runner.position.z < z && Main.gameState == GameState.GameRunning; i++) play.Do("run 0.02");
	}

	/// <summary>
	/// Puts a pooled object on the track, as the pool's placing does.
	/// </summary>
	static GameObject Place(GameObject pooled, float x, float z)
	{
		// The position is set before activation, so the object becomes active already at (x, 0,
		// z).
		pooled.transform.position = new Vector3(x, 0, z);
		pooled.SetActiveRecursively(true);
		return pooled;
	}

	static GameObject PowerUp(string tag)
	{
		// Takes the first pooled power-up with that tag; First throws if none has it.
		return Pool._powerUpsPoolArr.First(p => p.tag == tag);
	}

	static float[] Waypoints()
	{
		// The track test compares this to an exact array, so it relies on the order in which
		// FindObjectsOfType returns the sections.
		return UnityEngine.Object.FindObjectsOfType(typeof(WaypointsScript)).Select(w => ((WaypointsScript)w).transform.position.z).ToArray();
	}

	[Fact]
	public void TrackIsLaidAheadAndRemovedBehind()
	{
		Play play = Run("TUTORIAL=0");
		// At the start, five sections lie ahead, 45 apart from z 22.5.
		Assert.Equal(new[] { 22.5f, 67.5f, 112.5f, 157.5f, 202.5f }, Waypoints());
		RunTo(play, 100);
		play.Do("run 0.3");
		float[] waypoints = Waypoints();
		// Past z 100, the first section is gone and the next two keep the 45 spacing: 247.5 and
		// 292.5.
		Assert.DoesNotContain(22.5f, waypoints);
		Assert.Contains(247.5f, waypoints);
		Assert.Contains(292.5f, waypoints);
	}

	[Fact]
	public void RunnerRunsChangesLanesJumpsAndRolls()
	{
		Play play = Run("TUTORIAL=0");
		// The rig's playing clip names show which move is active.
		Animation rig = Runner.Find("animation").animation;
		play.Do("run 1");
		Assert.InRange(Runner.position.z, 39, 42);
		Assert.True(rig.IsPlaying("run"));
		play.Do("swipe left");
		Assert.True(rig.IsPlaying("step_left"));
		play.Do("run 0.3", "swipe left", "run 0.3");
		// After two left swipes the runner stands in the left lane at x -5.5, and the step clip
		// has returned to run.
		Assert.Equal(-5.5f, Runner.position.x);
		Assert.True(rig.IsPlaying("run"));
		play.Do("swipe right", "swipe right", "run 0.2", "swipe right", "run 0.5");
		Assert.Equal(5.5f, Runner.position.x);
		// A jump lifts the runner above y 1 within 0.1 seconds and plays either jump clip.
		play.Do("key jump", "run 0.1");
		Assert.True(Runner.position.y > 1);
		Assert.True(rig.IsPlaying("jump") || rig.IsPlaying("jump2"));
		play.Do("run 1", "swipe down");
		Assert.True(rig.IsPlaying("roll"));
		// An up swipe jumps just as the jump key does. After about three seconds, the speed has
		// risen above 40.15.
		play.Do("swipe up", "run 0.1");
		Assert.True(Runner.position.y > 1);
		Assert.True(Main.playerSpeed > 40.15f);
	}

	[Fact]
	public void WaypointsSpawnFromThePoolsAndPassedOnesSwitchOff()
	{
		Play play = Run();
		Assert.Contains(Pool._obstaclePoolArr, o => o.active && o.transform.position.z > 40);
		Assert.Contains(Pool._coinPool, c => c.active);
		// The shield keeps every obstacle from ending the run during these three seconds.
		Main.SetPlayerState(PlayerState.Invincible);
		Main.timeCounter = 51;
		play.Do("run 3");
		GameObject luka = Pool.lukaPoolArr.First(l => l.active);
		float z = luka.transform.position.z;
		play.Do("run 0.5");
		// A live luka moves toward the runner (its z falls) or has been switched off.
		Assert.True(luka.transform.position.z < z || !luka.active);
		float camera = Camera.main.transform.position.z;
		// Obstacles and coins behind the camera are all inactive.
		Assert.DoesNotContain(Pool._obstaclePoolArr, o => o.active && o.transform.position.z < camera);
		Assert.DoesNotContain(Pool._coinPool, c => c.active && c.transform.position.z < camera);
	}

	[Fact]
	public void CoinsAreCollectedDoubledAndPulledByTheMagnet()
	{
		Play play = Run("TUTORIAL=0");
		// Five coins are placed near z 60 in the centre lane, and all five are collected by z 75.
		Pool.SelectAndPlaceCoins(5, new Vector3(0, 0, 60), 20);
		RunTo(play, 75);
		Assert.Equal(5, Score.coins);
		Main.SetPlayerState(PlayerState.CoinDoubler);
		Main.SetPlayerState(PlayerState.Magnetron);
		play.Do("run 0.1");
		// The coins lie in the far lane at x 5.5 while the runner stays in the centre, so only the
		// magnet can collect them. With the doubler they count 10: 5 + 10 = 15.
		Pool.SelectAndPlaceCoins(5, new Vector3(5.5f, 0, Runner.position.z + 30), 20);
		Assert.Contains("sound coin", play.Do("run 1"));
		Assert.Equal(15, Score.coins);
		Assert.Equal("15", Play.Get<UILabel>("CoinLabel").text);
		GameObject pattern = Pool.coinPatternArr[0];
		Pool.PlaceCoinPattern(new Vector3(0, 0, Runner.position.z + 20), Quaternion.identity);
		play.Do("run 1.5");
		// The pattern's five coins, doubled, add ten more: 25.
		Assert.Equal(25, Score.coins);
		Assert.False(pattern.active);
		Pool.PlaceCoinPattern(new Vector3(0, 0, Runner.position.z + 100), Quaternion.identity);
		// Placing the pattern again resets its children to z offsets 8, 4, 0, -4 and -8 and
		// switches them on.
		Assert.Equal(new[] { 8f, 4f, 0f, -4f, -8f }, Enumerable.Range(0, 5).Select(i => pattern.transform.GetChild(i).localPosition.z));
		Assert.True(pattern.transform.GetChild(0).gameObject.active);
	}

	[Fact]
	public void PowerUpsFillTwoSlotsAndExpire()
	{
		Play play = Run("TUTORIAL=0", "SPRINT=1");
		Place(PowerUp("Shield"), 0, 30);
		Assert.Contains("sound power_up", play.Do("run 0.8"));
		// The shield fills the first slot, sets its icon and puts the shield texture on the
		// sphere.
		Assert.Equal(PlayerState.Invincible, Main.playerState);
		Assert.Equal("shield", Play.Get<UISprite>("PowerIcon").spriteName);
		Assert.Equal("shield_sphere", Play.Find("shield_power").renderer.material.mainTexture.name);
		float speed = Main.playerSpeed;
		Place(PowerUp("Sprinter"), 0, Runner.position.z + 10);
		play.Do("run 0.5");
		// Slot one holds the shield, so the sprint goes to slot two and sets the speed to 70.
		Assert.Equal(PlayerState.Sprinter, Main.playerStateTwo);
		Assert.Equal(70, Main.playerSpeed);
		Assert.Equal("boost", Play.Get<UISprite>("SecondPowerIcon").spriteName);
		GameObject magnet = Place(PowerUp("Magnet"), 0, Runner.position.z + 10);
		play.Do("run 0.2");
		// With both slots full, the magnet is not taken: it stays active and falls behind the
		// runner.
		Assert.True(magnet.active);
		Assert.True(magnet.transform.position.z < Runner.position.z);
		play.Do("run 0.3");
		Assert.Equal(1 - 25 / 180f, Play.Get<UISlider>("PowerBar").sliderValue, 3);
		play.Do("run 6.2");
		// The shield has ended and its bar is gone, while the sprint still runs. After 3.5 seconds
		// more, the sprint ends and the speed drops back to within 0.2 of its value before the
		// sprint.
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
		Assert.Null(Play.Find("PowerBar"));
		Assert.Equal(PlayerState.Sprinter, Main.playerStateTwo);
		play.Do("run 3.5");
		Assert.Equal(PlayerState.Ordinary, Main.playerStateTwo);
		Assert.InRange(Main.playerSpeed, speed, speed + 0.2f);
		Assert.Null(Play.Find("SecondPowerBar"));
		Assert.Null(Play.Find("shield_power"));
	}

	[Fact]
	public void DoublersWorkInTheSecondSlotAfterTheFirstEnds()
	{
		Play play = Run("TUTORIAL=0", "CoinDoubler=2");
		Main.SetPlayerState(PlayerState.Invincible);
		Main.SetPlayerState(PlayerState.CoinDoubler);
		// Doubling is checked just after the shield fills slot one and again 7.4 seconds later,
		// once the shield is gone. Both times, collecting 5 coins adds 10.
		foreach (string wait in new[] { "run 0.1", "run 7.4" })
		{
			play.Do(wait);
			int coins = Score.coins;
			Score.CoinsCollected(5);
			Assert.Equal(coins + 10, Score.coins);
		}
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
		// DoubleScorer in the second slot gives 4x. Distance grows by the multiplier each frame:
		// 0.1 second adds 24, which is 4 × 6 frames, at the same rate as the 3 × 60 = 180 per
		// second checked below.
		play = Run("TUTORIAL=0", "MISSION=1", "MULTIPLIER=2");
		Main.SetPlayerState(PlayerState.Invincible);
		Main.SetPlayerState(PlayerState.DoubleScorer);
		foreach (string wait in new[] { "run 0.1", "run 7.4" })
		{
			play.Do(wait);
			int distance = Score.distance;
			play.Do("run 0.1");
			Assert.Equal(distance + 24, Score.distance);
			Assert.Equal("4x", Play.Get<UILabel>("MultiplierLabel").text);
		}
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
	}

	[Fact]
	public void DistanceGrowsByTheMultiplierEachFrame()
	{
		Play play = Run("TUTORIAL=0", "MISSION=2");
		int distance = Score.distance;
		play.Do("run 1");
		Assert.Equal(distance + 180, Score.distance);
		Assert.Equal("3x", Play.Get<UILabel>("MultiplierLabel").text);
		// The score label shows the stored distance less 3.
		Assert.Equal((Score.distance - 3).ToString(), Play.Get<UILabel>("ScoreLabel").text);
		Main.SetPlayerState(PlayerState.DoubleScorer);
		play.Do("run 0.1");
		Assert.Equal("6x", Play.Get<UILabel>("MultiplierLabel").text);
	}

	[Fact]
	public void ObstacleEndsTheRunUnlessShielded()
	{
		// COINS=7 is the stored total to which this run's coins are added at game over.
		Play play = Run("TUTORIAL=0", "COINS=7");
		GameObject drum = Place(Pool._obstaclePoolArr[1], 0, 30);
		Main.SetPlayerState(PlayerState.Invincible);
		play.Do("run 1");
		// While shielded, the drum is switched off on contact and the run goes on.
		Assert.False(drum.active);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		play.Do("run 7");
		Score.CoinsCollected(3);
		// Seven seconds later the shield has ended, so the same drum now ends the run and logs the
		// hit and the score band.
		Place(drum, 0, Runner.position.z + 10);
		string printed = play.Do("run 0.5");
		Assert.Contains("Flurry: Obstacle hit by Drum", printed);
		Assert.Contains("Flurry: User has scored between 0 and 1000", printed);
		Assert.Equal(GameState.GameOver, Main.gameState);
		Assert.NotNull(Play.Find("Game_playHUD"));
		int distance = Score.distance;
		// The game-over panel replaces the play HUD within 0.9 seconds. The run's 3 coins are
		// added to the stored 7, giving 10, and the run's distance is stored as SCORE.
		play.Do("run 0.9");
		Assert.Null(Play.Find("Game_playHUD"));
		Assert.NotNull(Play.Find("Game_overHUD"));
		Assert.Equal("3", Play.Get<UILabel>("RunCoins").text);
		Assert.Equal(distance.ToString(), Play.Get<UILabel>("RunDistance").text);
		Assert.Equal(10, PlayerPrefs.GetInt("COINS"));
		Assert.Equal(distance, PlayerPrefs.GetInt("SCORE"));
		play.Do("click RestartScreen", "run 0.1");
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Place(Pool._obstaclePoolArr[0], 0, 20);
		Assert.Contains("Flurry: Obstacle User Hit By Big baricade", play.Do("run 1"));
		play.Do("run 0.5");
		// After a hit, the camera point sits at (0, 6, -6).
		Assert.Equal(new Vector3(0, 6, -6), Runner.Find("Point").localPosition);
		play.Do("click HomeScreen", "run 0.1");
		Assert.NotNull(Play.Find("Main_menuHUD"));
		// Going home leaves the stored GameState empty.
		Assert.Equal("", PlayerPrefs.GetString("GameState"));
	}

	[Fact]
	public void LukaKillsTheRunnerOrDiesUnderAJump()
	{
		Play play = Run("TUTORIAL=0");
		GameObject luka = Place(Pool.lukaPoolArr[0], 0, 60.3f);
		// The luka is raised to y 1 so that a jump timed from z 30 lands on top of it.
		luka.transform.position = new Vector3(0, 1, 60.3f);
		RunTo(play, 30);
		play.Do("key jump");
		string printed = play.Do("run 0.6");
		// Landing on top logs the hit, pays 50 coins and keeps the run going. The luka's first
		// child is then switched off, and the private hit counter, read by reflection, holds 1.
		Assert.Contains("Luka  Top Hits User", printed);
		Assert.Equal(50, Score.coins);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		play.Do("run 0.4");
		Assert.False(luka.transform.GetChild(0).gameObject.active);
		Assert.Equal(1, typeof(ScoreManager).GetField("lukaHitCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(Score));
		Place(Pool.lukaPoolArr[1], 0, Runner.position.z + 20).transform.position = new Vector3(0, 1, Runner.position.z + 20);
		// Running into a luka without a jump ends the run.
		Assert.Contains("Luka Hits User", play.Do("run 1"));
		Assert.Equal(GameState.GameOver, Main.gameState);
	}

	[Fact]
	public void MissionsAreCheckedEverySecond()
	{
		Play play = Run("TUTORIAL=0");
		// 99 coins fall one short, so the check after 1.1 seconds completes nothing. The hundredth
		// coin completes mission 1 at the next check and stores MISSION=1.
		Score.CoinsCollected(99);
		play.Do("run 1.1");
		Assert.Equal(0, PlayerPrefs.GetInt("MISSION"));
		Score.CoinsCollected(1);
		Assert.Contains("Flurry: Mission 1 Completed", play.Do("run 1.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("MISSION"));
		Assert.Equal("Mission 1 Completed", Play.Get<UILabel>("MissionToken/Label").text);
		play.Do("run 4");
		// The mission token is gone four seconds later.
		Assert.Null(Play.Find("MissionToken"));
		play = Run("TUTORIAL=0", "MISSION=2");
		// With MISSION=2, nine recorded barricade jumps plus one real jump over obstacle 2
		// complete mission 3 without ending the run.
		for (int i = 0; i < 9; i++) Score.BarricadeJump(1);
		Place(Pool._obstaclePoolArr[2], 0, 40);
		RunTo(play, 25);
		play.Do("key jump");
		Assert.Contains("Flurry: Mission 3 Completed", play.Do("run 1.5"));
		Assert.Equal(GameState.GameRunning, Main.gameState);
		// With MISSION=8, buying a magnet for 500 coins prints ninth500 and stores
		// NinthMissionCoin as 500.
		play = new Play("templeRun", "Todaydate=" + today, "MISSION=8", "COINS=600");
		Assert.Contains("ninth500", play.Do("run 0.1", "click ShopClickBtn", "click DeductCoinsForMagnet"));
		Assert.Equal(500, PlayerPrefs.GetInt("NinthMissionCoin"));
	}

	[Fact]
	public void TutorialShowsEachStepOnceAndIsStoredAsDone()
	{
		// With no TUTORIAL pref, the tutorial runs. Each prompt appears at a set distance and is
		// cleared by its matching swipe before the next one shows.
		Play play = new Play("templeRun", "Todaydate=" + today);
		play.Do("run 0.6", "click PlayClickBtn");
		RunTo(play, 200);
		Assert.NotNull(Play.Find("Roll"));
		RunTo(play, 236);
		play.Do("swipe down");
		RunTo(play, 300);
		Assert.NotNull(Play.Find("Jump"));
		Assert.Null(Play.Find("Roll"));
		RunTo(play, 327);
		play.Do("swipe up");
		RunTo(play, 390);
		Assert.NotNull(Play.Find("Right"));
		// TUTORIAL stays 0 until the last prompt is done.
		Assert.Equal(0, PlayerPrefs.GetInt("TUTORIAL"));
		play.Do("swipe right");
		RunTo(play, 480);
		Assert.NotNull(Play.Find("Left"));
		play.Do("swipe left", "swipe left");
		RunTo(play, 530);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		// Once it is stored as 1, a restart spawns obstacles right away.
		Assert.Equal(1, PlayerPrefs.GetInt("TUTORIAL"));
		play.Restart("templeRun");
		play.Do("run 0.6");
		Assert.Contains(Pool._obstaclePoolArr, o => o.active);
	}

	[Fact]
	public void CameraPointIsHeldLowUnderCover()
	{
		Play play = Run();
		Main.SetPlayerState(PlayerState.Invincible);
		foreach (float z in new float[] { 45, 90 })
		{
			// Two cover platforms at z 45 and 90 pull the camera point down to (0, 1, 0) beneath
			// them, and it returns to (0, 7, -12) in the gap.
			UnityEngine.Object.Instantiate(Play.Get<PlatformGenerator>("GameManager").platform2, new Vector3(0, 0, z), Quaternion.identity);
		}
		RunTo(play, 72);
		Assert.Equal(new Vector3(0, 1, 0), Runner.Find("Point").localPosition);
		RunTo(play, 85);
		Assert.Equal(new Vector3(0, 7, -12), Runner.Find("Point").localPosition);
		RunTo(play, 117);
		Assert.Equal(new Vector3(0, 1, 0), Runner.Find("Point").localPosition);
		play = Run("TUTORIAL=0");
		// A hit under cover still moves the point to the game-over position.
		UnityEngine.Object.Instantiate(Play.Get<PlatformGenerator>("GameManager").platform2, new Vector3(0, 0, 135), Quaternion.identity);
		Place(Pool._obstaclePoolArr[0], 0, 30);
		play.Do("run 1.5");
		Assert.Equal(GameState.GameOver, Main.gameState);
		Assert.Equal(new Vector3(0, 6, -6), Runner.Find("Point").localPosition);
	}

	[Fact]
	public void EffectsPlayOnceAndTheSphereSpins()
	{
		Play play = new Play("templeRun", "Todaydate=" + today, "TUTORIAL=1");
		play.Do("run 0.1");
		// The menu flipbook advances from flip1 to flip2 over time and is removed once play
		// starts.
		Assert.Equal("flip1", Play.Find("Flipbook").renderer.material.mainTexture.name);
		play.Do("run 0.6");
		Assert.Equal("flip2", Play.Find("Flipbook").renderer.material.mainTexture.name);
		play.Do("run 0.5", "click PlayClickBtn");
		Assert.Null(Play.Find("Flipbook"));
		GameObject magnet = Place(PowerUp("Magnet"), 0, 100);
		play.Do("run 0.5");
		// The pickup effect is on half a second after placing and off 0.6 seconds later.
		Assert.NotNull(magnet.transform.Find("FX_powerUp").gameObject.active ? magnet : null);
		play.Do("run 0.6");
		Assert.False(magnet.transform.Find("FX_powerUp").gameObject.active);
		Main.SetPlayerState(PlayerState.Invincible);
		Play.Find("MainPlayer").transform.Find("shield_power").gameObject.active = true;
		play.Do("run 0.1");
		// With the shield on, the sphere's y rotation grows from one step to the next.
		float turned = Play.Find("shield_power").transform.rotation.eulerAngles.y;
		play.Do("run 0.1");
		Assert.True(Play.Find("shield_power").transform.rotation.eulerAngles.y > turned);
	}

	[Fact]
	public void ChosenCharacterRunsOnItsRig()
	{
		// ME=1 shows the default rig with the hong texture and hides the girl rig; ME=2 does the
		// reverse.
		new Play("templeRun", "ME=1").Do("run 0.1");
		Assert.True(Runner.Find("animation").gameObject.active);
		Assert.False(Runner.Find("girlv2").gameObject.active);
		Assert.Equal("hong", Runner.Find("animation/low_poly3").renderer.material.mainTexture.name);
		new Play("templeRun", "ME=2").Do("run 0.1");
		Assert.True(Runner.Find("girlv2").gameObject.active);
		Assert.False(Runner.Find("animation").gameObject.active);
	}
}
