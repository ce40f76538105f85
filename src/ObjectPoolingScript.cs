/*
 * Keeps prebuilt, inactive objects for a running level and hands them out: coins, obstacles,
 * power-ups, one tree, coin patterns and the lukaPoolArr objects. Each placement method finds an
 * inactive pool member, moves it and activates it with SetActiveRecursively, so nothing is created
 * during play except the tutorial prefab. The counters for power-ups, empty lanes, patterns and
 * tutorial triggers live here so that WaypointsScript and TutorialScript can read and advance them
 * through this GameManager component. _numIdx keeps the lane of the last obstacle, and callers
 * read it to place related items.
 */
using UnityEngine;



public class ObjectPoolingScript : MonoBehaviour 
{
	public GameObject[] _coinPool;
	public int _numIdx;
	/// <summary>
	/// Lane x offsets, indexed by _numIdx; index 0 is the centre lane.
	/// </summary>
	public float[] _obstaclePos = new float[]{0.0f,-5.5f,5.5f};
	public int _coinsToCreateInPool = 10;
	private int countEmptyInterval;
	private int countPatternInterval;
	private int triggerCount;
	private int powerVal;
	private int powerUpsIdx;
	public GameObject _coinPrefab;
	public GameObject[] _obstaclePoolArr;
	public GameObject[] _powerUpsPoolArr;
	public GameObject _middleTree;
	public GameObject[] coinPatternArr;
	private int patternIdx;
	public GameObject[] lukaPoolArr;
	private GameObject[] obstaclePatternPool;
	public GameObject tutorialPrefab;
	public bool tutorialEnabled;
	private ScoreManager scoreManager;
	
	
	// Use this for initialization
	void Awake () 
	{
		// The pool is sized once, here, so changing _coinsToCreateInPool after Awake does not
		// resize it.
		_coinPool = new GameObject[_coinsToCreateInPool];
		CreateCoinsOnce();
		countEmptyInterval = 0;
		scoreManager = gameObject.GetComponent<ScoreManager>();
		// Needs a ScoreManager on the same GameObject. PlayerPrefs.GetInt returns 0 for an unset
		// key, so the tutorial stays on until DisableTutorial stores 1.
		if(scoreManager.GetTutorialStatus() == 0)
		{
			tutorialEnabled = true;	
		}
	}
	
	public void DisableTutorial()
	{
		scoreManager.SetTutorialOnStart(1);
	}
	
	private void CreateCoinsOnce()
	{
		for(int i = 0; i < _coinsToCreateInPool;i++)
		{
			_coinPool[i] = (GameObject)Instantiate(_coinPrefab, Vector3.zero, Quaternion.identity);
			_coinPool[i].SetActiveRecursively(false);
		}
	}
	
	private void ActivateCoins(Vector3 _coinPos)
	{
		// We use the foreach loop to iterate through the element in the pool of objects.
		foreach (GameObject coins in _coinPool)
		{
			// Reuses the first inactive coin; if every coin is active, no coin is placed.
			if(coins.active == false)
			{
				coins.SetActiveRecursively(true);
				coins.GetComponent<CoinsScript>().ActivateObject(_coinPos);
				break;
			}
		}
	}
	
	private GameObject SelectFromPool()
	{
		int i = 0;
		for(i = 0; i < _obstaclePoolArr.Length ; ++i)
		{
			if(_obstaclePoolArr[i].active == false)
			{
				break;
			}
		}
		return _obstaclePoolArr[i];
	}
	
	private void SetObjectInScene(GameObject _gObj,Vector3 _pos)
	{
		// Picks a lane that differs from the previous one, then shifts x by that lane's offset.
		FetchPreviousIndex(_gObj);
		_gObj.transform.position = _pos + new Vector3(_obstaclePos[_numIdx],0.0f,0.0f);
		_gObj.SetActiveRecursively(true);
	}
	
	public void SelectAndPlaceCoins(int quantity, Vector3 coinPos, float zDist)
	{
		for(int i = 0; i < quantity; i++)
		{
			// Coins sit 1 unit up and are spread along z. For quantity 5 and zDist 20, the start
			// is (21-5)/2 = 8 and the step is 20/5 = 4, which gives z offsets 8, 4, 0, -4 and -8.
			ActivateCoins(coinPos + new Vector3(0.0f, 1.0f,((zDist+1)-quantity)/2-(zDist/quantity)*i));	
			
		}
	}
	
	public void SelectAndPlaceObstacles(int quantity, Vector3 _obsPos)
	{
		int k = 0;
		float spaceToAdd = 0.0f;
		// Sets the spacing along z. Quantity 3 gives k 1 and a gap of 16.5, so z is -16.5, 0 and
		// 16.5. Quantity 2 gives k 2 and a gap of 14.5, so z is -14.5 and 14.5. Any other count
		// keeps k at 0, which puts each obstacle at z -15.
		if(quantity == 3)
		{
			k = 1;
			spaceToAdd = 1.5f;
		}
		else if(quantity == 2)
		{
			k = 2;
			spaceToAdd = -0.5f;
		}
		for(int i = 0; i < quantity; i++)
		{
			SetObjectInScene(SelectFromPool(), _obsPos + new Vector3(0.0f,0.0f, k * (15+spaceToAdd) * i - (15+spaceToAdd)));
		}
	}
	
