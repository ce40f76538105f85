/*
 * Tracks the current run's coins and distance, shows them on NGUI labels, and keeps lasting values
 * in PlayerPrefs: best score, banked coins, tutorial flag, character and mission. On each frame of
 * a running game it recomputes both multipliers from MainScript's two player states and the saved
 * mission number, then adds to distance. Other scripts report coins and obstacle events through
 * the counting methods. StartMission polls once a second, advances the saved mission when its goal
 * is met, and announces it with a sliding token.
 */
using UnityEngine;
using System.Collections;

public class ScoreManager : MonoBehaviour {

	public int coins;
	private int multiplier;
	private int distMultiplier;
	public int distance;
	public UILabel CoinText;
	public UILabel ScoreLabel;
	public UILabel MultiplyerLabel;
	public GameObject MissionToken;
	private UILabel MissionLabel;
	private int playerHealth = 100;
	private MainScript mainScript;
	public ClickManagerScript clickManagerScript;
	private int lukaHitCount;
	private int smallBarricadeJumpCount;
	private int rollCount;
	void Start () 
	{
		multiplier = 1;
		distMultiplier = 1;
		coins = 0;
		distance = 0;
		playerHealth = 100;
		// The token's first child must carry the UILabel that shows the mission text.
		MissionLabel = MissionToken.transform.GetChild(0).gameObject.GetComponent<UILabel>();
		mainScript = gameObject.GetComponent<MainScript>();
		
		// Polling starts only while fewer than ten missions are complete.
		if(GetMissionNumber() <10)
		StartCoroutine(StartMission(GetMissionNumber()));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			CoinText.text = coins.ToString();
			ScoreLabel.text = distance.ToString();
			// A doubler counts in either power-up slot, and each multiplier falls back once
			// neither slot holds its doubler.
			if(mainScript.playerState == PlayerState.DoubleScorer || mainScript.playerStateTwo == PlayerState.DoubleScorer)
			{
				// The distance rate grows with missions completed: at mission 3 it is 1+3 = 4 per
				// frame, or 2+6 = 8 with a score doubler.
				distMultiplier = 2 + (2*GetMissionNumber());
			}	
			else
			{
				distMultiplier = 1 + (1*GetMissionNumber());
			}
			
			if(mainScript.playerState == PlayerState.CoinDoubler || mainScript.playerStateTwo == PlayerState.CoinDoubler)
			{
				multiplier = 2;
			}
			else
			{
				multiplier = 1;
			}
			MultiplyerLabel.text = distMultiplier.ToString() + "x";
			
			// Distance rises once per rendered frame, so how fast it grows depends on frame rate.
			CalculateDistance(1);
		}
	}
	
	public void CoinsCollected(int values)
	{
		// multiplier is set in Update, so collected coins count double only while a CoinDoubler is
		// held.
		coins 	=  	coins + 	(values* 	multiplier);
	}
	
	public void CalculateDistance(int values)
	{
		distance 	=  	distance + 	(values* 	distMultiplier);
	}
	
	private void DecreaseHealth(int values)
	{
		playerHealth = playerHealth -  values;
		// Health at zero or below ends the game through MainScript.
		if(playerHealth <= 0)
		{
			gameObject.GetComponent<MainScript>().gameState = GameState.GameOver;
		}
	}
	
	public void SetScore(int _score)
	{
		PlayerPrefs.SetInt("SCORE",_score);
	}
	
	public int GetScore()
	{
		return PlayerPrefs.GetInt("SCORE");
	}
	
	public void SaveScores(int _score)
	{
		// Keeps only the best score; equal or lower scores are dropped.
		if(_score >	GetScore())
		{
			SetScore(_score);
		}
	}
	
	//Storing Coin on the Scores page
	public void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("COINS",coins);
	}
	
	//Function to get the coins
	public int GetCoins()
	{
		return PlayerPrefs.GetInt("COINS");
	}	
	
	//Function to save the coins and adding using the total previous coins
	public void SaveCoins(int _coins)
	{
		// Adds to the banked total instead of overwriting it.
		_coins += GetCoins();
		SetCoins(_coins);
	}
	
	public void SetTutorialOnStart(int isTrue)
	{
		PlayerPrefs.SetInt("TUTORIAL",isTrue);
	}
	
	public int GetTutorialStatus()
	{
		return PlayerPrefs.GetInt("TUTORIAL");
	}
	
	public void SetCharacter(int charIdx)
	{
		PlayerPrefs.SetInt("ME",charIdx);
	}
	
	public int GetCharacterNumber()
	{
		return PlayerPrefs.GetInt("ME");
	}
	
	private void SetMission(int charIdx)
	{
		PlayerPrefs.SetInt("MISSION",charIdx);
	}
	
	public int GetMissionNumber()
	{
		return PlayerPrefs.GetInt("MISSION");
	}
	
	
	
	public void LukaHit(int values)
	{
		lukaHitCount = lukaHitCount +  values;
	}
	
	public void BarricadeJump(int values)
	{
		smallBarricadeJumpCount = smallBarricadeJumpCount + values;
	}
	
	public void LargeBarricadeRoll(int values)
	{
		rollCount = rollCount + values;
	}
	
	public IEnumerator StartMission(int missionNum)
	{
		// Each pass waits one second, checks only the goal of the current mission, and advances at
		// most one mission. It then starts a fresh pass with the number, which may have changed,
		// so the check repeats every second while this component runs.
		yield return new WaitForSeconds(1.0f);
		// coins is the run total and is not reset when a mission completes, so a later coin goal
		// counts coins from the whole run. The event counters are cleared only after missions 1,
		// 2, 5 and 10.
		if(coins >= 100 && missionNum == 0)
		{
			TweenMissionToken("Mission 1 Completed");
			missionNum = 1;
			ResetMissionValues();
			SetMission(missionNum);
			clickManagerScript.mNerdFlurry.LogEvent("Mission 1 Completed",false);
			 
		}
		else if(coins >= 500 && missionNum == 1)
		{
			TweenMissionToken("Mission 2 Completed");
			missionNum = 2;
			SetMission(missionNum);
			ResetMissionValues();
			clickManagerScript.mNerdFlurry.LogEvent("Mission 2 Completed",false);
		}
		else if(smallBarricadeJumpCount >=10 && missionNum == 2)
		{
			TweenMissionToken("Mission 3 Completed");
			missionNum = 3;
			SetMission(missionNum);
			clickManagerScript.mNerdFlurry.LogEvent("Mission 3 Completed",false); 
		}
		else if(rollCount >= 10 && missionNum == 3)
		{
			TweenMissionToken("Mission 4 Completed");
			missionNum = 4;
			SetMission(missionNum);
			clickManagerScript.mNerdFlurry.LogEvent("Mission 4 Completed",false);
		}
		else if(coins >= 1500 && missionNum == 4)
		{
			TweenMissionToken("Mission 5 Completed");
			missionNum = 5;
			SetMission(missionNum);
			ResetMissionValues();
			clickManagerScript.mNerdFlurry.LogEvent("Mission 5 Completed",false);
		}
		else if(lukaHitCount >= 10 && missionNum == 5)
		{
			TweenMissionToken("Mission 6 Completed");
			missionNum = 6;
			SetMission(missionNum);
			clickManagerScript.mNerdFlurry.LogEvent("Mission 6 Completed",false);
		}
		else if(smallBarricadeJumpCount >= 25 && missionNum == 6)
		{
			TweenMissionToken("Mission 7 Completed");
			missionNum = 7;
			SetMission(missionNum);
			clickManagerScript.mNerdFlurry.LogEvent("Mission 7 Completed",false);
		}
		else if(rollCount >= 25 && missionNum == 7)
		{
			TweenMissionToken("Mission 8 Completed");
			missionNum = 8;
			SetMission(missionNum);
			clickManagerScript.mNerdFlurry.LogEvent("Mission 8 Completed",false);
		}
		else if(PlayerPrefs.GetInt("NinthMissionCoin") >= 5000 && missionNum == 8)
		{
			TweenMissionToken("Mission 9 Completed");
			missionNum = 9;
			PlayerPrefs.SetInt("NinthMissionCoin",0);
			SetMission(missionNum);
			clickManagerScript.mNerdFlurry.LogEvent("Mission 9 Completed",false);
		}
		else if(coins >= 2000 && missionNum == 9)
		{
			TweenMissionToken("Mission 10 Completed");
			missionNum = 10;
			SetMission(missionNum);
			ResetMissionValues();
			clickManagerScript.mNerdFlurry.LogEvent("Mission 10 Completed",false);
		}
		
		// Once missionNum reaches 10 no branch matches, but the loop keeps polling.
		StartCoroutine(StartMission(missionNum));	
	}
	
	private void ResetMissionValues()
	{
		lukaHitCount = 0;
		rollCount = 0;
		smallBarricadeJumpCount = 0;
	}
	
	private void TweenMissionToken(string TokenValue)
	{
		MissionToken.SetActiveRecursively(true);
		MissionLabel.text = TokenValue;
		TweenPosition.Begin(MissionToken,1.0f,new Vector3(0.0f,413.2969f,0.0f));
		Invoke("ResetTweenMissionToken",3.0f);	
	}
	
	private void ResetTweenMissionToken()
	{
		TweenPosition.Begin(MissionToken,1.0f,new Vector3(0.0f,530.6672f,0.0f));
		Invoke("DeactiveToken",1.0f);
	}
	
	private void DeactiveToken()
	{
		MissionToken.SetActiveRecursively(false);
	}
}
