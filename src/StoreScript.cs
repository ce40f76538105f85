/*
 * Runs the power-up shop screen: it shows each power-up's next-level price, a progress bar and the
 * player's coin total, and it handles purchases, the one-time like bonus and leaving the shop.
 * Current levels and coin changes live in purchaseValue, and the coin total lives in scoreScript.
 * Start caches the slider components and fills in prices and bars. OnEnable refreshes the coin
 * total each time the shop is shown. Each purchase deducts coins, reads the level back to redraw
 * the bar and price, shows the new total and logs an analytics event.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StoreScript : MonoBehaviour {

    //GameObject
    public GameObject MainMenuHUD;
    public GameObject ShopHUD;
    public GameObject Facebook_button;

    //UILabel
	public UILabel BoostScoreLabel;
	public UILabel CoinDoublerScoreLabel;
	public UILabel MagnetScoreLabel;
	public UILabel MultiplyerScoreLabel;
	public UILabel ShieldScoreLabel;
	public UILabel TotalUserCoins;
    public UILabel Facebooklabel;

    //Script
	public PurchaseStoreScript purchaseValue;
	public ScoreManager scoreScript;
	
	//Sliders
	public GameObject _progressbarMagnet;
	public GameObject _progressbarBoost;
	public GameObject _progressbarCoindoubler;
	public GameObject _progressbarMultiplyer;
	public GameObject _progressbarShield;
    private UISlider sliderMagnet;
    private UISlider sliderBoost;
    private UISlider sliderCoindoubler;
    private UISlider sliderMultiplyer;
    private UISlider sliderShield;

    //UISlicedSprite
    private UISlicedSprite DulFacebookBtn;

    //GameObject
    public ClickManagerScript clickManagerScript;

    //Score Level Values
    private int BoostScoreValue;
    private int CoinDoublerScoreValue;
    private int MagnetScoreValue;
    private int MultiplyerScoreValue;
    private int ShieldScoreValue;
    /// <summary>
    /// Tag of the latest purchase, handed to sendFlurrydata; it must match one of the strings there
    /// exactly, case included, or no event is logged.
    /// </summary>
    private string TAGPOWERUP;

    void Start () {
	
		// Base price per level for every power-up, used as level * base + base: level 0 costs 500
		// and level 3 costs 3 * 500 + 500 = 2000.
		BoostScoreValue = 500;
		CoinDoublerScoreValue = 500;
		MagnetScoreValue = 500;
		MultiplyerScoreValue = 500;
		ShieldScoreValue = 500;

        //Sliders
        sliderMagnet = _progressbarMagnet.GetComponent<UISlider>();
        sliderBoost = _progressbarBoost.GetComponent<UISlider>();
        sliderCoindoubler = _progressbarCoindoubler.GetComponent<UISlider>();
        sliderMultiplyer = _progressbarMultiplyer.GetComponent<UISlider>();
        sliderShield = _progressbarShield.GetComponent<UISlider>();
        // The bars are drawn only after all five sliders are cached, because each update method
        // writes into its cached slider.
        MagnetProgressSliderUpdate();
        BoostProgressSliderUpdate();
        CoinDoublerProgressSliderUpdate();
        MultiplyerProgressSliderUpdate();
        ShieldProgressSliderUpdate();

        //Show the Levels in store
        ShowRequiredCoinsForBoost();
        ShowRequiredCoinsForCoindoubler();
        ShowRequiredCoinsForMagnet();
        ShowRequiredCoinsForMultiplyer();
        ShowRequiredCoinsForShield();

        //if PlayerPrefs is 1 the button changes to gray
        DulFacebookBtn = Facebook_button.transform.FindChild("Background").gameObject.GetComponent<UISlicedSprite>();
        // GetInt gives 0 for a key that was never set, so a first run leaves the like button
        // active.
        if (PlayerPrefs.GetInt("FacebookButton") == 1)
        {
            Facebooklabel.text = "Already a Fan";
            DulFacebookBtn.spriteName = "like_grayscale";
        }
    }
	
	void Update () {
        //By pressing the Backbutton on the android phone system
        if (Input.GetKey("escape"))
        {
            // GetKey stays true on every frame the key is held, so this swap repeats each frame
            // until the shop HUD is inactive; on Android the back key arrives as escape.
            MainMenuHUD.SetActiveRecursively(true);
            ShopHUD.SetActiveRecursively(false);
        }
	}

    /// <summary>
    /// Runs on every activation of this object, not just the first, so the total picks up coins
    /// earned in play since the shop was last open.
    /// </summary>
    void OnEnable()
    {
        //Show the total collected coins
        ShowTotalCoins();
    }

    public void HomeButtonClick()
    {
        //By clicking on the home button, the main menu and the shopmenu changes 
        MainMenuHUD.SetActiveRecursively(true);
        ShopHUD.SetActiveRecursively(false);
    }

    public void ShowRequiredCoinsForBoost()
    {
        //Show the values for each levels
        int BoostScore = this.purchaseValue.GetSprintTimeLevel() * BoostScoreValue + BoostScoreValue;
        // The label shows the price of the next level, computed from the current level.
        this.BoostScoreLabel.text = BoostScore.ToString();
                
    }

    public void DeductCoinsForBoost()
    {
        TAGPOWERUP = "Boost";
        //Deduct Points for the Score Bonus
        this.purchaseValue.DeductCoinsSprint(this.purchaseValue.GetSprintTimeLevel() * BoostScoreValue + BoostScoreValue);

        //Show the values of the levels
        this.BoostProgressSliderUpdate();
        this.ShowRequiredCoinsForBoost();
        //Shwo the remaining coins
        this.ShowTotalCoins();

        //Flurry event Call
        sendFlurrydata(TAGPOWERUP);
    }

    public void ShowRequiredCoinsForCoindoubler()
    {
        //Show the values for each levels
		int CoinDoublerScore = this.purchaseValue.GetCoinDoubleTimeLevel() * CoinDoublerScoreValue + CoinDoublerScoreValue;
		this.CoinDoublerScoreLabel.text = CoinDoublerScore.ToString();
    }

    public void DeductCoinsForCoindoubler()
    {
        //Deduct Points for the Score Bonus	
        TAGPOWERUP = "Coindoubler";
		// Same sequence as the boost purchase: charge at the current level, then redraw from the
		// level read back.
		this.purchaseValue.DeductCoinDoubler( this.purchaseValue.GetCoinDoubleTimeLevel() * CoinDoublerScoreValue + CoinDoublerScoreValue);

            //Show the values of the levels
        this.CoinDoublerProgressSliderUpdate();
        this.ShowRequiredCoinsForCoindoubler();
        //Shwo the remaining coins
        this.ShowTotalCoins();

        //Flurry event Call
        sendFlurrydata(TAGPOWERUP);
    }

    public void ShowRequiredCoinsForMagnet()
    {
        //Show the values for each levels
		int MagnetScore = this.purchaseValue.GetMagnetTimeLevel() * MagnetScoreValue + MagnetScoreValue;
		this.MagnetScoreLabel.text = MagnetScore.ToString();
    }

    public void DeductCoinsForMagnet()
    {
        TAGPOWERUP = "Magnet";
        //Deduct Points for the Score Bonus
		this.purchaseValue.DeductCoinsMagnet(this.purchaseValue.GetMagnetTimeLevel() * MagnetScoreValue + MagnetScoreValue);

        //Show the values of the levels
        this.MagnetProgressSliderUpdate();
        this.ShowRequiredCoinsForMagnet();
        //Shwo the remaining coins
        this.ShowTotalCoins();

        //Flurry event Call
        sendFlurrydata(TAGPOWERUP);

    }

    public void ShowRequiredCoinsForMultiplyer()
    {
        //Show the values for each levels
		int MultiplyerScore = this.purchaseValue.GetScoreMultiplierTimeLevel() * MultiplyerScoreValue + MultiplyerScoreValue;
		this.MultiplyerScoreLabel.text = MultiplyerScore.ToString();
    }

    public void DeductCoinsForMultiplyer()
    {
        TAGPOWERUP = "Multiplier";
        //Deduct Points for the Score Bonus
		this.purchaseValue.DeductCoinsScoreMultiplier(this.purchaseValue.GetScoreMultiplierTimeLevel() * MultiplyerScoreValue + MultiplyerScoreValue);

            //Show the values of the levels
        this.MultiplyerProgressSliderUpdate();
		this.ShowRequiredCoinsForMultiplyer();
        //Shwo the remaining coins
        this.ShowTotalCoins();

        //Flurry event Call
        sendFlurrydata(TAGPOWERUP);
    }

    /// <summary>
    /// Grants the like bonus at most once per install: it adds 1000 coins, shows the new total,
    /// opens the page, greys the button and then stores the flag that blocks later clicks.
    /// </summary>
    public void LikeFacebookClick()
    {
        if (PlayerPrefs.GetInt("FacebookButton") == 0)
        {
            scoreScript.SaveCoins(1000);
            ShowTotalCoins();
            Facebooklabel.text = "Already a Fan";
            Application.OpenURL("https://www.facebook.com/examplestudio");

            DulFacebookBtn.spriteName = "like_grayscale";
            // The flag is set last, and both this method and Start read it, so later clicks and
            // later launches see the button as already used.
            PlayerPrefs.SetInt("FacebookButton", 1);
        }
    }

    public void ShowRequiredCoinsForShield()
    {
        //Show the values for each levels
        int ShieldScore = this.purchaseValue.GetShieldTimeLevel() * ShieldScoreValue + ShieldScoreValue;
        this.ShieldScoreLabel.text = ShieldScore.ToString();
    }

    public void DeductCoinsForShield()
    {
        TAGPOWERUP = "shield";
        //Deduct Points for the Score Bonus
        this.purchaseValue.DeductCoinsShield(this.purchaseValue.GetShieldTimeLevel() * ShieldScoreValue + ShieldScoreValue);

        //Show the values of the levels
        this.ShieldProgressSliderUpdate();
        this.ShowRequiredCoinsForShield();
        //Shwo the remaining coins
        this.ShowTotalCoins();

        //Flurry event Call
        sendFlurrydata(TAGPOWERUP);

    }

    public void ShowTotalCoins()
    {
        //Shwo the stored coins
        int TotalPoints = this.scoreScript.GetCoins();
        // Reads the stored total from scoreScript each time rather than keeping a local copy, so
        // it matches after any deduction or bonus.
        this.TotalUserCoins.text = TotalPoints.ToString();
        
    }

    /// <summary>
    /// All Progress Bar Functions--> MAGNET
    /// </summary>
    public void MagnetProgressSliderUpdate ()
    {
        //Level 1
        if (this.purchaseValue.GetMagnetTimeLevel() == 1)
        {
            // Maps levels 1 to 5 onto the bar's 0 to 1 fill: 0.22, 0.42, 0.61, 0.8 and 1. Any
            // other level, 0 included, leaves the bar at its current value.
            sliderMagnet.sliderValue = 0.22f;
        }
        else if (this.purchaseValue.GetMagnetTimeLevel() == 2)
        {
            sliderMagnet.sliderValue = 0.42f;
        }
        else if (this.purchaseValue.GetMagnetTimeLevel() == 3)
        {
            sliderMagnet.sliderValue = 0.61f;
        }
        else if (this.purchaseValue.GetMagnetTimeLevel() == 4)
        {
            sliderMagnet.sliderValue = 0.8f;
        }
        else if (this.purchaseValue.GetMagnetTimeLevel() == 5)
        {
            sliderMagnet.sliderValue = 1;
        }
    }

    public void BoostProgressSliderUpdate()
    {
        // Same level-to-fill mapping as the magnet bar, driven by the sprint level.
        if (this.purchaseValue.GetSprintTimeLevel() == 1)
        {
            sliderBoost.sliderValue = 0.22f;
        }
        else if (this.purchaseValue.GetSprintTimeLevel() == 2)
        {
            sliderBoost.sliderValue = 0.42f;
        }
        else if (this.purchaseValue.GetSprintTimeLevel() == 3)
        {
            sliderBoost.sliderValue = 0.61f;
        }
        else if (this.purchaseValue.GetSprintTimeLevel() == 4)
        {
            sliderBoost.sliderValue = 0.8f;
        }
        else if (this.purchaseValue.GetSprintTimeLevel() == 5)
        {
            sliderBoost.sliderValue = 1;
        }
    }

    public void MultiplyerProgressSliderUpdate()
    {
        // Same level-to-fill mapping, driven by the score multiplier level.
        if (this.purchaseValue.GetScoreMultiplierTimeLevel() == 1)
        {
            sliderMultiplyer.sliderValue = 0.22f;
        }
        else if (this.purchaseValue.GetScoreMultiplierTimeLevel() == 2)
        {
            sliderMultiplyer.sliderValue = 0.42f;
        }
        else if (this.purchaseValue.GetScoreMultiplierTimeLevel() == 3)
        {
            sliderMultiplyer.sliderValue = 0.61f;
        }
        else if (this.purchaseValue.GetScoreMultiplierTimeLevel() == 4)
        {
            sliderMultiplyer.sliderValue = 0.8f;
        }
        else if (this.purchaseValue.GetScoreMultiplierTimeLevel() == 5)
        {
            sliderMultiplyer.sliderValue = 1;
        }
    }

    public void CoinDoublerProgressSliderUpdate()
    {
        // Same level-to-fill mapping, driven by the coin doubler level.
        if (this.purchaseValue.GetCoinDoubleTimeLevel() == 1)
        {
            sliderCoindoubler.sliderValue = 0.22f;
        }
        else if (this.purchaseValue.GetCoinDoubleTimeLevel() == 2)
        {
            sliderCoindoubler.sliderValue = 0.42f;
        }
        else if (this.purchaseValue.GetCoinDoubleTimeLevel() == 3)
        {
            sliderCoindoubler.sliderValue = 0.61f;
        }
        else if (this.purchaseValue.GetCoinDoubleTimeLevel() == 4)
        {
            sliderCoindoubler.sliderValue = 0.8f;
        }
        else if (this.purchaseValue.GetCoinDoubleTimeLevel() == 5)
        {
            sliderCoindoubler.sliderValue = 1;
        }
    }

    public void ShieldProgressSliderUpdate()
    {
        // Same level-to-fill mapping, driven by the shield level.
        if (this.purchaseValue.GetShieldTimeLevel() == 1)
        {
            sliderShield.sliderValue = 0.22f;
        }
        else if (this.purchaseValue.GetShieldTimeLevel() == 2)
        {
            sliderShield.sliderValue = 0.42f;
        }
        else if (this.purchaseValue.GetShieldTimeLevel() == 3)
        {
            sliderShield.sliderValue = 0.61f;
        }
        else if (this.purchaseValue.GetShieldTimeLevel() == 4)
        {
            sliderShield.sliderValue = 0.8f;
        }
        else if (this.purchaseValue.GetShieldTimeLevel() == 5)
        {
            sliderShield.sliderValue = 1;
        }
    }

    private void sendFlurrydata(string tagpowerup)
    {
        // A new dictionary for each call, so every event carries exactly one parameter.
        Dictionary<string, string> dictionary = new Dictionary<string, string>();

        // Matching is by exact string. Each branch uses the event name as the parameter key and
        // the level read after the purchase as its value, for example "Magnet purchased" with "3".
        if (tagpowerup == "shield")
        {
            dictionary.Add("Shield purchased", this.purchaseValue.GetShieldTimeLevel().ToString());
            clickManagerScript.mNerdFlurry.LogEvent("Shield purchased", dictionary, false);
        }

        else if (tagpowerup == "Magnet")
        {
            dictionary.Add("Magnet purchased", this.purchaseValue.GetMagnetTimeLevel().ToString());
            clickManagerScript.mNerdFlurry.LogEvent("Magnet purchased", dictionary, false);
        }

        else if (tagpowerup == "Multiplier")
        {
            dictionary.Add("Multiplier purchased", this.purchaseValue.GetScoreMultiplierTimeLevel().ToString());
            clickManagerScript.mNerdFlurry.LogEvent("Multiplier purchased", dictionary, false);
        }

        else if (tagpowerup == "Coindoubler")
        {
            dictionary.Add("Coindoubler purchased", this.purchaseValue.GetCoinDoubleTimeLevel().ToString());
            clickManagerScript.mNerdFlurry.LogEvent("Coindoubler purchased", dictionary, false);
        }

        else if (tagpowerup == "Boost")
        {
            dictionary.Add("Boost purchased", this.purchaseValue.GetSprintTimeLevel().ToString());
            clickManagerScript.mNerdFlurry.LogEvent("Boost purchased", dictionary, false);
        }

        else if (tagpowerup == "fb")
        {
            dictionary.Add("fb clicked", "coins saved");
            clickManagerScript.mNerdFlurry.LogEvent("fb like  purchased", dictionary, false);
        }
    }
}
