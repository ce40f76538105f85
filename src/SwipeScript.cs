/*
 * Turns a mouse or touch drag into the public swipeDirection, but only while the game is running.
 */
using UnityEngine;

public class SwipeScript : MonoBehaviour {

	private Vector3 mousePos;
	private float _angleSwipe;
	private float xSign;
	private float ySign;
	private GameObject gameMngr;
	public SwipeDirection swipeDirection;
	void Start () 
	{
		gameMngr = GameObject.Find("GameManager");
		swipeDirection = SwipeDirection.NO_SWIPE;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameMngr.GetComponent<MainScript>().gameState == GameState.GameRunning)
		{
			SwipeObject();	
		}
	}
	
	private void SwipeObject()
	{
		if(Input.GetMouseButtonDown(0))
		{
			mousePos = Input.mousePosition;
		}
		
		if(Input.GetMouseButtonUp(0))
		{
			// Measures the drag from press to release and ignores drags with a squared length of
			// 750 or less. Example: a drag of (30, -40) has a squared length of 2500 and lies 143
			// degrees from up with negative y, so it is DOWN.
			mousePos = Input.mousePosition - mousePos;
			_angleSwipe = Vector3.Angle(mousePos,Vector3.up);
			xSign = Mathf.Sign(mousePos.x);
			ySign =	Mathf.Sign(mousePos.y);
			
			if(mousePos.sqrMagnitude > 750)	
			{
				if(ySign == 1 && (_angleSwipe <= 45))
				{
					swipeDirection = SwipeDirection.UP;
					// ResetSwipe clears the direction almost at once, so readers see it only
					// briefly.
					Invoke("ResetSwipe",0.001f);
				}
				
				if((_angleSwipe > 45)	&&	(_angleSwipe <=	135))
				{
					if(xSign == 1)
					{
						swipeDirection = SwipeDirection.RIGHT;
						Invoke("ResetSwipe",0.0000001f);	
					}
					else
					{
						swipeDirection = SwipeDirection.LEFT;
						Invoke("ResetSwipe",0.0000001f);	
					}
				}
				
				if(ySign == -1	&&	(_angleSwipe > 135))
				{
					swipeDirection = SwipeDirection.DOWN;
					Invoke("ResetSwipe",0.001f);
				}
			}
			
		}
	}
	
	private void ResetSwipe()
	{
		swipeDirection = SwipeDirection.NO_SWIPE;
	}
}
