/*
 * Holds the run's shared state. Update ramps playerSpeed while the game runs, and on the first
 * GameOver frame it fills the labels, saves the results and logs a score band. Two power-up slots,
 * playerState/powerValue and playerStateTwo/powerValueTwo, run side by side. SetPlayerState picks
 * a slot, and ChangeStateOne/Two schedule that slot's expiry with Invoke and start a
 * once-per-second countdown that drives its progress bar through clickManager. The player
 * controller writes gameState and playerSpeed and reads the slot states, so these fields are how
 * the two scripts talk to each other.
 */
using UnityEngine;

public class MainScript : MonoBehaviour {

	/// <summary>
	/// Latches the game-over block in Update so saving and logging happen once, not on every later
	/// frame.
	/// </summary>
	private bool gameOver;


	public float timeCounter = 0;

	public ClickManagerScript clickManager;

	public GameState gameState;

	public PlayerState playerState;
	public PlayerState playerStateTwo;
	public ScoreManager scoreManager;


	public UILabel scoreLabel;
	public UILabel coinLabel;

	public float playerSpeed;

	/// <summary>
	/// Time left on each slot's bar on a 0-180 scale; the slider receives powerValue / 180, so 180
	/// is full.
	/// </summary>
	private float powerValue;
	private float powerValueTwo;

	private PurchaseStoreScript _store;

	public GameObject Roll;
	public GameObject Jump;
	public GameObject Left;
	public GameObject Right;

	/// <summary>
	/// Frame counter for the speed ramp; it stops advancing while either slot holds Sprinter, so
	/// the ramp resumes where it paused.
	/// </summary>
	private int speedIncrement;

	/// <summary>
	/// Speed to restore when a Sprinter slot expires, captured in ChangeStateOne/Two before the
	/// controller raises playerSpeed to 70.
	/// </summary>
	public float tempSpeed1;
	public float tempSpeed2;


	void Awake()
	{
		speedIncrement = 0;
	}

	void Start () 
	{
		playerState = PlayerState.Ordinary;
		playerStateTwo = PlayerState.Ordinary;
		playerSpeed = 40;

		// Power-up durations come from this component's upgrade levels, so it must sit on the same
		// GameObject.
		_store = GetComponent<PurchaseStoreScript>();
		

		tempSpeed1 = playerSpeed;
		tempSpeed2 = playerSpeed;
	}
	
	// Update is called once per frame
	void Update () 
	{

		if (gameState == GameState.GameRunning)
{
			timeCounter += Time.deltaTime;
			
			if(playerState != PlayerState.Sprinter && playerStateTwo != PlayerState.Sprinter)
			{
				// Adds 0.1 every 120 counted frames below 70: going from the starting 40 takes 300
				// steps, so 36000 frames, about ten minutes at 60 fps.
				if(speedIncrement % 120 == 0 && playerSpeed < 70) 
				{
					playerSpeed +=0.1f;
				}

				speedIncrement ++;
			}


		}

		// To upodate score and coin values
		if(gameState == GameState.GameOver && !gameOver)
{
			timeCounter = 0;
			clickManager.CallingGameOver();
 

			scoreLabel.text = scoreManager.coins.ToString();
			coinLabel.text = scoreManager.distance.ToString();


			scoreManager.SaveCoins(scoreManager.coins);
			scoreManager.SaveScores(scoreManager.distance);


			gameOver = true;

			SendScoreEventFlurry(scoreManager.distance);
		}
			

	}


	/// <summary>
	/// Ends slot one after its Invoke'd duration. The pre-sprint speed is restored only when the
	/// slot held Sprinter, so other power-ups leave the ramped speed alone; then the slot is
	/// cleared and its bar hidden.
	/// </summary>
	void ResetToOriginal()
	{
		if(playerState == PlayerState.Sprinter)
		{
			playerSpeed = tempSpeed1;
		}
		playerState = PlayerState.Ordinary;
		powerValue = 0;
		clickManager.invisibleProgressPowerImage();
	}

	void ResetToOriginalSecond()
	{
		if(playerStateTwo == PlayerState.Sprinter)
		{
			playerSpeed = tempSpeed2;
		}
		playerStateTwo = PlayerState.Ordinary;
		powerValueTwo = 0;
		clickManager.invisibleSecondProgressPowerImage();
	}

	/// <summary>
	/// Routes a pickup to a slot. Example: slot one holds Magnetron, slot two is Ordinary and
	/// Shield arrives; nothing is refreshed, the first branch fails because slot one is busy, and
	/// the second fills slot two and calls ChangeStateTwo. If Magnetron arrives again instead, only
	/// powerValue returns to 180 and neither branch assigns, so the expiry scheduled earlier still
	/// stands.
	/// </summary>
	public void SetPlayerState(PlayerState powerUpState)
	{
		// For same state refresh timer
		if (playerState == powerUpState)
		{
			powerValue = 180;
		}
		else if (playerStateTwo == powerUpState)
		{
			powerValueTwo = 180;
		}

		// for first power up
		if (playerState == PlayerState.Ordinary && playerStateTwo!= powerUpState)
		{
			playerState = powerUpState;
			ChangeStateOne();
		}

		// for second power up
		else if (playerStateTwo == PlayerState.Ordinary && playerState!= powerUpState)
		{
			playerStateTwo = powerUpState;
			ChangeStateTwo();
		}
	}


