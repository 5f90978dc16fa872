/*
 * Plays one of five clips on this object's AudioSource chosen by name. The one-shot sounds can
 * overlap, while "heartbeat" replaces the source's clip and restarts it. Unknown names do nothing.
 */
using UnityEngine;

public class audioScript : MonoBehaviour {

	public AudioClip zombiedie;
	public AudioClip playerdie;
	public AudioClip bullethit;
	public AudioClip zombieattack;
	public AudioClip heartbeat;

	void PlaySounds(string s)
	{
	switch (s)
		{
		case "zombiedie":
			Debug.Log("marya");
			audio.PlayOneShot(zombiedie);
			break;
		case "playerdie":
			audio.PlayOneShot(playerdie);
			break;
		case "bullethit":
			audio.PlayOneShot(bullethit);
			break;
		case "zombieattack":
			audio.PlayOneShot(zombieattack);
			break;
		case "heartbeat":
			audio.clip = heartbeat;
			audio.Play();
			break;
		}

	}
}
