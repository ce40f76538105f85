/*
 * Plays textures as a flipbook, advancing calcTime by 0.01 per frame. With changeInterval 0.33,
 * each texture lasts about 33 frames, and reaching the last texture deactivates the object.
 */
using UnityEngine;

public class TextureScript : MonoBehaviour {

	public float changeInterval = 0.33f;
	public Texture[] textures;
	private float calcTime;
			
	// Use this for initialization
	void Start () 
	{
		calcTime = 0f;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(textures.Length == 0)
			return;
		int index = (int)(calcTime / changeInterval);
		index =	index %	textures.Length;
		renderer.material.mainTexture = textures[index];
			if (index == textures.Length-1)
            {
				index = 0;
				gameObject.SetActiveRecursively(false);
			}
		calcTime+=0.01f;
	}
	
	void OnEnable()
	{
		calcTime = 0.0f;
	}
}
