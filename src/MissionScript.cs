/*
 * Shows the current mission each time the panel is enabled, using the number from the score
 * manager to choose one of eleven fixed label texts.
 */
using UnityEngine;

public class MissionScript : MonoBehaviour {
	
	public UILabel MissionNo;
	public UILabel MissionTxt;
	public ScoreManager scoreManagerScript;
	public UISprite Checked;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable()
	{
		SelectMission(scoreManagerScript.GetMissionNumber());
	}
	
	private void SelectMission(int mission)
	{
		// The shown number is the mission value plus one, up to case 9. Example: 4 shows "- 5"
		// with the 1500-coin text. Case 10 repeats case 9's labels and is the only case that sets
		// the Checked sprite, while values outside 0–10 change nothing.
		switch(mission)
		{
			case 0:
				MissionNo.text = "- 1";
				MissionTxt.text = "Get 100 coins in one run";
			break;
			case 1:
				MissionNo.text = "- 2";
				MissionTxt.text = "Get 500 coins in one run";
			break;
			case 2:
				MissionNo.text = "- 3";
				MissionTxt.text = "Jump over 10 bericade in one run";
			break;
			case 3:
				MissionNo.text = "- 4";
				MissionTxt.text = "Roll form 10 berriacde in one run";
			break;
			case 4:
				MissionNo.text = "- 5";
				MissionTxt.text = "Get 1500 coins in one run";
			break;
			case 5:
				MissionNo.text = "- 6";
				MissionTxt.text = "Kill 10 luka in one run";
			break;
			case 6:
				MissionNo.text = "- 7";
				MissionTxt.text = "Jump over 25 berricde in one run";
			break;
			case 7:
				MissionNo.text = "- 8";
				MissionTxt.text = "Roll from 25 beericde in one run";
			break;
			case 8:
				MissionNo.text = "- 9";
				MissionTxt.text = "Spend 5000 money";
			break;
			case 9:
				MissionNo.text = "- 10";
				MissionTxt.text = "Get 2000 coins";
			break;
			
			case 10:
				MissionNo.text = "- 10";
				MissionTxt.text = "Get 2000 coins";
				Checked.spriteName = "box-with-arrow";
			break;
		}
	}
}
