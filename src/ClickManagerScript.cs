/*
 * Central controller for the menu and in-game HUDs: button handlers switch which NGUI panels are
 * active, set the shared game state on MainScript, and reload the "templeRun" scene with
 * PlayerPrefs flags that the next Start reads back. Start must run before the handlers, because it
 * caches the sprites, sliders, label and scene AudioSources they use, opens the Flurry session
 * that other scripts log through, grants a once-a-day coin bonus and restores the sound setting
 * and a pending restart. Pause freezes time with Time.timeScale = 0 and resume restores it. The
 * two power-up bars are shown by sprite name, fed fill values and hidden when nearly empty.
 */
using UnityEngine;

public class ClickManagerScript : MonoBehaviour {
	
	//on which game object script is attached..that object will be accessible
	//if there are more than 1 script then attach relevant item at relevant script
	public GameObject Main_menuHUD; 
	public GameObject Game_playHUD;
	public GameObject Game_pauseHUD;
	public GameObject MovingPanel_GamePauseHUD;
	public GameObject Game_overHUD;
	public GameObject ShopHUD;	
	public GameObject SoundBtn;
	public GameObject PauseSoundButton;
	public GameObject grid;
	public GameObject bgGrid;
	public GameObject _progressbar;
	public GameObject _multiplyerIcon;
	public GameObject _secondProgressbar;
	public GameObject _secondMultiplyerIcon;
	public GameObject FbButton;
	public GameObject MeCharacterHUD;
	public GameObject MissionHUD;
	public GameObject Splash;
	public GameObject DailyCoinsToken;
	public ScoreManager scoreScript;
	
	private AudioSource[] audioSources; 
	private UISlicedSprite bg;  
	private UISlicedSprite PauseSoundBtnBg;       
	private UISlicedSprite LikedFbButtonBg; 
	
	public MainScript _gameStateValue;
	
	private UISprite progressBar_Sprite;
	private UISprite secondProgressBar_Sprite;
	private UISlider slider;
	private UISlider secondSlider;
	private UILabel DailyTokenLabel;
	
	public NerdFlurry mNerdFlurry;
	private bool shareButtonBool;
	private string FLURRY_API_KEY = "YOUR_FLURRY_API_KEY";
	public static AndroidJavaClass mShareContext;
	/// <summary>
	/// Messages passed as the single argument to the Java sharing methods in shareButtonWhatsApp
	/// and shareButtonCommon.
	/// </summary>
	private string shareWhatsApp="Hey Friend Download This Awesome 3d Jungle Run 2 Game for Free "
			+" Click Here :-    "
			+"https://play.google.com/store/apps/details?id=com.norsavel.junglerunnertwo3d";
	private string shareCommon="Hey Friend Download This Awesome 3d Jungle Run 2 Game for Free "
			+" Click Here :-     https://play.google.com/store/apps/details?id=com.norsavel.junglerunnertwo3d";
	// Use this for initialization
	void Start () {
		
		// The label must be the first child of DailyCoinsToken, and it is fetched before the daily
		// bonus below writes to it.
		DailyTokenLabel = DailyCoinsToken.transform.GetChild(0).gameObject.GetComponent<UILabel>();
		
		// Other scripts log events and end the session through this public instance, so it stays
		// null until this Start has run.
		mNerdFlurry = new NerdFlurry ();
		mNerdFlurry.StartSession(FLURRY_API_KEY);
		mNerdFlurry.LogEvent("3DJungleRunner Event", true);
		
		// Get date day and month for daily coins
		string Todaydate = System.DateTime.Now.ToString("MM/dd/yyyy");
		
		if(!PlayerPrefs.GetString ("Todaydate").Equals (Todaydate)){
			scoreScript.SaveCoins(500);
			DailyToken("500  Coins  Added");
			PlayerPrefs.SetString("Todaydate", Todaydate);
		}

		// A snapshot of the audio sources that exist now; sources created later are not in the
		// array and do not follow the mute toggle.
		audioSources = (AudioSource[])FindObjectsOfType(typeof(AudioSource));     
		// Each button needs a child named "Background" with a UISlicedSprite; the sound button's
		// sprite name also serves as the on/off state that SoundClickBtn reads.
		bg = SoundBtn.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite>(); 
		PauseSoundBtnBg = PauseSoundButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite>(); 
		LikedFbButtonBg = FbButton.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite>(); 
		progressBar_Sprite =  _multiplyerIcon.GetComponent<UISprite>();
		secondProgressBar_Sprite =  _secondMultiplyerIcon.GetComponent<UISprite>();
		slider = _progressbar.GetComponent<UISlider>();
		secondSlider = _secondProgressbar.GetComponent<UISlider>();
	    mCurrentActivity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		mShareContext = new AndroidJavaClass("com.melrilin.sharingsdk.MainActivity");
		
		// A flag of 1 means the social-page reward was already claimed, so the button is shown
		// desaturated on every later launch.
		if(PlayerPrefs.GetInt("FacebookButton")==1){
			LikedFbButtonBg.spriteName="fb-desaturat";
		}
		// Show the difference if user want to start new game or continue with the last game..Got out of the app in the middle of the game
		if(PlayerPrefs.GetString("GameState").Equals ("restart")){
			Main_menuHUD.SetActiveRecursively (false);
			Game_playHUD.SetActiveRecursively (true);
			_gameStateValue.gameState = GameState.GameRunning;
		}
		
		//Check the user switch off and on the sound
		if (PlayerPrefs.GetString ("sound").Equals ("off")) {
			bg.spriteName = "mute_button";
			StopSound ();
		} else {
			bg.spriteName = "sound_button";
			StartSound ();
		}
	}
	
