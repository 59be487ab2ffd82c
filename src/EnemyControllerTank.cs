/*
 * Moves a tank enemy from its start point toward an attack point, then has it stand and fire at a
 * target on a repeating timer. Update acts only while the enemy is alive and Time.timeScale is
 * exactly 1, so the 0.5 pause set by GamePlayController freezes it. Each shot flashes the gun
 * light and sends a damage message, picked by the target's name, to the object tagged
 * GamePlayController.
 */
using UnityEngine;
using System.Collections;

public class EnemyControllerTank : MonoBehaviour 
{
	
	public enum enemyState
	{
		Runing,
		Attacking,
		dead,
		Standing
	}
	
	public float speed = 10.0f;
	public GameObject lightOfGun;
	public GameObject targetToLookAt;
	public GameObject positionToAttack;
	public GameObject startPosition;
	private bool attackTarget;
	public float timeToAttackAgain;
	private float timer;
	public enemyState presentState;
	public float tankDamageOnTarget = 0.5f;
	public bool runningPlayer;
	public bool KilledStatusOfEnemy;
	private  int health;
	public GameObject fireOnDestroy;
	public AudioClip audioClip;
	private bool playOnce;
	
	void Start ()
	{
		tankDamageOnTarget = 0.5f;
		runningPlayer = true;
		presentState = enemyState.Runing;
		attackTarget = false;
		timer = 0;
		gameObject.transform.position = startPosition.transform.position;
		transform.LookAt(positionToAttack.gameObject.transform.position);
		playOnce=false;
		
	}

	void Update ()
	{
		if(KilledStatusOfEnemy==false)
		{
		if(Time.timeScale==1)
		{
			float step = speed * Time.deltaTime;
			
			// The tank stops closing in within 5 units. Once the state leaves Runing or
			// runningPlayer turns false, this branch is never taken again.
			if(Vector3.Distance(gameObject.transform.position, positionToAttack.gameObject.transform.position)>5 && presentState==enemyState.Runing && runningPlayer)
			{
			       transform.position = Vector3.MoveTowards(transform.position, positionToAttack.transform.position, step);
			}
			else
			{
			  // Attack target
				if(runningPlayer)
				{
					// This runs once, turning the tank to face its target when it arrives.
					runningPlayer = !runningPlayer;
					
			  		gameObject.transform.LookAt(targetToLookAt.transform.position);
				}
			  		
				if(!attackTarget)
				{
			      presentState = enemyState.Attacking;
			      attackTarget = true;
			      timer = 0;
			      LightOfGunON();
			      AttackTarget();
				}
			  	else
			 	{
			   	timer = timer+Time.deltaTime;
			   	// Example: with timeToAttackAgain at 3, a new shot fires on the frame after about
			   	// 3 seconds of accumulated frame time.
			   	if(timer>timeToAttackAgain)
			    	attackTarget = false;
			  }
				
			}
			
			if(presentState == enemyState.Attacking)
			{
				// Switching to Standing here makes this block run once per shot.
				if(!animation.IsPlaying("Tank_Shoot"))
				{
					LightOfGunON();
					
					if(PlayerPrefs.GetInt("Sound")==1)
						audio.PlayOneShot(audioClip);
					
					presentState = enemyState.Standing;
				}
			}
		}
		}
		else
		{
			// playOnce keeps the fire effect from being reactivated every frame.
			if(playOnce == false)
			{
				playOnce=true;
				fireOnDestroy.SetActive(true);
			}
		}

	}
	
	void AttackTarget()
	{
		// Any other target name sends no damage.
		if(targetToLookAt.name == "Player1Position")
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player1Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		}
		else if(targetToLookAt.name == "Player2Position")
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player2Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		}
		else if(targetToLookAt.name == "Player3Position")
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player3Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		}
		else if(targetToLookAt.name == "Player4Position")
		{
			GameObject.FindGameObjectWithTag("GamePlayController").SendMessage("Player4Damaged",0.3f,SendMessageOptions.DontRequireReceiver);
		}
	}

	
	public IEnumerator LightOnForGun()
	{
		// WaitForSeconds follows Time.timeScale, so the flash stretches while play is slowed.
		yield return new WaitForSeconds(0.02f);
		lightOfGun.SetActive(true);
		yield return new WaitForSeconds(0.02f);
		lightOfGun.SetActive(false);
	}
	
	public void LightOfGunON()
	{
		StartCoroutine(LightOnForGun());
	}
	
	
	void GetDamageByRocket()
	{
			// Only the first call counts: it retags the tank out of Wave1 lookups and adds one to
			// the shared kill count.
			if(KilledStatusOfEnemy==false)
			{
			KilledStatusOfEnemy = true;
			gameObject.tag = "Wave1Killed";
			
				WaveController.TotalSoildersKilled ++;
			} 
	}
}
