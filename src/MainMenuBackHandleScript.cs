/*
 * Handles the back key on the main menu. On start it hides the banner and shows an AdMob
 * interstitial if one is ready, otherwise an AppLovin one. Back is ignored for the first second
 * after each enable, then it quits or opens the rate dialog.
 */
using UnityEngine;
using System.Collections;

public class MainMenuBackHandleScript : MonoBehaviour {
	bool backValue;
	public GameObject RateDialogBox;
	public ClickManagerScript clickManager;
	void Start () {
		
		AdMobAndroid.hideBanner (true);
		if(AdMobAndroid.isInterstitalReady())
		{
			AdMobAndroid.displayInterstital();
		}else{
			AppLovin.ShowInterstitial();
		}
	}
	
	void OnEnable()
	{
		StartCoroutine ("WaitAndPrint");
	}

	void OnDisable()
	{
		backValue = false;
	}

	private IEnumerator WaitAndPrint()
	{
		yield return new WaitForSeconds (1.0f);
		backValue = true;
	}
	
	
	void Update () {

		// GetKey stays true while the key is held, so clearing backValue stops one press from
		// acting twice. Example: with "rateapp" at 2, back opens the dialog and stores 3; the next
		// back quits and stores 4.
		if(Input.GetKey(KeyCode.Escape))
		{
			// If the value of rateapp is even and not zero... call the dialog to ask user to rate this app.This is work when user click the back button.
			if(PlayerPrefs.GetInt ("rateapp")%2==0 
				&& PlayerPrefs.GetInt ("rateapp")!=0 
				&& !PlayerPrefs.GetString ("ratequit").Equals("yes")
				&& backValue){
				backValue = false;
				PlayerPrefs.SetInt ("rateapp",(PlayerPrefs.GetInt ("rateapp")+1));
				RateDialogBox.SetActiveRecursively(true);
			}else if (backValue) {
				PlayerPrefs.SetInt ("rateapp",(PlayerPrefs.GetInt ("rateapp")+1));
				backValue = false;
				clickManager.mNerdFlurry.EndSession ();
				Application.Quit ();
			}else if(PlayerPrefs.GetString ("ratequit").Equals("yes") && PlayerPrefs.GetInt ("onetimecall")!=1){
				PlayerPrefs.SetInt ("onetimecall",1);
				clickManager.mNerdFlurry.EndSession ();
				Application.Quit ();
			}
		}
	}

	private void RateLaterButton(){
		clickManager.mNerdFlurry.EndSession ();
		Application.Quit ();
	}
	
	private void OnApplicationQuit () {
	}
	
	// Open the market app location for user to rate the app.
	private void ShowRateLink(){
		Application.OpenURL("market://details?id=com.norsavel.junglerunnertwo3d");
		PlayerPrefs.SetString ("ratequit","yes");
		RateDialogBox.SetActiveRecursively(false);
	}
}
