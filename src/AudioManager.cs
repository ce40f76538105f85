/*
 * Plays a one-shot clip from _audio on this object's AudioSource, one method per array slot.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {
	
	public AudioClip[] _audio = new AudioClip[2];
	// 0 = Character Collection
	// 1 = Power Up sound 
	
	public void CollectCoinSound () 
	{
		audio.PlayOneShot(_audio[0]);
	}
	
	public void PowerUpSound()
	{
		audio.PlayOneShot(_audio[1]);
	}
}
