/*
 * Drives a coin while the game runs. It spins at 120 degrees per second and switches off once the
 * camera passes it. When it touches the player, it switches off and adds one coin to ScoreManager.
 * After entering a PowerRange trigger, it flies toward the player at 90 units per second, but only
 * while either player state is Magnetron. Coins tagged CoinPat record their local start position
 * and return to it when disabled, so a reused pattern keeps its layout.
 */
using UnityEngine;

public class CoinsScript : MonoBehaviour 
{
	bool _coinMoves;
	GameObject player;
	GameObject gameMngr;
	Vector3 _coinInitPos; 
	bool isActivated;
	MainScript mainScript;
	// Use this for initialization
	void Start () 
	{	
			player = GameObject.FindWithTag ("Player");
			gameMngr = GameObject.Find("GameManager");
			_coinMoves = false;

			if (this.gameObject.tag == "CoinPat") 
			{
					_coinInitPos = this.gameObject.transform.localPosition;
			}

			isActivated = true;
			mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (mainScript.gameState == GameState.GameRunning) {

			if(Camera.main.transform.position.z > this.gameObject.transform.position.z && isActivated ) 
			{
					DeactivateObject ();
					// Cleared so deactivation runs only once; OnEnable sets it again when the coin
					// is reused.
					isActivated = false;
			}

			this.gameObject.transform.Rotate(Vector3.up * 120 * Time.deltaTime);
			if(_coinMoves)
			{
				if(mainScript.playerState == PlayerState.Magnetron || mainScript.playerStateTwo == PlayerState.Magnetron)
				{
					this.transform.position = Vector3.MoveTowards(this.transform.position, player.transform.position, 90 * Time.deltaTime);
				}
			}
		}
	}
	
	void OnTriggerEnter(Collider _collider)
	{
		if (mainScript.gameState == GameState.GameRunning) {

			if(_collider.gameObject.tag == "PowerRange")
			{
				_coinMoves = true;
			}

			if(_collider.gameObject.tag == "Player")
			{
				this.gameObject.SetActiveRecursively(false);
				gameMngr.GetComponent<ScoreManager>().CoinsCollected(1);
			}
		}
	}

	public void ActivateObject(Vector3 _coinPos)
	{
		if(this.gameObject.tag == "Coins")
		{
			this.gameObject.transform.position = _coinPos;
		}
	}

	void OnBecameInvisible()
	{
	}
	
	void DeactivateObject()
	{
			this.gameObject.SetActiveRecursively (false);
	}
	
	void OnDisable()
	{
		_coinMoves = false;

		if (this.gameObject.tag == "CoinPat") 
		{
			this.gameObject.transform.localPosition = _coinInitPos;

		}

	}
	
	void OnEnable()
	{
		isActivated = true;
	}
}
