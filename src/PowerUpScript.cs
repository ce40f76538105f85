/*
 * Manages a power-up during play. ActivateObject moves it to a given position, and once the camera
 * passes it, it is switched off a single time. Its rotation is reset on disable, and the check is
 * rearmed on enable.
 */
using UnityEngine;

public class PowerUpScript : MonoBehaviour 
{
	bool isActivated;
	MainScript mainScript;

	void Start () 
	{
		isActivated = true;
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (mainScript.gameState == GameState.GameRunning) {
			if (this.gameObject.transform.position.z < Camera.main.transform.position.z && isActivated) {
					DeactivateObject ();
					isActivated = false;
			}
	}
}

	public void ActivateObject(Vector3 _pos) 
	{
		this.gameObject.transform.position = _pos;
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
		this.transform.rotation = Quaternion.identity;
	}
	
	void OnEnable()
	{
		isActivated = true;
	}
}
