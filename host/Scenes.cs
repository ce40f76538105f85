// The game's scenes, built in code as the engine would load them: the objects that the scripts
// look up or take as fields, with the values a scene would set. Art is a blank placeholder.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// These keys are the names that Main's argument and LoadLevel use.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["splash"] = Splash;
		Engine.scenes["templeRun"] = TempleRun;
		Engine.scenes["inventory"] = Inventory;
	}

	/// <summary>
	/// The position is set after parenting, so x, y and z are relative to the parent, or world
	/// coordinates when parent is null.
	/// </summary>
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

	/// <summary>
	/// The type parameter lets the same helper add a UISlicedSprite as well as a plain UISprite.
	/// </summary>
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

	/// <summary>
	/// Only the name is set, and that name is what Describe prints for the asset.
	/// </summary>
	static T Asset<T>(string name) where T : UnityEngine.Object, new()
	{
		T asset = new T();
		asset.name = name;
		return asset;
	}

	/// <summary>
	/// The tag goes on the object that carries the box. Only the y of the centre is set here, so
	/// callers that need an offset along z overwrite center on the returned collider.
	/// </summary>
	static Collider Box(GameObject go, string tag, bool trigger, float width, float height, float depth, float centerY = 0)
	{
		Collider box = go.AddComponent<Collider>();
		go.tag = tag;
		box.isTrigger = trigger;
		box.size = new Vector3(width, height, depth);
		box.center = new Vector3(0, centerY, 0);
		return box;
	}

	/// <summary>
	/// Arguments come in name and length pairs: "run", "0.8" gives a clip named run that is 0.8
	/// long. Lengths parse with invariant culture.
	/// </summary>
	static Animation Clips(GameObject go, params string[] namesAndLengths)
	{
		Animation animation = go.AddComponent<Animation>();
		for (int i = 0; i < namesAndLengths.Length; i += 2)
		{
			AnimationClip clip = Asset<AnimationClip>(namesAndLengths[i]);
			clip.length = float.Parse(namesAndLengths[i + 1], System.Globalization.CultureInfo.InvariantCulture);
			animation.AddClip(clip, clip.name);
		}
		return animation;
	}

	/// <summary>
	/// The runner: its controller, both character rigs, the camera point with the main camera and
	/// its audio, the power-up sphere, the shadow and the magnet's range.
	/// </summary>
	static void Runner(ClickManagerScript click)
	{
		GameObject runner = Obj("MainPlayer", null);
		runner.tag = "Player";
		CharacterController controller = runner.AddComponent<CharacterController>();
		// A height of 2 centred at y 1 puts the controller's bottom at the runner's origin.
		controller.size = new Vector3(1.5f, 2, 1);
		controller.center = new Vector3(0, 1, 0);
		PlayerControllerScript player = runner.AddComponent<PlayerControllerScript>();
		player.clickManagerScript = click;
		player.jumpHeight = 30;
		player.charTextureArr = new Texture[] { Asset<Texture>("joseph"), Asset<Texture>("hong") };
		// Order matters: _animationClip[i] takes clips[2 * i], so index 0 is run, 1 is jump, and 9
		// is step_left.
		string[] clips = { "run", "0.8", "jump", "0.6", "jump2", "0.6", "idle", "1", "roll", "1", "hit", "0.5", "death", "1", "death2", "1", "step_right", "0.6", "step_left", "0.6" };
		// Both rigs get the same clips and the same chain of nested hand objects ending in "Mag".
		// Only "animation" gets the low_poly3 renderer, and both start inactive.
		foreach (string rig in new[] { "animation", "girlv2" })
		{
			GameObject model = Obj(rig, runner);
			Clips(model, clips);
			if (rig == "animation") Obj("low_poly3", model).AddComponent<Renderer>();
			GameObject hand = model;
			foreach (string part in "group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag".Split('/')) hand = Obj(part, hand);
			model.SetActiveRecursively(false);
		}
		player._animationClip = new AnimationClip[10];
		// The clip array is read from the "animation" rig only.
		for (int i = 0; i < 10; i++) player._animationClip[i] = runner.transform.Find("animation").animation[clips[2 * i]].clip;
		// The camera hangs from a point 7 up and 12 behind the runner, so it follows the runner as
		// a child.
		GameObject point = Obj("Point", runner, 0, 7, -12);
		GameObject camera = Obj("Main Camera", point);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>().farClipPlane = 150;
		GameObject audio = Obj("AudioManager", camera);
		audio.AddComponent<AudioSource>();
		// The clip order sets the indices: coin is 0 and power_up is 1.
		audio.AddComponent<AudioManager>()._audio = new AudioClip[] { Asset<AudioClip>("coin"), Asset<AudioClip>("power_up") };
		GameObject sphere = Obj("shield_power", runner);
		sphere.AddComponent<Renderer>();
		sphere.AddComponent<PowerViewScript>()._sphereTex = new Texture[] { Asset<Texture>("shield_sphere"), Asset<Texture>("sprint_sphere") };
		sphere.active = false;
		Obj("Blob Shadow", runner);
		// The trigger is 20 by 6 by 40 with its centre 10 ahead, so it reaches from 10 behind to
		// 30 ahead of the runner.
		Box(Obj("PowerRange", runner), "PowerRange", true, 20, 6, 40, 1).center = new Vector3(0, 1, 10);
	}

	/// <summary>
	/// The prefabs that the track copies (coin, three platforms, marker, tutorial prompt) and the
	/// pools in the scene, inactive at start: obstacles in the order the tutorial's indices
	/// expect, power-ups, the middle tree, coin patterns and Luka enemies.
	/// </summary>
	static void Track(PlatformGenerator track, ObjectPoolingScript pool)
	{
		GameObject coin = Obj("Coin", null);
		Box(coin, "Coins", true, 1.5f, 1.5f, 1.5f);
		coin.AddComponent<CoinsScript>();
		pool._coinPrefab = Engine.Prefab(coin);
		// Platform and Platform1 have no camera-down trigger, but Platform2 does.
		// PlatformGenerator uses `platform` for the opening stretch, 5 copies here, covering z 0
		// to 225.
		track.platform = Platform("Platform", false);
		track.platform1 = Platform("Platform1", false);
		track.platform2 = Platform("Platform2", true);
		track.emptyGO = Engine.Prefab(Obj("EmptyGO", null));
		track.numPlatforms = 5;
		GameObject prompt = Obj("TutorialTrigger", null);
		// At 17 wide, the prompt matches the ground's width.
		Box(prompt, "Untagged", true, 17, 12, 1);
		prompt.AddComponent<TutorialScript>();
		pool.tutorialPrefab = Engine.Prefab(prompt);

		// Each entry builds its own object, so repeated kinds are separate pooled copies.
		string[] kinds = { "BarricadeBig", "Drum", "BarricadeSmall_1", "BarricadeBig", "Stone", "Drum", "BarricadeBig", "BarricadeSmall_1", "Stone", "Drum", "BarricadeSmall_1", "BarricadeSmall_1", "Drum", "Stone", "BarricadeSmall_1" };
		pool._obstaclePoolArr = Array.ConvertAll(kinds, Obstacle);
		// Each string serves as both the object's name and its tag.
		string[] powers = { "Multiplier", "CoinDouble", "Magnet", "Sprinter", "Shield" };
		pool._powerUpsPoolArr = Array.ConvertAll(powers, tag =>
		{
			GameObject power = Pooled(tag);
			Box(power, tag, true, 2, 2, 2);
			power.AddComponent<PowerUpScript>();
			GameObject effect = Obj("FX_powerUp", power);
			Clips(effect, "sparkle", "1");
			effect.AddComponent<ParticlesScript>();
			return power;
		});
		pool._middleTree = Pooled("MiddleTree");
		pool._middleTree.AddComponent<ObstacleScript>();
		// The branch uses the big barricade's beam box: 2.5 tall centred at 2.75, so it spans y
		// 1.5 to 4 and leaves room below.
		Box(Obj("Branch", pool._middleTree), "SlideOb", false, 5, 2.5f, 1, 2.75f).gameObject.AddComponent<SlidingObstacleTriggerScript>();
		pool.coinPatternArr = new GameObject[2];
		for (int i = 0; i < pool.coinPatternArr.Length; i++)
		{
			GameObject pattern = pool.coinPatternArr[i] = Pooled("CoinPattern");
			for (int k = 0; k < 5; k++)
			{
				// Five coins sit 1 up at z 8, 4, 0, -4 and -8. The DeactivatePattern marker at z
				// 12 lies past the first coin.
				GameObject patternCoin = Obj("CoinPat", pattern, 0, 1, 8 - 4 * k);
				Box(patternCoin, "CoinPat", true, 1.5f, 1.5f, 1.5f);
				patternCoin.AddComponent<CoinsScript>();
			}
			Obj("DeactivatePattern", pattern, 0, 0, 12).AddComponent<DeactivatePattern>();
		}
		pool.lukaPoolArr = new GameObject[3];
		for (int i = 0; i < pool.lukaPoolArr.Length; i++)
		{
			GameObject luka = pool.lukaPoolArr[i] = Pooled("LukaEnemy");
			luka.AddComponent<MoveLukaScript>();
			GameObject body = Obj("Luka", luka);
			// The body spans y -1 to 1.5. LukaTop, 2.5 tall centred at 2.75, spans 1.5 to 4, so it
			// sits directly on top of the body.
			Box(body, "Luka", false, 2, 2.5f, 1.5f, 0.25f);
			Clips(Obj("Model", body), "Hit", "0.5", "Death", "0.5").playAutomatically = false;
			Box(Obj("LukaTop", body), "LukaTop", false, 2, 2.5f, 0.2f, 2.75f);
		}
		// The flipbook is in none of the pools, so it stays active.
		GameObject flipbook = Obj("Flipbook", null, 0, 3, 20);
		flipbook.AddComponent<Renderer>();
		flipbook.AddComponent<TextureScript>().textures = new Texture[] { Asset<Texture>("flip1"), Asset<Texture>("flip2"), Asset<Texture>("flip3") };
		// Deactivation runs only after every child has been added, and it is recursive, so all the
		// pooled parts start off.
		foreach (GameObject pooled in pool._obstaclePoolArr.Concat(pool._powerUpsPoolArr).Concat(pool.coinPatternArr).Concat(pool.lukaPoolArr).Append(pool._middleTree))
		{
			pooled.SetActiveRecursively(false);
		}
	}

	static GameObject Pooled(string name)
	{
		// Pooled objects wait at z -1000, far behind the track, which starts at z 0.
		return Obj(name, null, 0, 0, -1000);
	}

	/// <summary>
	/// A pooled obstacle: a solid part (slid under on a big barricade, jumped over on a small
	/// one, else a lane block) and the trigger that counts the jump or the roll.
	/// </summary>
	static GameObject Obstacle(string kind)
	{
		GameObject obstacle = Pooled(kind);
		obstacle.AddComponent<ObstacleScript>();
		if (kind == "BarricadeBig")
		{
			// The beam spans y 1.5 to 4 and the roll trigger spans 0 to 1.5.
			Box(Obj("Beam", obstacle), "SlideOb", false, 5, 2.5f, 1, 2.75f).gameObject.AddComponent<SlidingObstacleTriggerScript>();
			Box(Obj("RollTrigger", obstacle), "RollObs", true, 5, 1.5f, 1, 0.75f);
		}
		else if (kind == "BarricadeSmall_1")
		{
			// The small bar is solid from y 0 to 1.5, and the jump trigger spans 2.5 to 4.5 above
			// it.
			Box(Obj("Bar", obstacle), "Obstacles", false, 5, 1.5f, 1, 0.75f);
			Box(Obj("JumpTrigger", obstacle), "JumpObs", true, 5, 2, 1, 3.5f);
		}
		else Box(Obj("Body", obstacle), "Obstacles", false, 4, 3, 2, 1.5f);
		return obstacle;
	}

	/// <summary>
	/// A 45-unit platform: its ground, a waypoint with its check point, and at its far end the
	/// marker that removes it once the camera has passed.
	/// </summary>
	static GameObject Platform(string name, bool cameraDown)
	{
		GameObject platform = Obj(name, null);
		// The ground is 17 wide and 1 thick, with its top at y 0. Its centre at z 22.5 makes it
		// span z 0 to 45.
		Box(Obj("Ground", platform), "Untagged", false, 17, 1, 45, -0.5f).center = new Vector3(0, -0.5f, 22.5f);
		GameObject waypoint = Obj("Waypoint", platform, 0, 0, 22.5f);
		waypoint.AddComponent<Renderer>();
		waypoint.AddComponent<WaypointsScript>()._checkPoint = Obj("_checkPoint", waypoint);
		Obj("End", platform, 0, 0, 45).AddComponent<EnvironmentDestroyer>();
		// The trigger sits at z 30 and is 10 deep, so it covers z 25 to 35.
		if (cameraDown) Box(Obj("CameraDown", platform, 0, 0, 30), "Untagged", true, 17, 10, 10).gameObject.AddComponent<CameraDownScript>();
		return Engine.Prefab(platform);
	}

	static InvBaseItem Item(int id, string name, InvBaseItem.Slot slot, int minLevel, int maxLevel)
	{
		// Each item gets its own model object, such as "Sword model".
		GameObject model = Engine.Prefab(Obj(name + " model", null));
		return new InvBaseItem { id = id, name = name, slot = slot, minItemLevel = minLevel, maxItemLevel = maxLevel, attachment = model };
	}

	static T Slot<T>(string name, GameObject parent) where T : UIItemSlot
	{
		T slot = Obj(name, parent).AddComponent<T>();
		// The child label is what UIItemSlot.Update writes the item's name into.
		slot.label = Label("Label", slot.gameObject);
		return slot;
	}

	/// <summary>
	/// The NGUI inventory example: a database of four items in two slots, a character that equips
	/// two known ids and an unknown one, with an attachment point in its hand, a button that
	/// equips a random item, an equipment slot, two storage slots (the first holding an item) and
	/// one slot with neither, and a viewport camera between two anchors.
	/// </summary>
	static void Inventory()
	{
		GameObject camera = Obj("Main Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		InvDatabase database = Obj("Database", null).AddComponent<InvDatabase>();
		database.items.Add(Item(1, "Sword", InvBaseItem.Slot.Weapon, 1, 5));
		database.items.Add(Item(2, "Axe", InvBaseItem.Slot.Weapon, 3, 8));
		database.items.Add(Item(3, "Buckler", InvBaseItem.Slot.Shield, 1, 3));
		database.items.Add(Item(4, "Tower shield", InvBaseItem.Slot.Shield, 5, 10));
		GameObject character = Obj("Character", null);
		InvEquipment equipment = character.AddComponent<InvEquipment>();
		character.AddComponent<EquipItems>().itemIDs = new int[] { 1, 3, 99 };
		// Only the Weapon slot has an attachment point, so an equipped shield shows no model.
		Obj("Hand", character, 0.5f, 1, 0).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		Obj("RandomItemButton", null).AddComponent<EquipRandomItem>().equipment = equipment;
		GameObject ui = Obj("UI Root", null);
		UIEquipmentSlot weapon = Slot<UIEquipmentSlot>("WeaponSlot", ui);
		weapon.equipment = equipment;
		weapon.slot = InvBaseItem.Slot.Weapon;
		UIItemStorage storage = Obj("Storage", ui).AddComponent<UIItemStorage>();
		// The item is the Axe at level 4. With the default quality, its slot label reads "Plain
		// Axe (level 4)".
		storage.Replace(0, new InvGameItem(2, database.items[1]) { itemLevel = 4 });
		// Storage was filled only at index 0, so StorageSlot1's GetItem returns null and its label
		// stays empty.
		for (int i = 0; i < 2; i++)
		{
			UIStorageSlot slot = Slot<UIStorageSlot>("StorageSlot" + i, storage.gameObject);
			slot.storage = storage;
			slot.slot = i;
		}
		Slot<UIStorageSlot>("LooseSlot", ui);
		UIViewport viewport = Obj("ViewportCamera", null).AddComponent<UIViewport>();
		// The two anchors enclose a region 4 wide and 3 tall around the origin.
		viewport.topLeft = Obj("TopLeft", null, -2, 1.5f, 0).transform;
		viewport.bottomRight = Obj("BottomRight", null, 2, -1.5f, 0).transform;
	}

	static void Splash()
	{
		Obj("Splash", null).AddComponent<SplashScript>();
	}

	/// <summary>
	/// The game: the game manager's scripts (made first, so they update first), the runner with
	/// its camera, the track's prefabs and pools, and the menu and in-game HUDs. Among the panels
	/// only the main menu is active at start.
	/// </summary>
	static void TempleRun()
	{
		GameObject manager = Obj("GameManager", null);
		MainScript main = manager.AddComponent<MainScript>();
		ScoreManager score = manager.AddComponent<ScoreManager>();
		PurchaseStoreScript purchase = manager.AddComponent<PurchaseStoreScript>();
		ClickManagerScript click = manager.AddComponent<ClickManagerScript>();
		// These links are set right after creation, before any other object exists.
		// PlatformGenerator looks up MainScript on its own object, so both must share the manager.
		main.clickManager = click;
		main.scoreManager = score;
		score.clickManagerScript = click;
		click.scoreScript = score;
		click._gameStateValue = main;

		ObjectPoolingScript pool = manager.AddComponent<ObjectPoolingScript>();
		manager.AddComponent<SwipeScript>();
		PlatformGenerator track = manager.AddComponent<PlatformGenerator>();
		// The runner is built first and takes the click manager as it is built.
		Runner(click);
		Track(track, pool);

		GameObject ui = Obj("UI Root", null);
		GameObject menu = click.Main_menuHUD = Obj("Main_menuHUD", ui);
		MainMenuBackHandleScript menuBack = menu.AddComponent<MainMenuBackHandleScript>();
		menuBack.clickManager = click;
		click.SoundBtn = Button("SoundBtn", menu, "sound_button");
		click.FbButton = Button("FbButton", menu, "fb_button");
		click.grid = Obj("grid", menu, 0, -137.095f, 0);
		click.bgGrid = Obj("bgGrid", menu, 0, -137.095f, 0);
		menuBack.RateDialogBox = Obj("RateDialogBox", ui);
		Label("Text", menuBack.RateDialogBox, "Rate this app?");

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
		// The pause panel reaches the play panel through its back-handle script.
		pauseBack.gamePlay = play.GetComponent<GamePlayBackHandleScript>();
		click.MovingPanel_GamePauseHUD = Obj("MovingPanel", pause, -65.36075f, 0, 0);
		// One button object is stored in both the pause script and the click manager.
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
		// The like label is a child of the like button.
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
		main.Roll = Label("Roll", ui, "Swipe down to roll").gameObject;
		main.Jump = Label("Jump", ui, "Swipe up to jump").gameObject;
		main.Left = Label("Left", ui, "Swipe left").gameObject;
		main.Right = Label("Right", ui, "Swipe right").gameObject;
		// Objects are hidden only after every script field holding them is set. Main_menuHUD is
		// left out of the list.
		foreach (GameObject hidden in new GameObject[] { menuBack.RateDialogBox, play, pause, over, shop, me, missions, click.Splash, click.DailyCoinsToken, score.MissionToken, main.Roll, main.Jump, main.Left, main.Right })
		{
			hidden.SetActiveRecursively(false);
		}
	}
}
