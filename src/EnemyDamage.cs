/*
 * Tracks a soldier enemy's health and kills it on enough hits. Head and plain hits kill at once,
 * while body hits take 50 and leg hits take 35 of its 100 health. A kill happens once: it retags
 * the object Wave1Killed, plays a sound if sound is enabled and raises the shared kill count.
 */
using UnityEngine;

public class EnemyDamage : MonoBehaviour 
{
	public bool KilledStatusOfEnemy;
	private  int health;
	public AudioClip killSound;
	
	void Start () 
	{
		health = 100;
		KilledStatusOfEnemy = false;
		
			// This needs a parent; soldiers under an object named Parachute start in their idle
			// animation.
			if(transform.parent.transform.name == "Parachute" && !animation.IsPlaying("MG_IDLE"))
			{
				animation.Play("MG_IDLE");
			}
		
	}
	
	void GetDamage()
	{
		
			if(KilledStatusOfEnemy==false)
			{
			KilledStatusOfEnemy = true;
			gameObject.tag = "Wave1Killed";
			
				if(PlayerPrefs.GetInt("Sound")==1)
					audio.PlayOneShot(killSound);
			
			WaveController.TotalSoildersKilled ++;
			}
		
	}
	
	void GetDamageOnHead()
	{
			if(KilledStatusOfEnemy==false)
			{
			KilledStatusOfEnemy = true;
			gameObject.tag = "Wave1Killed";
				if(PlayerPrefs.GetInt("Sound")==1)
					audio.PlayOneShot(killSound);
			WaveController.TotalSoildersKilled ++;
			}
		
	}
	
	
	void GetDamageOnBody()
	{
		
			if(KilledStatusOfEnemy==false)
			{
			 health = health - 50;
			if(health <= 0)
			  {
				KilledStatusOfEnemy = true;
				gameObject.tag = "Wave1Killed";
					if(PlayerPrefs.GetInt("Sound")==1)
						audio.PlayOneShot(killSound);
					WaveController.TotalSoildersKilled ++;
			  }
			}
		
		
	}
	
	void GetDamageOnLegOrSolder()
	{
	
			if(KilledStatusOfEnemy==false)
			{
			 // Example: health goes 100 to 65 to 30 to -5, so the third leg hit kills.
			 health = health - 35;
			if(health <= 0)
			  {
				KilledStatusOfEnemy = true;
				gameObject.tag = "Wave1Killed";
					if(PlayerPrefs.GetInt("Sound")==1)
						audio.PlayOneShot(killSound);
					WaveController.TotalSoildersKilled ++;
			  }
			}
		
		
	}
}
