/*
 * Sets the pause panel's sound button sprite from the saved setting at start; any value but "off"
 * shows sound on.
 */
using UnityEngine;

public class GamePauseBackHandleScript : MonoBehaviour {
	
	public GamePlayBackHandleScript gamePlay;
	public GameObject SoundBtn;
	private UISlicedSprite bg;
	
	void Awake () {
	}
	
	void Start () {
		bg = SoundBtn.transform.FindChild ("Background").gameObject.GetComponent<UISlicedSprite>(); 
		if (PlayerPrefs.GetString ("sound").Equals ("off")) {
			bg.spriteName = "mute_button";
		} else {
			bg.spriteName = "sound_button";
		}
	}
	
	void OnEnable () {
		
	}
	
	void OnDisable () {
		
	}
	
	void Update () {
	}
}
