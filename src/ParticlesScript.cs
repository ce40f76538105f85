/*
 * Replays this object's animation on each enable. Once the animation stops, it hides itself if
 * named FX_powerUp, and otherwise hides its whole parent.
 */
using UnityEngine;

public class ParticlesScript : MonoBehaviour {

	private Animation customParticleAnim;
	private AnimationState state;
	// Use this for initialization
	void Start () 
	{
		customParticleAnim = gameObject.animation;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!customParticleAnim.isPlaying)
		{
			if(gameObject.name == "FX_powerUp")
				gameObject.active = false;
			else
			transform.parent.gameObject.SetActiveRecursively(false);	
		}
	}
	
	void OnEnable()
	{
		if(customParticleAnim != null)
		customParticleAnim.Play();
	}
}