	/// <summary>
	/// When the app goes to the background during a run, it is paused so that time is frozen and
	/// the pause HUD is up on return.
	/// </summary>
	void OnApplicationPause(bool pause) {
	    if ( pause && (_gameStateValue.gameState == GameState.GameRunning))
	    {
			PauseClickBtn();
		}
	}
	
	public void MoreApp()
	{
		Application.OpenURL("http://melrilin.example/webmoreapp/games/latestGames.php?packagename=com.common.game");
	}

	private void PlayClickBtn()
	{
		AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
		_gameStateValue.gameState = GameState.GameRunning;
		Main_menuHUD.SetActiveRecursively (false);
		Game_playHUD.SetActiveRecursively (true);
	}
	public void MeButtonClick()
	{
		Main_menuHUD.SetActiveRecursively (false);
		MeCharacterHUD.SetActiveRecursively (true);
	}
	public void BackButtonOnMeHUDClick()
	{
		// Leaving the character screen reloads the whole scene rather than swapping panels, so
		// every script's Start, including the main menu's ad logic, runs again.
		PlayerPrefs.SetString ("LoadScreen","LoadAdd");
		Application.LoadLevel ("templeRun");
	}
	public void MissionBtnClick()
	{
		Main_menuHUD.SetActiveRecursively (false);
		MissionHUD.SetActiveRecursively (true);
	}
	public void BackButtonOnMissionClick()
	{
		MissionHUD.SetActiveRecursively (false);
		Main_menuHUD.SetActiveRecursively (true);
	}
	public void FbButtonClick()
	{
		// Coins are granted only while the flag is 0; setting it to 1 makes later clicks do
		// nothing.
		if(PlayerPrefs.GetInt("FacebookButton")==0){
			scoreScript.SaveCoins(1000);
			Application.OpenURL("https://www.facebook.com/alsavous");
			LikedFbButtonBg.spriteName="fb-desaturat";
			PlayerPrefs.SetInt("FacebookButton",1);
			mNerdFlurry.LogEvent("Fb button clicked to earn 1000 coins",false);
		}
	}
	
