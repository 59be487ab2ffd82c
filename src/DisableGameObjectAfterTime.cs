/*
 * On the first frame after the object is enabled, plays gateOpenSound if the Sound preference is
 * 1. It then deactivates the object once timeToDisable real seconds have passed.
 */
using UnityEngine;

public class DisableGameObjectAfterTime : MonoBehaviour
{
	public float timeToDisable;
	private float tempTime;
	private bool tempTimeStart;
	public AudioClip gateOpenSound;
	void Start () 
	{
		tempTimeStart = true;
		tempTime = Time.realtimeSinceStartup;
	}

	void Update () 
	{
		if (tempTimeStart) 
		{

			if(PlayerPrefs.GetInt("Sound")==1)
				{
					audio.PlayOneShot(gateOpenSound);
				}
			tempTimeStart = false;
			tempTime = Time.realtimeSinceStartup;
		}
		else
		{
			if( ((Time.realtimeSinceStartup - tempTime) > timeToDisable))
			{
				// Setting the flag back to true before deactivating means that enabling the object
				// again replays the sound and restarts the countdown.
				tempTimeStart=true;
				this.gameObject.SetActive(false);
			}

		}
	}
}
