/*
 * During play, once this marker falls behind the camera, it acts on its parent. If the marker is
 * named DestroyPoint, it destroys the parent; otherwise it only switches the parent and its
 * children off.
 */
using UnityEngine;

public class DeactivatePattern : MonoBehaviour 
{
	MainScript mainScript;
	void Start () 
	{
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	void Update () 
	{
		if (mainScript.gameState == GameState.GameRunning) {

			if (this.gameObject.transform.position.z < Camera.main.transform.position.z) {
					if (this.gameObject.name.Equals ("DestroyPoint")) {
							Destroy (this.transform.parent.gameObject);
					} else {
							this.transform.parent.gameObject.SetActiveRecursively (false);
					}
			}
	}
}
}