	private void ShopClickBtn()
	{
		mNerdFlurry.LogEvent("Shop Button Clicked",false);
		Main_menuHUD.SetActiveRecursively (false);
		ShopHUD.SetActiveRecursively (true);
	}
	
	public void MainMenuRateThisAppClick()
	{
		mNerdFlurry.LogEvent("Rate this app Button Clicked",false);
		Application.OpenURL("market://details?id=com.norsavel.junglerunnertwo3d");
	}
	
	public void settinsclick()
	{
		// Each call alternates the slide-out panel between two target positions, moving both grids
		// over 0.5 s; shareButtonBool starts false, so the first call uses the first position.
		if(!shareButtonBool)
		{
			TweenPosition.Begin(bgGrid, 0.5f, new Vector3(0f, 21.81496f, 0f));
			TweenPosition.Begin(grid, 0.5f, new Vector3(0f, 21.81496f, 0f));
			shareButtonBool=true;
		}
		else
		{
			TweenPosition.Begin(bgGrid, 0.5f, new Vector3(0f, -137.095f, 0f));
			TweenPosition.Begin(grid, 0.5f, new Vector3(0f, -137.095f, 0f));
			shareButtonBool=false;
		}
		
	}

	//Call method on sound button click
	private void SoundClickBtn ()
	{
		// The sprite name is the state: "sound_button" means sound is on, so a click saves "off",
		// switches both the menu and pause buttons to the mute sprite and mutes every cached
		// source, and a second click reverses all of it.
		if (bg.spriteName == "sound_button") {
			PlayerPrefs.SetString ("sound", "off");
			bg.spriteName = "mute_button";
			PauseSoundBtnBg.spriteName = "mute_button";
			StopSound ();
		} else {
			PlayerPrefs.SetString ("sound", "on");
			bg.spriteName = "sound_button";
			PauseSoundBtnBg.spriteName = "sound_button";
			StartSound ();
		}
	}
	
	//On Click pause
	public void PauseClickBtn ()
	{
		_gameStateValue.gameState = GameState.GamePaused;//select the game state pause to pause all activity
		// With timeScale 0, Time.deltaTime reads 0, which GamePlayBackHandleScript checks so that
		// holding back does not pause again every frame.
		Time.timeScale = 0;
		Game_pauseHUD.SetActiveRecursively(true);
		TweenPosition.Begin(MovingPanel_GamePauseHUD, 0.5f, new Vector3(56.9537f,0f, 15.66136f));
	}

	//Make progress power image visible
	public void showProgressPowerImage(string power)
	{		
		// The power string must be a sprite name in the icon's atlas.
		progressBar_Sprite.spriteName = power;
		_multiplyerIcon.SetActiveRecursively(true);
		_progressbar.SetActiveRecursively(true);
	}

	//Make second progress power image visible
	public void showSecondProgressPowerImage(string secondpower)
	{		
		secondProgressBar_Sprite.spriteName = secondpower;
		_secondMultiplyerIcon.SetActiveRecursively(true);
		_secondProgressbar.SetActiveRecursively(true);
	}

	//Make progress power image invisible
	public void invisibleProgressPowerImage()
	{
		_multiplyerIcon.SetActiveRecursively(false);
		_progressbar.SetActiveRecursively(false);
	}

	//Make second progress power image invisible
	public void invisibleSecondProgressPowerImage()
	{
		_secondMultiplyerIcon.SetActiveRecursively(false);
		_secondProgressbar.SetActiveRecursively(false);
	}
	//Change the progress power image per sec 
	public void progressSliderUpdate(float x)
	{
		slider.sliderValue = x;
		// Values under 0.01 count as expired: x = 0.005 hides the icon and bar, while x = 0.01
		// keeps them shown.
		if(x<0.01f)
		{
			invisibleProgressPowerImage();
		}
	}

	//Change the second progress power image per sec 
	public void secondProgressSliderUpdate(float x)
	{
		secondSlider.sliderValue = x;
		if(x<0.01f)
		{
			invisibleSecondProgressPowerImage();
		}
	}
	
