/*
 * Shows one tutorial prompt when the player enters this trigger. The shared count in
 * ObjectPoolingScript picks roll, jump, right and then left, and the fourth prompt also stores the
 * tutorial as finished.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	
	private ObjectPoolingScript poolingScript;
	private MainScript mainScript;
	// Use this for initialization
	void Start () 
	{ 
		poolingScript = GameObject.Find("GameManager").GetComponent<ObjectPoolingScript>();	
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
	}
	
	void OnTriggerEnter(Collider _collider)
	{
		if(_collider.tag == "Player")
		{
			poolingScript.IncreaseTriggerCount();
			if(poolingScript.GetTutorialTriggerCount == 1)
			{				
				mainScript.activeRoll();
				Invoke("DisableText",2.0f);
			}
			else if(poolingScript.GetTutorialTriggerCount == 2)
			{
				mainScript.activeJump();
				Invoke("DisableText",2.0f);
			}
			else if(poolingScript.GetTutorialTriggerCount == 3)
			{
				mainScript.activeRight();
				Invoke("DisableText",2.0f);
			}
			else if(poolingScript.GetTutorialTriggerCount == 4)
			{
				mainScript.activeLeft();
				Invoke("DisableText",2.0f);
				poolingScript.DisableTutorial();
				
			}
		}
	}
	
	/// <summary>
	/// Two seconds after a prompt, hides all four prompts and destroys this trigger object.
	/// </summary>
	private void DisableText()
	{
		mainScript.deactiveJump();
		mainScript.deactiveLeft();
		mainScript.deactiveRight();
		mainScript.deactiveRoll();
		Destroy(this.gameObject);
	}
}
