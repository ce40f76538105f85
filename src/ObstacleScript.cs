/*
 * Switches an obstacle off once the camera passes it during play. Its rotation is reset on
 * disable, and the check is rearmed on enable, so the object can be reused.
 */
using UnityEngine;

public class ObstacleScript : MonoBehaviour 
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

			if (this.gameObject.transform.position.z < Camera.main.transform.position.z && isActivated) 
			{
					DeactivateObject ();
					isActivated = false;
			}
	}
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
