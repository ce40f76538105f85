/*
 * Moves the runner forward through a CharacterController at MainScript.playerSpeed and shifts it
 * between three lanes on swipes. Jumps, rolls and landings are turned into a playerAnimation value
 * that ManageAnimations plays each frame. Collisions decide the outcome: obstacles, slide
 * obstacles and Luka end the run by setting MainScript.gameState, unless either slot holds Shield
 * or Sprinter. Trigger volumes hand power-ups to SetPlayerState and report cleared obstacles to
 * ScoreManager. Start must find GameManager, the character model and the named children before
 * Update runs.
 */
using System.Collections;
using System;

using UnityEngine;

public class PlayerControllerScript : MonoBehaviour {

	private SwipeScript swipeScript;

	/// <summary>
	/// Per-frame velocity: z is refreshed from playerSpeed only on grounded frames, and y holds the
	/// jump impulse minus accumulated gravity.
	/// </summary>
	private Vector3 moveDirection;

	/// <summary>
	/// Target lane index 0..2 into _changePlayerPosX; 1 is the centre lane at x = 0.
	/// </summary>
	private int playerLane;

	private GameObject gameMngr;

	private CharacterController controller;

	public ClickManagerScript clickManagerScript;

	private PlayerAnimations playerAnimation;

	public AnimationClip[] _animationClip;

	private Transform _character;

	private int jumpAnimIdx;

	/// <summary>
	/// Set on takeoff and cleared by the next controller contact while Jump is set; while true,
	/// lane swipes still move the player but skip the step animations.
	/// </summary>
	private bool isJumping;

	private MainScript mainScript;

	private GameObject magnetDummy;

	private Transform pointGO;

	/// <summary>
	/// Set on a slide-obstacle death so Update keeps moving the Point child after the run has
	/// ended.
	/// </summary>
	private bool shiftPoint;

	private GameObject shieldPowerGO;

	private GameObject blobShadow;

	private AudioManager audioMngr;

	/// <summary>
	/// Set by landing on a LukaTop collider; the next grounded frame treats it like a jump input,
	/// giving a bounce.
	/// </summary>
	private bool  lukaHitOnTop;

	private int charSelect;

	public Texture[] charTextureArr;

	private ScoreManager scoreManager;

	private float speed = 10f;
	public float jumpHeight = 8f;

	/// <summary>
	/// Reset to 100 on every grounded frame and raised to 500 by a roll in mid-air.
	/// </summary>
	public float gravity = 20f;

	private float[] _changePlayerPosX = new float[] { -5.5f, 0, 5.5f };

	public float runAnimSpeed = 1.25f;
	public float jumpAnimSpeed = .9f;

	public float hitAnimSpeed = 1.3f;

	public float rollAnimSpeed = 1.7f;

	public float stepAnimSpeed = 1f;

	void Start()
	{

		controller = GetComponent<CharacterController>();
		moveDirection = Vector3.forward;
		gameMngr = GameObject.Find("GameManager");
		speed = gameMngr.GetComponent<MainScript>().playerSpeed;

		playerLane = 1;

		scoreManager = gameMngr.GetComponent<ScoreManager>();

		// Must run before InitializeAnimationSpeeds and the magnet lookup, since both read
		// _character.
		SelectCharacter();
		playerAnimation = PlayerAnimations.None;

		mainScript = gameMngr.GetComponent<MainScript>();

		swipeScript = gameMngr.GetComponent<SwipeScript>();
		isJumping = false;

		InitializeAnimationSpeeds();

		magnetDummy = _character.Find("group19/nurbsCircle15/nurbsCircle7/R_wrist_sj/joint23/Mag").gameObject;
		magnetDummy.active = false;
		pointGO = transform.FindChild("Point");
		shieldPowerGO =transform.FindChild("shield_power").gameObject;
		shiftPoint = false;
		blobShadow = transform.FindChild("Blob Shadow").gameObject;
		audioMngr = GameObject.Find("Main Camera/AudioManager").GetComponent<AudioManager>();
		lukaHitOnTop  = false;
	}

