// The game's scenes, built in code as the engine would load them: the objects that the scripts
// look up or take as fields, with the values a scene would set. Art is a blank placeholder.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["splash"] = Splash;
		Engine.scenes["templeRun"] = TempleRun;
	}

	static GameObject Obj(string name, GameObject parent, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel label = Obj(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	static T Sprite<T>(string name, GameObject parent, string spriteName) where T : UISprite
	{
		T sprite = Obj(name, parent).AddComponent<T>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	/// <summary>
	/// A button with its child "Background" sprite.
	/// </summary>
	static GameObject Button(string name, GameObject parent, string spriteName)
	{
		GameObject button = Obj(name, parent);
		Sprite<UISlicedSprite>("Background", button, spriteName);
		return button;
	}

	static GameObject Slider(string name, GameObject parent)
	{
		GameObject slider = Obj(name, parent);
		slider.AddComponent<UISlider>();
		return slider;
	}

	static T Asset<T>(string name) where T : UnityEngine.Object, new()
	{
		T asset = new T();
		asset.name = name;
		return asset;
	}

	static void Splash()
	{
		Obj("Splash", null).AddComponent<SplashScript>();
	}

	/// <summary>
	/// The game: the game manager's scripts, the menu and in-game HUDs, and the camera with its
	/// audio. Among the panels only the main menu is active at start.
	/// </summary>
	static void TempleRun()
	{
		GameObject manager = Obj("GameManager", null);
		MainScript main = manager.AddComponent<MainScript>();
		ScoreManager score = manager.AddComponent<ScoreManager>();
		PurchaseStoreScript purchase = manager.AddComponent<PurchaseStoreScript>();
		ClickManagerScript click = manager.AddComponent<ClickManagerScript>();
		main.clickManager = click;
		main.scoreManager = score;
		score.clickManagerScript = click;
		click.scoreScript = score;
		click._gameStateValue = main;

		GameObject camera = Obj("Main Camera", null);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().farClipPlane = 150;
		GameObject audio = Obj("AudioManager", camera);
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioManager>()._audio = new AudioClip[] { Asset<AudioClip>("coin"), Asset<AudioClip>("power_up") };

		GameObject ui = Obj("UI Root", null);
		GameObject menu = click.Main_menuHUD = Obj("Main_menuHUD", ui);
		MainMenuBackHandleScript menuBack = menu.AddComponent<MainMenuBackHandleScript>();
		menuBack.clickManager = click;
		click.SoundBtn = Button("SoundBtn", menu, "sound_button");
		click.FbButton = Button("FbButton", menu, "fb_button");
		click.grid = Obj("grid", menu, 0, -137.095f, 0);
		click.bgGrid = Obj("bgGrid", menu, 0, -137.095f, 0);
		menuBack.RateDialogBox = Obj("RateDialogBox", menu);
		Label("Text", menuBack.RateDialogBox, "Rate this app?");
		menuBack.RateDialogBox.SetActiveRecursively(false);

		GameObject play = click.Game_playHUD = Obj("Game_playHUD", ui);
		play.AddComponent<GamePlayBackHandleScript>().clickManager = click;
		score.CoinText = Label("CoinLabel", play, "0");
		score.ScoreLabel = Label("ScoreLabel", play, "0");
		score.MultiplyerLabel = Label("MultiplierLabel", play, "1x");
		click._progressbar = Slider("PowerBar", play);
		click._multiplyerIcon = Sprite<UISprite>("PowerIcon", play, "").gameObject;
		click._secondProgressbar = Slider("SecondPowerBar", play);
		click._secondMultiplyerIcon = Sprite<UISprite>("SecondPowerIcon", play, "").gameObject;

		GameObject pause = click.Game_pauseHUD = Obj("Game_pauseHUD", ui);
		GamePauseBackHandleScript pauseBack = pause.AddComponent<GamePauseBackHandleScript>();
		pauseBack.gamePlay = play.GetComponent<GamePlayBackHandleScript>();
		click.MovingPanel_GamePauseHUD = Obj("MovingPanel", pause, -65.36075f, 0, 0);
		pauseBack.SoundBtn = click.PauseSoundButton = Button("PauseSoundButton", click.MovingPanel_GamePauseHUD, "sound_button");

		GameObject over = click.Game_overHUD = Obj("Game_overHUD", ui);
		over.AddComponent<GameOverBachHandleScript>();
		main.scoreLabel = Label("RunCoins", over);
		main.coinLabel = Label("RunDistance", over);

		GameObject shop = click.ShopHUD = Obj("ShopHUD", ui);
		StoreScript store = shop.AddComponent<StoreScript>();
		store.MainMenuHUD = menu;
		store.ShopHUD = shop;
		store.purchaseValue = purchase;
		store.scoreScript = score;
		store.clickManagerScript = click;
		store.TotalUserCoins = Label("TotalCoins", shop);
		store.MagnetScoreLabel = Label("MagnetPrice", shop);
		store.BoostScoreLabel = Label("BoostPrice", shop);
		store.CoinDoublerScoreLabel = Label("CoinDoublerPrice", shop);
		store.MultiplyerScoreLabel = Label("MultiplierPrice", shop);
		store.ShieldScoreLabel = Label("ShieldPrice", shop);
		store._progressbarMagnet = Slider("MagnetBar", shop);
		store._progressbarBoost = Slider("BoostBar", shop);
		store._progressbarCoindoubler = Slider("CoinDoublerBar", shop);
		store._progressbarMultiplyer = Slider("MultiplierBar", shop);
		store._progressbarShield = Slider("ShieldBar", shop);
		store.Facebook_button = Button("LikeButton", shop, "like");
		store.Facebooklabel = Label("LikeLabel", store.Facebook_button, "Like us");

		GameObject me = click.MeCharacterHUD = Obj("MeCharacterHUD", ui);
		CharacterScript character = me.AddComponent<CharacterScript>();
		character.scoreManagerScript = score;
		character.mainCharacter = Obj("MainCharacter", me);
		character.chinessCharacter = Obj("ChineseCharacter", me);
		character.girlCharacter = Obj("GirlCharacter", me);
		character.mainCharacterName = Label("MainName", me, "JOSEPH").gameObject;
		character.chinessCharacterName = Label("ChineseName", me, "HONG").gameObject;
		character.girlCharacterName = Label("GirlName", me, "OLIVIA").gameObject;
		character.mainUnselected = Sprite<UISprite>("MainButton", me, "unselected_bnt");
		character.chinessUnselected = Sprite<UISprite>("ChineseButton", me, "unselected_bnt");
		character.girlUnselected = Sprite<UISprite>("GirlButton", me, "unselected_bnt");

		GameObject missions = click.MissionHUD = Obj("MissionHUD", ui);
		MissionScript mission = missions.AddComponent<MissionScript>();
		mission.scoreManagerScript = score;
		mission.MissionNo = Label("MissionNo", missions);
		mission.MissionTxt = Label("MissionText", missions);
		mission.Checked = Sprite<UISprite>("Checked", missions, "box");

		click.Splash = Obj("Splash", ui);
		click.DailyCoinsToken = Obj("DailyCoinsToken", ui, 0, 511.8535f, 0);
		Label("Label", click.DailyCoinsToken);
		score.MissionToken = Obj("MissionToken", ui, 0, 530.6672f, 0);
		Label("Label", score.MissionToken);
		foreach (GameObject hidden in new GameObject[] { play, pause, over, shop, me, missions, click.Splash, click.DailyCoinsToken, score.MissionToken })
		{
			hidden.SetActiveRecursively(false);
		}
	}
}