	private GameObject SelectPowerUpsFromPool()
	{
		// Draws random indices until one lands on an inactive power-up.
		int i = Random.Range(0,_powerUpsPoolArr.Length);
		while(_powerUpsPoolArr[i].active == true)
		{
			i = Random.Range(0,_powerUpsPoolArr.Length);
		}
		return _powerUpsPoolArr[i];
	}
	
	public void SelectAndPlacePowerUps(Vector3 _obsPos)
	{
		PlaceObjectAtPoint(SelectPowerUpsFromPool(),_obsPos);
	}
	
	private void PlaceObjectAtPoint(GameObject _gObj,Vector3 _pos)
	{
		_gObj.transform.position = _pos;
		_gObj.SetActiveRecursively(true);
	}
	
	public void PutObstaclesOnHill(Vector3 _obsPos,Quaternion _rotation)
	{
		PlaceRotatedObjectAtPoint(SelectFromPool(),_obsPos, _rotation);
	}
	
	private void PlaceRotatedObjectAtPoint(GameObject _gObj,Vector3 _pos,Quaternion _rotation)
	{
		_gObj.transform.position = _pos;
		_gObj.transform.rotation = _rotation;
		_gObj.SetActiveRecursively(true);
	}
	
	public void PlaceTreeInEnvironment(Vector3 pos)
	{
		// Only one tree exists; if it is already active, the call does nothing.
		if(_middleTree.active == false)
		{
			_middleTree.transform.position = pos;
			_middleTree.SetActiveRecursively(true);
		}
	}
	
	private void PlaceMysteryBox(Vector3 pos)
	{
		
	}
	
	public void PlaceCoinPattern(Vector3 pos, Quaternion patternRot)
	{
		foreach(GameObject coinPattern in coinPatternArr)
		{
			if(coinPattern.active == false)
			{
				coinPattern.transform.position = pos;
				coinPattern.SetActiveRecursively(true);	
				break;
			}
		}
	}
	
	public void PlaceLukaInEnvironment(Vector3 pos)
	{
		foreach(GameObject lukaVar in lukaPoolArr)
		{
			if(lukaVar.active == false)
			{
				lukaVar.transform.position = pos;
				lukaVar.SetActiveRecursively(true);
				break;
			}
		}
	}
	
	public void PlaceObstacleForTutorial(int obstacleIdx, Vector3 pos)
	{
		// Uses a fixed pool slot instead of searching; a slot that is already active is left where
		// it is.
		if(_obstaclePoolArr[obstacleIdx].active == false)
		{
			_obstaclePoolArr[obstacleIdx].transform.position = pos;
			_obstaclePoolArr[obstacleIdx].SetActiveRecursively(true);
		}
	}
	
	private void PlaceObstaclePattern(Vector3 pos)
	{
		foreach(GameObject obsPattern in obstaclePatternPool)
		{
			if(obsPattern.active == false)
			{
				obsPattern.transform.position = pos;
				obsPattern.SetActiveRecursively(true);
				break;
			}
		}
	}
	
	private void FetchPreviousIndex(GameObject _gObject)
	{
		var curNum = 0;
		// Redraws from 0 to 2 until the value differs from the current lane, so two obstacles in a
		// row never share a lane index.
		do
		{
			curNum = _numIdx;
			_numIdx =  Random.Range(0,3);
		}
		while(_numIdx == curNum);
	}
	
	public void CountPowerUpOccurences()
	{
		powerVal += 1;
	}
	
	public int FetchPowerUpOccurence
	{
		get 
		{
			return powerVal;
		}
	}
	
	public void CountEmptyLane()
	{
		countEmptyInterval += 1;
	}
	
	public int FetchEmptyLane
	{
		get
		{
			return  countEmptyInterval;
		}
	}
	
	public void SetPatternOccurence()
	{
		countPatternInterval += 1;
	}
	
	public int GetPatternOccurence
	{
		get
		{
			return countPatternInterval;
		}
	}
	
	public void CreateTutorialPrefab(Vector3 _pos)
	{
		Instantiate(tutorialPrefab, _pos, Quaternion.identity); 
		
	}
	
	public void IncreaseTriggerCount()
	{
		triggerCount += 1;
	}
	
	/// <summary>
	/// Every tutorial trigger shares this count, so its value decides which prompt TutorialScript
	/// shows.
	/// </summary>
	public int GetTutorialTriggerCount
	{
		get
		{
			return triggerCount;
		}
	}
	
}
