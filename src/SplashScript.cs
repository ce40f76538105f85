/*
 * On start, initializes the ad SDKs, requests an interstitial, then waits three seconds before
 * loading the "templeRun" scene.
 */
using UnityEngine;
using System.Collections;

public class SplashScript : MonoBehaviour 
{
		
		void Start()
		{
		
				AdMobAndroid.init ("YOUR_ADMOB_PUBLISHER_ID");
				AppLovin.InitializeSdk ();

        AdMobAndroid.requestInterstital("YOUR_ADMOB_INTERSTITIAL_ID");
                // The coroutine is started by name, so this string must match the method name
                // exactly.
                StartCoroutine("await");


	}
		
	public IEnumerator await (){
        yield return new WaitForSeconds (3f);
        Application.LoadLevel ("templeRun");		
	}
		
		
		
	
}