	/// <summary>
	/// Arms slot one for its current state. The duration is 7 + 3 × upgrade level seconds, so level
	/// 2 gives 13 s; ResetToOriginal is scheduled for then, the bar is filled, and DecreaseValueOne
	/// starts its one-second chain. Does nothing while the slot is Ordinary.
	/// </summary>
	public void ChangeStateOne()
	{
		if (playerState != PlayerState.Ordinary) // For power ups picked while on other power up.
		{
			if (playerState == PlayerState.Magnetron)
			{

				Invoke("ResetToOriginal", 7 + (_store.GetMagnetTimeLevel()*3));
				powerValue = 180;
			

				Invoke("DecreaseValueOne", 1); // Decrease the power value every second
				clickManager.showProgressPowerImage("magnet");
				clickManager.progressSliderUpdate(powerValue / 180);

			}

			if (playerState == PlayerState.Invincible)
			{

				Invoke("ResetToOriginal", 7 + (_store.GetShieldTimeLevel()*3));
				powerValue = 180;
				


				Invoke("DecreaseValueOne", 1); // Decrease the power value every second
				clickManager.showProgressPowerImage("shield");
				clickManager.progressSliderUpdate(powerValue / 180);

			}



			if (playerState == PlayerState.Sprinter)
			{

				Invoke("ResetToOriginal", 7 + (_store.GetSprintTimeLevel()*3));
				powerValue = 180;
				// The controller sets playerSpeed to 70 only after SetPlayerState returns, so this
				// still reads the ramped speed.
				tempSpeed1 = playerSpeed;
				


				Invoke("DecreaseValueOne", 1); // Decrease the power value every second
				clickManager.showProgressPowerImage("boost");
				clickManager.progressSliderUpdate(powerValue / 180);

			}

			if (playerState == PlayerState.CoinDoubler)
			{

				Invoke("ResetToOriginal", 7 + (_store.GetCoinDoubleTimeLevel()*3));
				powerValue = 180;
				


				Invoke("DecreaseValueOne", 1); // Decrease the power value every second
				clickManager.showProgressPowerImage("coin_doubler");
				clickManager.progressSliderUpdate(powerValue / 180);

			}



			if (playerState == PlayerState.DoubleScorer)
			{

				Invoke("ResetToOriginal", 7 + (_store.GetScoreMultiplierTimeLevel()*3));
				powerValue = 180;
				


				Invoke("DecreaseValueOne", 1); // Decrease the power value every second


				clickManager.showProgressPowerImage("multiplier");
				clickManager.progressSliderUpdate(powerValue / 180);

			}


		}

	}


	/// <summary>
	/// Counts slot one down once per second, rescheduling itself while the bar is above zero and
	/// the game runs. Each tick subtracts 180 divided by the duration in integer arithmetic: at
	/// level 1 that is 180/10 = 18, reaching 0 after 10 ticks, in step with the reset. A
	/// non-running game ends the chain and hides the bar.
	/// </summary>
	private void DecreaseValueOne()
	{
		if (powerValue > 0 && gameState == GameState.GameRunning)
		{
			if (playerState == PlayerState.Invincible)
			{
				powerValue -= (180/(7+(_store.GetShieldTimeLevel()*3)));
				clickManager.progressSliderUpdate(powerValue / 180);
			}

			if (playerState == PlayerState.Magnetron)
			{
				powerValue -= (180/(7+(_store.GetMagnetTimeLevel()*3)));
				clickManager.progressSliderUpdate(powerValue / 180);
			}

			if (playerState == PlayerState.CoinDoubler)
			{
				powerValue -= (180/(7+(_store.GetCoinDoubleTimeLevel()*3)));
				clickManager.progressSliderUpdate(powerValue / 180);
			}

			if (playerState == PlayerState.DoubleScorer)
			{
				powerValue -= (180/(7+(_store.GetScoreMultiplierTimeLevel()*3)));
				clickManager.progressSliderUpdate(powerValue / 180);
			}
			if (playerState == PlayerState.Sprinter)
			{
				powerValue -= (180/(7+(_store.GetSprintTimeLevel()*3)));
				clickManager.progressSliderUpdate(powerValue / 180);
			}

			Invoke("DecreaseValueOne", 1);
		}
		if (powerValue > 0 && gameState != GameState.GameRunning)
		{
			clickManager.invisibleProgressPowerImage();
		}
	}



