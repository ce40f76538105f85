/*
 * Every 0.2 seconds, checks whether this object has fallen behind the object named Main Camera. If
 * it has, it destroys this object's entire root hierarchy.
 */
using UnityEngine;
using System.Collections;

public class EnvironmentDestroyer : MonoBehaviour 
{
	GameObject _camGO;
	// Use this for initialization
	IEnumerator Start () 
	{
		_camGO = GameObject.Find ("Main Camera");
		while (true) 
		{
			if(this.gameObject.transform.position.z < _camGO.transform.position.z)
			{
				Destroy(this.transform.root.gameObject);
			}
			yield return new WaitForSeconds(0.2f);
		}
	}

}
