/*
 * Runs on each waypoint object. On Start it counts itself in ObjectPoolingScript and, during the
 * tutorial, places fixed obstacles. When its renderer first becomes visible, it chooses what to
 * spawn ahead at _checkPoint. Spawning uses the pool's shared counters, so the order in which
 * waypoints start and appear decides what each one receives.
 */
using UnityEngine;


public class WaypointsScript : MonoBehaviour 
{
	/// <summary>
	/// Lane x positions, indexed left, centre, right.
	/// </summary>
	private float[] _changePlayerPosX = new float[]{-5.5f,0.0f,5.5f};
	public GameObject _checkPoint;
	private MainScript mainScript;
	int count;
	GameObject gameMngr;
	ObjectPoolingScript poolingScript;
	int powerUpTime;
	// Use this for initialization
	void Start () 
	{
		gameMngr = GameObject.Find("GameManager");
		mainScript = gameMngr.GetComponent<MainScript>();
		poolingScript = gameMngr.GetComponent<ObjectPoolingScript>();
		poolingScript.SetPatternOccurence();
		if(poolingScript.tutorialEnabled)
		{
			StartTutorial();
		}
	}
	
	private void StartTutorial()
	{
		gameObject.renderer.enabled = false;
		// Tutorial obstacles go on the 6th, 8th, 10th and 12th waypoints to start, each with a
		// prompt trigger placed 5.5 up and 50 back, and the 19th waypoint ends the tutorial. The
		// obstacle numbers are fixed pool slots.
		if(poolingScript.GetPatternOccurence == 6)
		{
			poolingScript.PlaceObstacleForTutorial(0,_checkPoint.transform.position + new Vector3(_changePlayerPosX[0],0.0f,0.0f));
			poolingScript.PlaceObstacleForTutorial(3,_checkPoint.transform.position + new Vector3(0.0f,0,0.0f));
			poolingScript.PlaceObstacleForTutorial(6,_checkPoint.transform.position + new Vector3(_changePlayerPosX[2],0.0f,0.0f));
			poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0.0f,5.5f,-50.0f));
		}
		else if(poolingScript.GetPatternOccurence == 8)
		{
			poolingScript.PlaceObstacleForTutorial(10,_checkPoint.transform.position + new Vector3(_changePlayerPosX[0],0.0f,0.0f));
			poolingScript.PlaceObstacleForTutorial(11,_checkPoint.transform.position + new Vector3(0.0f,0,0.0f));
			poolingScript.PlaceObstacleForTutorial(14,_checkPoint.transform.position + new Vector3(_changePlayerPosX[2],0.0f,0.0f));
			poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0.0f,5.5f,-50.0f));
		}	
		else if(poolingScript.GetPatternOccurence == 10)
		{
			poolingScript.PlaceObstacleForTutorial(9,_checkPoint.transform.position + new Vector3(_changePlayerPosX[0],0.0f,0.0f));
			poolingScript.PlaceObstacleForTutorial(4,_checkPoint.transform.position + new Vector3(0.0f,0.0f,0.0f));
			poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0.0f,5.5f,-50.0f));
		}
		else if(poolingScript.GetPatternOccurence == 12)
		{
			poolingScript.PlaceObstacleForTutorial(13,_checkPoint.transform.position + new Vector3(0.0f,0,0.0f));
			poolingScript.PlaceObstacleForTutorial(1,_checkPoint.transform.position + new Vector3(_changePlayerPosX[2],0.0f,0.0f));
			poolingScript.CreateTutorialPrefab(_checkPoint.transform.position + new Vector3(0.0f,5.5f,-50.0f));
		}
		else if(poolingScript.GetPatternOccurence == 19)
		{
			poolingScript.tutorialEnabled = false;
		}
	}
	
	void OnBecameVisible()
	{
		count += 1;
		// count makes only the first visibility spawn anything, and nothing spawns while at most
		// one waypoint has started.
		if(count == 1 && poolingScript.GetPatternOccurence > 1)
		{ 
			// Random.Range with ints excludes the top value, so powerUpTime is 4, 8 or 12.
			powerUpTime = 4 * Random.Range(1,4);
			
			// A power-up appears when the count is a positive multiple of that draw: at a count of
			// 8 it spawns for a draw of 4 or 8, but not 12.
			if(poolingScript.FetchPowerUpOccurence % powerUpTime == 0 && poolingScript.FetchPowerUpOccurence > 0)
			{
				poolingScript.SelectAndPlacePowerUps(_checkPoint.transform.position + new Vector3(_changePlayerPosX[poolingScript._numIdx],1.0f,22.0f));
			}
			
			poolingScript.CountPowerUpOccurences();
			var patternSelect = 1;
			 
				// The branches are tested in order, so a count that is a multiple of 7 gives the
				// tree even if it is also a multiple of 2 or 5. A count of 14 places a tree, 10 a
				// coin pattern, and 4 an obstacle; 3 and 0 place an obstacle plus five coins.
				if(poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 7 == 0)
				{
					poolingScript.PlaceTreeInEnvironment(_checkPoint.transform.position);
				}
				else if(poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 5 == 0)
				{
					poolingScript.PlaceCoinPattern(_checkPoint.transform.position + new Vector3(_changePlayerPosX[poolingScript._numIdx],0.0f,0.0f),Quaternion.identity);
				}			
				else if(poolingScript.FetchEmptyLane > 0 && poolingScript.FetchEmptyLane % 2 == 0)
				{
					// lukaPoolArr objects join the obstacle only after mainScript.timeCounter
					// passes 50.
					if(mainScript.timeCounter > 50.0f)
					{
						poolingScript.PlaceLukaInEnvironment(_checkPoint.transform.position + new Vector3(poolingScript._obstaclePos[poolingScript._numIdx],1.0f,14.0f));
					}
					poolingScript.SelectAndPlaceObstacles(patternSelect,_checkPoint.transform.position);
				}
				else
				{
					poolingScript.SelectAndPlaceObstacles(patternSelect,_checkPoint.transform.position);  
					poolingScript.SelectAndPlaceCoins(5,_checkPoint.transform.position + new Vector3(_changePlayerPosX[Random.Range(0,3)],0.0f,0.0f),20.0f);
				}
			 
				// The count is raised after use, so the first waypoint that spawns sees 0.
				poolingScript.CountEmptyLane();
		}
	}
}
