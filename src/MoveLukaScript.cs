/*
 * During play, moves a hazard toward negative z at 10 units per second once it is less than 70
 * units ahead of the player. It switches the hazard off after the camera passes it.
 */
using UnityEngine;

public class MoveLukaScript : MonoBehaviour 
{
    private int direction = -1;
	Vector3 lukaDirection;
	float speed;
	MainScript mainScript;
	bool isActivated;
	GameObject player;
	// Use this for initialization
	void Start () 
	{
		speed = 10;
		lukaDirection = new Vector3(0, 0, direction);
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
		player = GameObject.FindWithTag("Player");
		isActivated = true;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (mainScript.gameState == GameState.GameRunning) {
			if ((this.transform.position.z - player.transform.position.z) < 70) {
					this.transform.Translate (lukaDirection * Time.deltaTime * speed);
			}

			if (this.gameObject.transform.position.z < Camera.main.transform.position.z && isActivated) {
					DeactivateObject ();
					// Limits deactivation to once per activation; OnEnable resets the flag.
					isActivated = false;
			}
	}
}	
	
	void DeactivateObject()
	{
			this.gameObject.SetActiveRecursively (false);
	}

	void OnEnable()
	{
		isActivated = true;
	}
}
