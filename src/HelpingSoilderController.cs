/*
 * Drives a friendly soldier that picks a random enemy tagged Wave1, faces it and fires until its
 * tag changes, then searches again. The fire animation plays once per start, so each time it
 * finishes, Update flashes the gun and replays it, giving repeated shots.
 */
using UnityEngine;
using System.Collections;

public class HelpingSoilderController : MonoBehaviour 
{
	private helperMode selfMode;
	public enum helperMode
	{
		Attacking,
		Searching
	}
	
	private GameObject targetToAttack;
	public GameObject lightOfGun;
	public AudioClip fireClip;
	
	void Start () 
	{
		selfMode = helperMode.Searching;
		animation["MR_Fire_squat"].wrapMode = WrapMode.Once;
	}
	
	void Update () 
	{
		
		if(selfMode == helperMode.Searching)
		{
			GameObject[] tempObjectArray = GameObject.FindGameObjectsWithTag("Wave1");
			
			if(tempObjectArray.Length > 0)
			{
				// Random.Range with ints excludes the upper bound, so the index stays within the
				// array.
				targetToAttack = tempObjectArray[UnityEngine.Random.Range(0,tempObjectArray.Length)];
				selfMode = helperMode.Attacking;
			}
		}
		else if(selfMode == helperMode.Attacking)
		{
			// A kill retags the enemy Wave1Killed, which sends this soldier back to searching.
			if(targetToAttack.tag == "Wave1")
			{
				transform.LookAt(targetToAttack.transform.position);
			}
			else
			{
				selfMode = helperMode.Searching;
			}
			
		}
		
		if(selfMode == helperMode.Searching)
		{
			if(!animation.IsPlaying("MR_IDLE"))
			{
				
				animation.Play("MR_IDLE");
		
			}
		}
		else if(selfMode == helperMode.Attacking)
		{
			if(!animation.IsPlaying("MR_Fire_squat"))
			{
				LightOfGunON();
				animation.Play("MR_Fire_squat");
		
			}
		}
		
		
	}
	
	public IEnumerator LightOnForGun()
	{
		if(PlayerPrefs.GetInt("Sound")==1)
			audio.PlayOneShot(fireClip);
		
		lightOfGun.SetActive(true);
		yield return new WaitForSeconds(0.02f);
		lightOfGun.SetActive(false);
	}
	
	public void LightOfGunON()
	{
		StartCoroutine(LightOnForGun());
	}
}