	/// <summary>
	/// Character numbers 0 and 1 share the "animation" model and differ only in the texture taken
	/// from charTextureArr at that index; any other number activates "girlv2" unchanged.
	/// </summary>
	void SelectCharacter()
	{

		charSelect = scoreManager.GetCharacterNumber();

		if (charSelect == 0)
		{
			_character = transform.FindChild("animation");
			_character.FindChild("low_poly3").gameObject.renderer.material.mainTexture = charTextureArr[charSelect];
			_character.gameObject.SetActiveRecursively(true);
		}

		else if (charSelect == 1)
		{
			_character = transform.FindChild("animation");
			_character.FindChild("low_poly3").gameObject.renderer.material.mainTexture = charTextureArr[charSelect];
			_character.gameObject.SetActiveRecursively(true);
		}

		else
		{
			_character = transform.FindChild("girlv2");
			_character.gameObject.SetActiveRecursively(true);
		}
	}
	// Update is called once per frame
	void Update()
	{

		if (mainScript.gameState == GameState.GameRunning)
		{
			MovementBySwipe();
			UseCharacterControllerAccel();
			if (playerAnimation == PlayerAnimations.None)
			{
				playerAnimation = PlayerAnimations.Run;
			}
			ManageAnimations();

			// Hides the magnet object on the character once neither slot holds Magnetron, such as
			// after MainScript times the slot out.
			if (magnetDummy.active && mainScript.playerState != PlayerState.Magnetron && mainScript.playerStateTwo != PlayerState.Magnetron)
			{
				magnetDummy.active = false;
			}
		}


		// Runs even after game over, sliding Point toward (0, 6, -6) at 30 units per second.
		if (shiftPoint)
		{
			pointGO.localPosition = Vector3.MoveTowards(pointGO.localPosition, new Vector3(0, 6, -6), 30f * Time.deltaTime);
		}


	}

	/// <summary>
	/// Speed and jump input are read only while grounded, so in the air z keeps its takeoff value.
	/// Gravity is subtracted on grounded frames too, which keeps pushing the controller into the
	/// ground. With jumpHeight 8 and gravity 100, upward velocity reaches zero after 0.08 s.
	/// </summary>
	void UseCharacterControllerAccel()
	{


		speed = mainScript.playerSpeed;

		if (controller.isGrounded) // as soon as touched ground
		{

			gravity = 100f;
			moveDirection = new Vector3(moveDirection.x, moveDirection.y, speed);

			if (Input.GetButton("Jump") || swipeScript.swipeDirection == SwipeDirection.UP || lukaHitOnTop == true)
			{


				moveDirection.y = jumpHeight;
				playerAnimation = PlayerAnimations.Jump;
				// Random.Range with int bounds excludes the upper one, so this picks clip 1 or 2.
				jumpAnimIdx = UnityEngine.Random.Range(1, 3);

				isJumping = true;

				lukaHitOnTop = false;
			}



		}

		moveDirection.y -= gravity * Time.deltaTime;

		controller.Move(moveDirection * Time.deltaTime); // Calls the CharacterController::Move Function

	}

	/// <summary>
	/// After the wait it sets None, so Update switches back to Run on the next frame.
	/// </summary>
	IEnumerator ResetAnimation(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		playerAnimation = PlayerAnimations.None;
	}

	void MovementBySwipe()
	{

		if (swipeScript.swipeDirection == SwipeDirection.RIGHT)
		{
			if (playerLane < 2)
			{
				playerLane++;
				if (!isJumping)
				{
					playerAnimation = PlayerAnimations.RightStep;
					// Returns to Run 0.3 s before the right-step clip (index 8) ends; the left
					// step below uses clip 9 the same way.
					StartCoroutine(ResetAnimation(_character.animation[_animationClip[8].name].clip.length - 0.3f));
				}
			}
		}
		if (swipeScript.swipeDirection == SwipeDirection.LEFT)
		{
			if (playerLane > 0)
			{

				playerLane--;
				if (!isJumping)
				{
					playerAnimation = PlayerAnimations.LeftStep;
					StartCoroutine(ResetAnimation(_character.animation[_animationClip[9].name].clip.length - 0.3f));
				}
			}
		}

		// The IsPlaying guard keeps DOWN on successive frames from restarting the roll and
		// stacking reset coroutines.
		if (swipeScript.swipeDirection == SwipeDirection.DOWN && !_character.animation.IsPlaying(_animationClip[4].name))
		{
			if (!controller.isGrounded)
			{
				gravity = 500f;
			}



			playerAnimation = PlayerAnimations.Roll;
			StartCoroutine(ResetAnimation(_character.animation[_animationClip[4].name].clip.length));



		}

		// Slides toward the lane's x at 40 units per second, so a 5.5-unit lane change takes about
		// 0.14 s.
		transform.position = Vector3.MoveTowards(transform.position, new Vector3
												 (_changePlayerPosX[playerLane],
				 transform.position.y, transform.position.z), 40f * Time.deltaTime);

	}

