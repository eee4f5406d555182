/*
 * Plays SoundWalk once through the AudioSource on FootSounds whenever EffectWalk is called.
 */
using UnityEngine;

public class BasicSounds : MonoBehaviour {

	public AudioClip SoundWalk;

	AudioSource Audio;

	public GameObject FootSounds;

	// Use this for initialization
	void Start () 
	{
		Audio = FootSounds.GetComponent<AudioSource>();
	}
	public void EffectWalk()
	{
		Audio.PlayOneShot(SoundWalk);
	}
}
