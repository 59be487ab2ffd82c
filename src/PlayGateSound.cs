/*
 * On each activation, plays the gate sound if sound is enabled, then deactivates itself after
 * timeToDisable seconds of real time, so slowed play does not delay it.
 */
using UnityEngine;

public class PlayGateSound : MonoBehaviour 
{
	public float timeToDisable;
	private float tempTime;
	private bool tempTimeStart;
	public AudioClip gateOpenSound;
	
	void Start () 
	{
		tempTimeStart = true;
		tempTime =	Time.realtimeSinceStartup;
	}
	
	void Update () 
	{
		
		if(tempTimeStart)
		{
		if(PlayerPrefs.GetInt("Sound")==1)
			audio.PlayOneShot(gateOpenSound);
		
		tempTimeStart = false;
		tempTime =	Time.realtimeSinceStartup;
		}
		else 	if((Time.realtimeSinceStartup - tempTime)> timeToDisable )
		{
			 tempTimeStart = true;
			gameObject.SetActive(false);
		}
	}
}
