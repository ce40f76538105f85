/*
 * Spins a power-up sphere at 500 degrees per second about its up axis while the game runs. It
 * hides itself once both player states are Ordinary or the game is over.
 */
using UnityEngine;

public class PowerViewScript : MonoBehaviour {

	public Texture[] _sphereTex;
	private MainScript mainScript;
	private Vector3 customRotVec ;

	// Use this for initialization
	void Start () 
	{
		mainScript = GameObject.Find("GameManager").GetComponent<MainScript>();
		customRotVec = Vector3.up;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			transform.Rotate(customRotVec * 500 * Time.deltaTime);
			if(mainScript.playerState == PlayerState.Ordinary && mainScript.playerStateTwo == PlayerState.Ordinary)
			{
				gameObject.active = false;
			}	
		}
		else if(mainScript.gameState == GameState.GameOver)
		{
			gameObject.active = false;
		}
		
	}
	
	public void ChangeTexture(int tex)
	{
		// Zero selects the first texture; any other value selects the second.
		if(tex == 0)
		{
			renderer.material.SetTexture("_MainTex",_sphereTex[0]);
		}
		else
		{
			renderer.material.SetTexture("_MainTex",_sphereTex[1]);
		}
	}
}