	//	Create whats app sharing intent from android
	public void shareButtonWhatsApp()
	{
		// Calls a static method on the Java class cached in Start.
		mShareContext.CallStatic("whatAppSharing",new System.Object[]{shareWhatsApp});
	}
	//	Create Common sharing intent from android
	public void shareButtonCommon()
	{
		mShareContext.CallStatic("commomnSharing",new System.Object[]{shareCommon});
	}
	public static AndroidJavaObject mCurrentActivity = null;
	//On click Home of Pause page
	private void HomeClickBtn ()
	{
		// timeScale carries across scene loads, so it is set back to 1 first; otherwise the
		// reloaded scene would start frozen.
		Time.timeScale = 1;
		PlayerPrefs.SetString ("LoadScreen","LoadAdd");
		PlayerPrefs.SetString ("GameState","Home");
		Application.LoadLevel ("templeRun");
	}
	
	//On repeat Home of Pause page
	private void RestartClickBtn()
	{
		Time.timeScale = 1;
		PlayerPrefs.SetString ("GameState","restart");
		Application.LoadLevel ("templeRun");
	}
	
	//On resume Home of Pause page
	private void ResumeClickBtn()
	{
		Time.timeScale = 1;
		// Time is restored first because Invoke runs on scaled time and would never fire at
		// timeScale 0; the 0.6 s delay lets the 0.5 s slide-out finish before the HUD is
		// deactivated.
		_gameStateValue.gameState = GameState.GameRunning;
		TweenPosition.Begin(MovingPanel_GamePauseHUD, 0.5f, new Vector3(-65.36075f,0.0f,0.0f));
		Invoke("DisableGamePauseHUD", 0.6f);
	}
	
	private void DisableGamePauseHUD ()
	{
		Game_pauseHUD.SetActiveRecursively(false);
	}
	
	//On after game setting visible
	public void CallingGameOver()
	{
		// Waits 1 s of scaled time before the game-over HUD replaces the gameplay HUD.
		Invoke("CallingAfterGameOver", 1f);
	}
	private void CallingAfterGameOver()
	{
		Game_playHUD.SetActiveRecursively (false);
		Game_overHUD.SetActiveRecursively(true);
	}
	private void HomeScreen()
	{
		PlayerPrefs.SetString ("LoadScreen","LoadAdd");
		PlayerPrefs.SetString ("GameState",null);
		Application.LoadLevel ("templeRun");
	}
	
	private void RestartScreen()
	{
		PlayerPrefs.SetString ("GameState","restart");
		Application.LoadLevel ("templeRun");
	}
	
	//On press of sound button 	
	private void StartSound ()
	{
		foreach (AudioSource audio in audioSources) {
			audio.mute = false;
		}
	}
	
	//On press of mute button 
	private void StopSound ()
	{
		foreach (AudioSource audio in audioSources) {
			audio.mute = true;
		}
	}
	
	void OnApplicationQuit() {
		PlayerPrefs.SetString ("GameState",null);
	}
	
	// Make Daily Token visible
	private void DailyToken(string TokenValue){
		
		// Timeline: the token slides in over 1 s, starts sliding out at 3 s, and is deactivated at
		// 4 s by DeactiveToken.
		DailyCoinsToken.SetActiveRecursively (true);
		DailyTokenLabel.text = TokenValue;
		TweenPosition.Begin(DailyCoinsToken,1f,new Vector3(0f,417.92f,0f));
		Invoke("ResetDailyToken",3f);
	}
	
	// Make Daily Token invisble
	private void ResetDailyToken(){
		TweenPosition.Begin(DailyCoinsToken,1f,new Vector3(0f,511.8535f,0f));
		Invoke("DeactiveToken",1f);
	}	
	
	private void DeactiveToken(){	
		DailyCoinsToken.SetActiveRecursively(false);
	}
}
