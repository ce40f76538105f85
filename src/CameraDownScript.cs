/*
 * While the object named MainPlayer is inside this trigger, the player's Point child is held at
 * local (0,1,0) every frame. Otherwise it is restored to the local position read at start.
 */
using UnityEngine;

public class CameraDownScript : MonoBehaviour 
{
	GameObject _playerCamPoint;
	bool _enteredFlag;
	Vector3 pointPos;
	// Use this for initialization
	void Start () 
	{
		_enteredFlag = false;
		_playerCamPoint = GameObject.Find ("/MainPlayer/Point");
		pointPos = _playerCamPoint.transform.localPosition;
	}
	
	void Update () 
	{
		if (_enteredFlag) 
		{
			_playerCamPoint.transform.localPosition = new Vector3(0,1,0);
		}
		else
		{
			_playerCamPoint.transform.localPosition = pointPos;
		}	
	}

	void OnTriggerEnter(Collider _collider)
	{
		if(_collider.gameObject.name == "MainPlayer")
		{
			_enteredFlag = true;
		}
	}

	void OnTriggerExit(Collider _collider)
	{
		_enteredFlag = false;
	}
}
