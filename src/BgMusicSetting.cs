/*
 * Starts the assigned background music at full volume only when the BGSound preference equals 1.
 */
using UnityEngine;

public class BgMusicSetting : MonoBehaviour
{
	public AudioSource audioSource;
	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.GetInt ("BGSound") == 1) {
				audioSource.Play ();
				audioSource.volume=1;
		}
	}
	

}
