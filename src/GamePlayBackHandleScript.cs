/*
 * Hooks the gameplay HUD: on start it hides both power-up bars, shows a bottom banner ad and logs
 * the played character from the "ME" preference; each frame the back key pauses through the click
 * manager.
 */
using UnityEngine;

public class GamePlayBackHandleScript : MonoBehaviour {

	public ClickManagerScript clickManager;
	public float pauseTimeValue;
	
	void Awake () {
	}

	void Start () {
		clickManager.invisibleProgressPowerImage (); 
		clickManager.invisibleSecondProgressPowerImage ();
		AdMobAndroid.createBanner(AdMobAndroidAd.MediumRectangle,AdMobAdPlacement.Bottom_Center);
		AdMobAndroid.hideBanner(false);

		SendLogEvents(PlayerPrefs.GetInt("ME"));
	}

	void Update () {
	    // At timeScale 0, deltaTime is 0, so this skips pausing again while the game is already
	    // paused.
	    if (Input.GetKey(KeyCode.Escape) && Time.deltaTime > 0)
		{
			pauseTimeValue = Time.realtimeSinceStartup;  //calculate actual time elapsed 
	        clickManager.PauseClickBtn ();
		}
	}

	private void SendLogEvents(int index){
		if (index == 0) {
			clickManager.mNerdFlurry.LogEvent("User Played With JOSEPH",false);
		}else if (index == 1) {
			clickManager.mNerdFlurry.LogEvent("User Played With HONG",false);
		}else if (index == 2) {
			clickManager.mNerdFlurry.LogEvent("User Played With OLIVIA",false);
		}	
	}
}