	void OnControllerColliderHit(ControllerColliderHit hit)
	{

		if (hit.collider.gameObject.tag == "Obstacles")
		{

			// Shield or Sprinter in either slot knocks out the obstacle's parent instead of ending
			// the run.
			if (mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else
			{
				mainScript.gameState = GameState.GameOver;

				playerAnimation = PlayerAnimations.DeadTwo;

				blobShadow.active = false;

				// The event text depends on the parent's name; any name other than these two is
				// reported as a stone.
				if (hit.transform.parent.name == "Drum") // LOGGING EVENT FOR FLURRY
				{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by Drum", false);
				}
				else if (hit.transform.parent.name == "BarricadeSmall_1")
				{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by small Barricade", false);
				}
				else
				{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle hit by stone", false);
				}
			}

		}

		// Any contact while Jump is set, such as touching down, ends the jump state, and Update
		// then falls back to Run.
		if (playerAnimation == PlayerAnimations.Jump && isJumping == true)
		{
			playerAnimation = PlayerAnimations.None;
			isJumping = false;
		}


		if (hit.collider.gameObject.tag == "SlideOb")
		{


			if (mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				hit.collider.transform.parent.gameObject.SetActiveRecursively(false);
			}
			else if (playerAnimation == PlayerAnimations.Roll)
			{
				// Rolling into a slide obstacle turns its collider into a trigger, so the
				// controller passes through it from then on.
				hit.collider.isTrigger = true;
			}
			else
			{
				mainScript.gameState = GameState.GameOver;

				blobShadow.active = false;
				playerAnimation = PlayerAnimations.DeadOne;
				shiftPoint = true;

				if (hit.transform.parent.name == "BarricadeBig") // LOGGING EVENT FOR FLURRY
				{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle User Hit By Big baricade", false);
				}
				else
				{
					clickManagerScript.mNerdFlurry.LogEvent("Obstacle User Hit By Tree", false);
				}

			}
		}


		if (hit.collider.gameObject.tag == "Luka")
		{
			// CHECKING FOR INVINCIBILITY POWERUP
			if (mainScript.playerState == PlayerState.Invincible || mainScript.playerStateTwo == PlayerState.Invincible || mainScript.playerState == PlayerState.Sprinter || mainScript.playerStateTwo == PlayerState.Sprinter)
			{
				// The enemy's first child plays Death, and the parent is hidden and counted half a
				// second later.
				hit.collider.transform.GetChild(0).gameObject.animation.Play("Death");
				StartCoroutine(DeactivateLukaGO(hit.collider.transform.parent.gameObject));
			}
			else
			{
				mainScript.gameState = GameState.GameOver;
				blobShadow.active = false;

				playerAnimation = PlayerAnimations.DeadTwo;
				hit.collider.transform.GetChild(0).gameObject.animation.Play("Hit");
				clickManagerScript.mNerdFlurry.LogEvent("Luka Hits User ", false);
			}
		}


		if (hit.collider.gameObject.tag == "LukaTop")
		{
			// A stomp makes the next grounded frame jump again and credits 50 coins.
			lukaHitOnTop = true;
			hit.collider.transform.parent.GetChild(0).gameObject.animation.Play("Death");
			StartCoroutine(DeactivateLukaGO(hit.collider.transform.parent.gameObject));
			scoreManager.CoinsCollected(50);
			clickManagerScript.mNerdFlurry.LogEvent("Luka  Top Hits User ", false);
		}

	}
	IEnumerator DeactivateLukaGO(GameObject _lukaGO)
	{
		yield return new WaitForSeconds(0.5f);
		_lukaGO.SetActiveRecursively(false);
		scoreManager.LukaHit(1);
	}

	/// <summary>
	/// A power-up is taken only while at least one slot is Ordinary; otherwise the pickup stays
	/// where it is.
	/// </summary>
	void OnTriggerEnter(Collider _collider)
	{

		if (_collider.gameObject.tag == "Multiplier")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.DoubleScorer);
				audioMngr.PowerUpSound();
			}
		}
		if (_collider.gameObject.tag == "CoinDouble")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.CoinDoubler);
				audioMngr.PowerUpSound();
			}
		}
		if (_collider.gameObject.tag == "Magnet")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Magnetron);
				magnetDummy.active = true;
				audioMngr.PowerUpSound();
			}
		}

		if (_collider.gameObject.tag == "Sprinter")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Sprinter);
				// Set after SetPlayerState so MainScript has already stored the pre-sprint speed,
				// which ResetToOriginal restores when the sprint ends.
				mainScript.playerSpeed = 70;
				audioMngr.PowerUpSound();
				// Sprinter and Shield share the shield_power object, with texture index 1 for
				// sprint and 0 for shield.
				shieldPowerGO.GetComponent<PowerViewScript>().ChangeTexture(1);
				shieldPowerGO.active = true;
			}
		}
		if (_collider.gameObject.tag == "Shield")
		{
			if (mainScript.playerState == PlayerState.Ordinary || mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				_collider.gameObject.SetActiveRecursively(false);
				mainScript.SetPlayerState(PlayerState.Invincible);
				shieldPowerGO.GetComponent<PowerViewScript>().ChangeTexture(0);
				shieldPowerGO.active = true;
				audioMngr.PowerUpSound();
			}
		}

		if (_collider.gameObject.tag == "Coins")
		{
			audioMngr.CollectCoinSound();
		}

		if (_collider.gameObject.tag == "CoinPat")
		{
			_collider.gameObject.active = false; // Hiding coin pat
			audioMngr.CollectCoinSound();
		}

		// Passing through these volumes counts a cleared jump or roll obstacle.
		if (_collider.gameObject.tag == "JumpObs")
		{
			scoreManager.BarricadeJump(1);
		}

		if (_collider.gameObject.tag == "RollObs")
		{
			scoreManager.LargeBarricadeRoll(1);
		}
	}


	/// <summary>
	/// Plays at most one clip per frame, checked in this order; None leaves the current clip
	/// running.
	/// </summary>
	void ManageAnimations()
	{

		if (playerAnimation == PlayerAnimations.Run)
		{
			PlayRunAnimation();
			return;
		}


		if (playerAnimation == PlayerAnimations.Jump)
		{
			PlayJumpAnimation();
			return;
		}

		if (playerAnimation == PlayerAnimations.Roll)
		{
			PlayRollAnimation();
			return;
		}

		if (playerAnimation == PlayerAnimations.DeadOne)
		{
			PlayDeathAnimation();
			return;
		}

		if (playerAnimation == PlayerAnimations.DeadTwo)
		{
			PlayDeathAnimationTwo();
			return;
		}

		if (playerAnimation == PlayerAnimations.Hit)
		{
			PlayHitAnimation();
			return;
		}

		if (playerAnimation == PlayerAnimations.LeftStep)
		{
			PlayStepLeftAnimation();
			return;
		}

		if (playerAnimation == PlayerAnimations.RightStep)
		{
			PlayStepRightAnimation();
			return;
		}
	}

	/// <summary>
	/// Clip indices used throughout: 0 run, 1 and 2 jumps, 4 roll, 5 hit, 6 and 7 the two deaths, 8
	/// step right, 9 step left. ClampForever holds jump and step clips on their last frame until
	/// another clip starts; Once clips stop at their end.
	/// </summary>
	void InitializeAnimationSpeeds()
	{


		//jumping
		_character.animation[_animationClip[jumpAnimIdx].name].speed = jumpAnimSpeed;
		_character.animation[_animationClip[jumpAnimIdx].name].wrapMode = WrapMode.ClampForever;
		//roll
		_character.animation[_animationClip[4].name].speed = rollAnimSpeed;
		_character.animation[_animationClip[4].name].wrapMode = WrapMode.Once;

		//run
		_character.animation[_animationClip[0].name].speed = runAnimSpeed;
		_character.animation[_animationClip[0].name].wrapMode = WrapMode.Loop;

		//deadone
		_character.animation[_animationClip[6].name].speed = runAnimSpeed;
		_character.animation[_animationClip[6].name].wrapMode = WrapMode.Once;
		//deadtwo
		_character.animation[_animationClip[7].name].speed = runAnimSpeed;
		_character.animation[_animationClip[7].name].wrapMode = WrapMode.Once;
		//hit
		_character.animation[_animationClip[5].name].speed = hitAnimSpeed;
		_character.animation[_animationClip[5].name].wrapMode = WrapMode.Once;

		//stepright
		_character.animation[_animationClip[8].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[8].name].wrapMode = WrapMode.ClampForever;

		//stepleft
		_character.animation[_animationClip[9].name].speed = stepAnimSpeed;
		_character.animation[_animationClip[9].name].wrapMode = WrapMode.ClampForever;


	}

	void PlayJumpAnimation()
	{
			_character.animation.Play(_animationClip[jumpAnimIdx].name);
	}

	/// <summary>
	/// Run and roll blend in with CrossFade, while the other clips cut in with Play, and the deaths
	/// also stop every other clip.
	/// </summary>
	void PlayRollAnimation()
	{
			_character.animation.CrossFade(_animationClip[4].name);
	}

	void PlayRunAnimation()
	{
			_character.animation.CrossFade(_animationClip[0].name);
	}

	void PlayDeathAnimation()
	{
			_character.animation.Play(_animationClip[6].name, PlayMode.StopAll);
	}


	void PlayDeathAnimationTwo()
	{
			_character.animation.Play(_animationClip[7].name, PlayMode.StopAll);
	}

	void PlayHitAnimation()
	{
			_character.animation.Play(_animationClip[5].name);
	}

	void PlayStepRightAnimation()
	{
			_character.animation.Play(_animationClip[8].name);
	}

	void PlayStepLeftAnimation()
	{
			_character.animation.Play(_animationClip[9].name);
	}

}