	/// <summary>
	/// Same as ChangeStateOne for slot two, using ResetToOriginalSecond, DecreaseValueTwo,
	/// tempSpeed2 and the second bar, so both timers can run at once.
	/// </summary>
	public void ChangeStateTwo()
	{
		if (playerStateTwo != PlayerState.Ordinary) // For power ups picked while on other power up.
		{
			if (playerStateTwo == PlayerState.Magnetron)
			{

				Invoke("ResetToOriginalSecond", 7 + (_store.GetMagnetTimeLevel()*3));
				powerValueTwo = 180;
				


				Invoke("DecreaseValueTwo", 1); // Decrease the power value every second

				clickManager.showSecondProgressPowerImage("magnet");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);

			}

			if (playerStateTwo == PlayerState.Invincible)
			{

				Invoke("ResetToOriginalSecond", 7 + (_store.GetShieldTimeLevel()*3));
				powerValueTwo = 180;
				


				Invoke("DecreaseValueTwo", 1); // Decrease the power value every second

				clickManager.showSecondProgressPowerImage("shield");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);

			}




			if (playerStateTwo == PlayerState.Sprinter)
			{


				Invoke("ResetToOriginalSecond", 7 + (_store.GetSprintTimeLevel()*3));
				powerValueTwo = 180;
				tempSpeed2 = playerSpeed;
					


				Invoke("DecreaseValueTwo", 1); // Decrease the power value every second

				clickManager.showSecondProgressPowerImage("boost");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
				
			}



			if (playerStateTwo == PlayerState.CoinDoubler)
			{

				Invoke("ResetToOriginalSecond", 7 + (_store.GetCoinDoubleTimeLevel()*3));
				powerValueTwo = 180;
				


				Invoke("DecreaseValueTwo", 1); // Decrease the power value every second

				clickManager.showSecondProgressPowerImage("coin_doubler");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);

			}



			if (playerStateTwo == PlayerState.DoubleScorer)
			{

				Invoke("ResetToOriginalSecond", 7 + (_store.GetScoreMultiplierTimeLevel()*3));
				powerValueTwo = 180;
				


				Invoke("DecreaseValueTwo", 1); // Decrease the power value every second

					
				clickManager.showSecondProgressPowerImage("multiplier");
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);

			}


		}
		
	}

	
	/// <summary>
	/// Slot-two counterpart of DecreaseValueOne, with the same per-second step and stop rules.
	/// </summary>
	private void DecreaseValueTwo()
	{
		if (powerValueTwo > 0 && gameState == GameState.GameRunning)
		{
			if (playerStateTwo == PlayerState.Invincible)
			{
				powerValueTwo -= (180/(7+(_store.GetShieldTimeLevel()*3)));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			
			if (playerStateTwo == PlayerState.Magnetron)
			{
				powerValueTwo -= (180/(7+(_store.GetMagnetTimeLevel()*3)));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			
			if (playerStateTwo == PlayerState.CoinDoubler)
			{
				powerValueTwo -= (180/(7+(_store.GetCoinDoubleTimeLevel()*3)));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			
			if (playerStateTwo == PlayerState.DoubleScorer)
			{
				powerValueTwo -= (180/(7+(_store.GetScoreMultiplierTimeLevel()*3)));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			if (playerStateTwo == PlayerState.Sprinter)
			{
				powerValueTwo -= (180/(7+(_store.GetSprintTimeLevel()*3)));
				clickManager.secondProgressSliderUpdate(powerValueTwo / 180);
			}
			
			Invoke("DecreaseValueTwo", 1);
		}
		if (powerValueTwo > 0 && gameState != GameState.GameRunning)
		{
			clickManager.invisibleSecondProgressPowerImage();
		}
	}

	/// <summary>
	/// Logs one event naming the band playerScore falls in. The checks run in order, so a boundary
	/// value such as 1000 matches the first band that includes it, and a negative score logs
	/// nothing.
	/// </summary>
	private void SendScoreEventFlurry( int playerScore )
	{
		if (playerScore >= 0 && playerScore <= 1000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 0 and 1000", false);
		}
		else if (playerScore >= 1000 && playerScore <= 5000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 1000 and 5000", false);
		}
		else if (playerScore >= 5000 && playerScore <= 10000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 5000 and 10000", false);
		}
		else if (playerScore >= 10000 && playerScore <= 25000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 10000 and 25000", false);
		}
		else if (playerScore > 25000)
		{
			clickManager.mNerdFlurry.LogEvent("User has scored between 25000 and 50000", false);
		}
	}
	/// <summary>
	/// These eight methods show or hide the Roll, Jump, Left and Right control objects together
	/// with all their children.
	/// </summary>
	public void activeRoll()
	{
		Roll.SetActiveRecursively(true);
	}
	public void activeJump()
	{
		Jump.SetActiveRecursively(true);
	}
	public void activeLeft()
	{
		Left.SetActiveRecursively(true);
	}
	public void activeRight()
	{
		Right.SetActiveRecursively(true);
	}
	public void deactiveRoll()
	{
		Roll.SetActiveRecursively(false);
	}
	public void deactiveJump()
	{
		Jump.SetActiveRecursively(false);
	}
	public void deactiveLeft()
	{
		Left.SetActiveRecursively(false);
	}
	public void deactiveRight()
	{
		Right.SetActiveRecursively(false);
	}

}
