/*
 * Lays the track ahead of the camera. At start it spawns numPlatforms copies of platform along z,
 * 45 units apart, one every 0.1 seconds, and places a marker at each of those slots. While the
 * game runs, any marker that falls 30 units behind the camera jumps to the next free slot, and a
 * platform is spawned there. The prefab is one of three and is re-picked at random every 13 slots.
 * MainScript must be on the same object.
 */
using UnityEngine;
using System.Collections;

public class PlatformGenerator : MonoBehaviour 
{
	public GameObject emptyGO;
	public GameObject[] emptyArray;
	public GameObject platform;
	public GameObject platform1;
	public GameObject platform2;
	public int numPlatforms;
	int incFactor;
	int platformNumber;
	MainScript mainScript;
	void Start () 
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
        emptyArray = new GameObject[numPlatforms];
        StartCoroutine (GeneratePlatformOneTime());
		GenerateEmptyGO ();
		// Index of the next free slot. With 5 platforms, the first recycled marker moves to z = 5
		// × 45 = 225.
		incFactor = numPlatforms;
		// Starting at 2 sends recycled slots to the else branch, so platform1 is used until the
		// first re-pick.
		platformNumber = 2;
		mainScript = gameObject.GetComponent<MainScript> ();
	}
	
	void Update () 
	{	
		if (mainScript.gameState == GameState.GameRunning) {
						RearrangeEmptyGO ();
				}
	}
	public void RearrangeEmptyGO()
	{
		foreach (GameObject go in emptyArray) 
		{
			if(go.transform.position.z + 30 < Camera.main.transform.position.z )
			{
					go.transform.position = new Vector3 (0, 0, 45 * incFactor);
					incFactor++;
				// The re-pick happens only when incFactor reaches a multiple of 13, such as 13 or
				// 26. The integer Random.Range excludes 3, so it yields 0, 1 or 2.
				if(incFactor > 0 && incFactor % 13 == 0)
				{
					platformNumber = Random.Range (0,3);
				}

				if(platformNumber == 0)
				{
					Instantiate (platform2, go.transform.position, Quaternion.identity);
				}
				else if(platformNumber == 1)
				{
					Instantiate (platform, go.transform.position, Quaternion.identity);
				}
				else
				{
					Instantiate (platform1, go.transform.position, Quaternion.identity);
				}
			}
		}
	}

    public void CreatePlatformsOnce()
    {
        for (int i = 0; i < numPlatforms; i++)
        {
            Instantiate(platform, new Vector3(0f, 0f, i * 45), Quaternion.identity);
        }

        for (int i = 0; i < numPlatforms; i++)
        {
            emptyArray[i] = (GameObject)Instantiate(emptyGO, new Vector3(0, 0, i * 45), Quaternion.identity);
        }
    }

    IEnumerator GeneratePlatformOneTime()
    {
        for (int i = 0; i < numPlatforms; i++)
        {
            Instantiate(platform, new Vector3(0f, 0f, i * 45), Quaternion.identity);
            yield return new WaitForSeconds(0.1f);
        }
    }

    void GenerateEmptyGO()
    {
        for (int i = 0; i < numPlatforms; i++)
        {
            emptyArray[i] = (GameObject)Instantiate(emptyGO, new Vector3(0, 0, i * 45), Quaternion.identity);
        }
    }
}
