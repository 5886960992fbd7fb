/*
 * Plays one-shot sound effects through the main camera's AudioSource, which must exist. Each
 * method does nothing when its clip isn't assigned in the inspector. Awake registers the instance
 * in Global so gameplay code can trigger sounds.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	public AudioClip coinSound;
	public AudioClip fireballSound;
	public AudioClip boxSound;
	public AudioClip bladeSound;

	void Awake ()
	{
		Global.sound = this;
	}

	public void PlayCoin ()
	{
		if (coinSound == null) {
			return;
		}
		Camera.main.audio.PlayOneShot (coinSound);
	}

	public void PlayFireball ()
	{
		if (fireballSound == null) {
			return;
		}
		Camera.main.audio.PlayOneShot (fireballSound);
	}

	public void PlayBox ()
	{
		if (boxSound == null) {
			return;
		}
		// Played at half volume; the source's own volume is left as it is.
		Camera.main.audio.PlayOneShot (boxSound, 0.5f);
	}

	public void PlayBlade ()
	{
		if (bladeSound == null) {
			return;
		}
		Camera.main.audio.PlayOneShot (bladeSound);
	}
}
