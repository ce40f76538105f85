/*
 * Stores shop upgrades as PlayerPrefs integers, one key per upgrade, and pays for them from the
 * saved coin balance kept by ScoreManager. Each Deduct method checks the balance and the upgrade's
 * level, then writes the lower balance. It then adds one level through the matching Save method
 * and adds the price to a tally used by a mission. The Deduct methods only buy while a level is
 * below 5, so through them a level tops out at 5. Start fetches the ScoreManager on the same
 * GameObject, which must be present.
 */
using UnityEngine;

public class PurchaseStoreScript : MonoBehaviour {
	
	private ScoreManager scoreManager;
	// Use this for initialization
	void Start () {
	
		scoreManager = gameObject.GetComponent<ScoreManager>();
	}
	
	//Function to store the Magnet level in PlayerPrefs
	private void SetMagnetTimeLevel(int level)
	{
		PlayerPrefs.SetInt("MAGNET",level);
	}
	
	//Function to get the number of magnet the user bought
	public int GetMagnetTimeLevel()
	{
		// GetInt yields 0 for an upgrade never bought, because its key is unset.
		return PlayerPrefs.GetInt("MAGNET");
	}
	
	//Calling function to save the magnet
	public void SaveMagnetLevel(int level)
	{
		// Negative amounts are ignored. Example: with a stored level of 4, adding 1 gives 5; after
		// that the below-5 check fails and further calls leave the level at 5.
		if(level >= 0)
		{
			if(GetMagnetTimeLevel() < 5)
			{
				level += GetMagnetTimeLevel();
				SetMagnetTimeLevel(level);
			}
		}
	}
	
	//Function to store the shield bought in Playerprefs.
	
	private void SetShieldTimeLevel(int level)
	{
		PlayerPrefs.SetInt("SHIELD",level);
	}
	
	public int GetShieldTimeLevel()
	{
		return PlayerPrefs.GetInt("SHIELD");
	}
	
	public void SaveShieldLevel(int level)
	{
		if(level >= 0)
		{
			if(GetShieldTimeLevel() < 5)
			{
				level += GetShieldTimeLevel();
				SetShieldTimeLevel(level);
			}
		}
	}
	
	//Deducting Coins for the Magnet
	public void DeductCoinsMagnet(int _coins)
	{
		// A purchase needs a balance above 2 and enough coins for the price. Example: a balance of
		// 10 and a price of 4 leave 6 and raise the magnet level by one; a price of 12 would go
		// negative, so nothing changes.
		if(scoreManager.GetCoins() > 2)
		{
			int mNumCoins = _coins;
			_coins = scoreManager.GetCoins() - _coins;
			if(_coins >= 0)
			{
				if(GetMagnetTimeLevel() < 5)
				{
					CalculateCoinsForNinthMission(mNumCoins);
					scoreManager.SetCoins(_coins);
					SaveMagnetLevel(1);
				}
			}
		}
	}
	
	//Deducting Coins for Shield
	public void DeductCoinsShield(int _coins)
	{
		if(scoreManager.GetCoins() > 2)
		{
			int mNumCoins = _coins;
			_coins = scoreManager.GetCoins() - _coins;
			if(_coins >= 0)
			{
				if(GetShieldTimeLevel() < 5)
				{
					scoreManager.SetCoins(_coins);
					CalculateCoinsForNinthMission(mNumCoins);
					SaveShieldLevel(1);
				}
			}
		}
	}
	
	
	private void SetCoinDoubleTimeLevel(int level)
	{
		PlayerPrefs.SetInt("CoinDoubler",level);
	}
	
	public int GetCoinDoubleTimeLevel()
	{
		return PlayerPrefs.GetInt("CoinDoubler");	
	}
	
	public void SaveCoinDoubleLevel(int level)
	{
		if(level >= 0)
		{
			if(GetCoinDoubleTimeLevel() < 5)
			{
				level += GetCoinDoubleTimeLevel();
				SetCoinDoubleTimeLevel(level);
			}
		}
	}
	
	public void DeductCoinDoubler(int _coins)
	{
		if(scoreManager.GetCoins() > 2)
		{
			int mNumCoins = _coins;
			_coins = scoreManager.GetCoins() - _coins;
			if(_coins >= 0)
			{
				if(GetCoinDoubleTimeLevel() < 5)
				{
					scoreManager.SetCoins(_coins);
					CalculateCoinsForNinthMission(mNumCoins);
					SaveCoinDoubleLevel(1);
				}
			}
		}
	}
	
	private void SetSprintTimeLevel(int level)
	{
		PlayerPrefs.SetInt("SPRINT",level);	
	}
	
	public int GetSprintTimeLevel()
	{
		return PlayerPrefs.GetInt("SPRINT");	
	}
	
	public void SaveSprintLevel(int level)
	{
		if(level >= 0)
		{
			if(GetSprintTimeLevel() < 5)
			{
				level += GetSprintTimeLevel();
				SetSprintTimeLevel(level);
			}		
		}
	}
	
	public void DeductCoinsSprint(int _coins)
	{
		if(scoreManager.GetCoins() > 2)
		{
			int mNumCoins = _coins;
			_coins = scoreManager.GetCoins() - _coins;
			if(_coins >= 0)
			{
				if(GetSprintTimeLevel() < 5)
				{
					scoreManager.SetCoins(_coins);
					CalculateCoinsForNinthMission(mNumCoins);
					SaveSprintLevel(1);	
				}
			}
		}

	}
	
	private void SetScoreMultiplierTimeLevel(int level)
	{
		PlayerPrefs.SetInt("MULTIPLIER",level);	
	}
	
	public int GetScoreMultiplierTimeLevel()
	{
		return PlayerPrefs.GetInt("MULTIPLIER");	
	}
	
	public void SaveScoreMultiplierLevel(int level)
	{
		if(level >= 0)
		{
			if(GetScoreMultiplierTimeLevel() < 5)
			{
				level += GetScoreMultiplierTimeLevel();
				SetScoreMultiplierTimeLevel(level);
			}		
		}
	}
	
	public void DeductCoinsScoreMultiplier(int _coins)
	{
		if(scoreManager.GetCoins() > 2)
		{
			int mNumCoins = _coins;
			_coins = scoreManager.GetCoins() - _coins;
			if(_coins >= 0)
			{
				if(GetScoreMultiplierTimeLevel() < 5)
				{
					scoreManager.SetCoins(_coins);
					CalculateCoinsForNinthMission(mNumCoins);
					SaveScoreMultiplierLevel(1);	
				}	
			}
		}
	}
	
	public void CalculateCoinsForNinthMission(int coins)
	{
		// Mission number 8 is the ninth mission. Its goal in ScoreManager is 5000 coins spent in
		// the store, tallied here under NinthMissionCoin.
		if(scoreManager.GetMissionNumber() == 8)
		{
			int lastCoin = PlayerPrefs.GetInt("NinthMissionCoin") + coins;
			NGUIDebug.Log("ninth"+lastCoin);
			PlayerPrefs.SetInt("NinthMissionCoin",lastCoin);
		}
	}
}
