/*
 * A placeholder behaviour whose Awake, Start and Update do nothing.
 */
using UnityEngine;

public class GameOverBachHandleScript : MonoBehaviour {
	
	// Use this for initialization
	void Awake () {
	}
	
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}
