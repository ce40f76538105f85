/*
 * While the object named MainPlayer is inside this trigger, the player's Point child is held at
 * local (0,1,0) every frame. When it leaves, the point is put back once to the local position it
 * had as the runner entered; otherwise this trigger leaves the point alone.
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
	}
	
	void Update () 
	{
		if (_enteredFlag) 
		{
			_playerCamPoint.transform.localPosition = Vector3.up;
		}
	}

	void OnTriggerEnter(Collider _collider)
	{
		if(_collider.gameObject.name == "MainPlayer")
		{
			pointPos = _playerCamPoint.transform.localPosition;
			_enteredFlag = true;
		}
	}

	void OnTriggerExit(Collider _collider)
	{
		if (_enteredFlag && _collider.gameObject.name == "MainPlayer")
		{
			_playerCamPoint.transform.localPosition = pointPos;
			_enteredFlag = false;
		}
	}
}
