/*
 * Makes this object's collider non-trigger whenever the object is disabled.
 */
using UnityEngine;

public class SlidingObstacleTriggerScript : MonoBehaviour 
{
	void OnDisable()
	{
		gameObject.collider.isTrigger = false;
	}
}
