/*
 * Moves an enemy toward positionToAttack and makes it attack on a timer, sending damage by
 * SendMessage to the object tagged GamePlayController. Start tags the enemy by the player position
 * it faces and places it by its parent's name. Update runs until the enemy is within a random 2 to
 * 6 units, then sets presentState to Attacking. EnemyAnimationController reads that string, plays
 * the shot and writes Standing. A new attack needs timeToAttackAgain seconds to pass and is held
 * while the animation pose is Sitting.
 */
using UnityEngine;
using System.Collections;

public class EnemyController : MonoBehaviour
{
	/// <summary>
	/// presentState holds these names as strings, so string comparisons elsewhere must match these
	/// spellings. This class assigns only Runing and Attacking.
	/// </summary>
	public enum enemyState
	{
		Runing,
		Attacking,
		Standing,
		dieing,
		dead
	}
	public GameObject lightOfGun;
	public GameObject targetToLookAt;
	public GameObject positionToAttack;
	public GameObject startPosition;
	public float speed = 10.0f;
	
	public float gunDamageOnPlayer = 0.2f;
	public float rifleDamageOnPlayer = 0.3f;
	public float rocketDamageOnPlayer = 0.4f;
	
	public float gunDamageOnTarget = 0.1f;
	public float rifleDamageOnTarget = 0.2f;
	public float rocketDamageOnTarget = 0.5f;
	public float distanceFromTargetPosition;
	
	/// <summary>
	/// True from one attack until the re-attack timer runs out. While it is true, no new damage is
	/// sent.
	/// </summary>
	private bool attackTarget;
	public float timeToAttackAgain;
	private float timer;
	/// <summary>
	/// Shared with EnemyAnimationController, which writes Standing after each shot.
	/// </summary>
	public string presentState;
	public EnemyDamage eDamage;
	
	
	
	
	/// <summary>
	/// Stays true until the enemy first stops moving. After that the movement condition can never
	/// pass again.
	/// </summary>
	public bool runningPlayer;
	
	private EnemyAnimationController EAnimCont;
	
	private bool dontSetPosition;
	
	void Start ()
	{
		EAnimCont = gameObject.GetComponent<EnemyAnimationController>();
		// A target named TargetTruck matches none of these branches, so the tag stays unchanged.
		if( targetToLookAt.name == "Player1Position")
		{
			gameObject.tag = "P1Enemy";
		}
		else if(targetToLookAt.name == "Player2Position")
		{
			
			gameObject.tag = "P2Enemy";
		}
		else if(targetToLookAt.name == "Player3Position")
		{
			gameObject.tag = "P3Enemy";
		}
		else if(targetToLookAt.name == "Player4Position")
		{
			gameObject.tag = "P4Enemy";
		}
		// These six damage values are set again here, so Inspector values for them have no effect.
		gunDamageOnPlayer = 0.2f;
		rifleDamageOnPlayer = 0.3f;
		rocketDamageOnPlayer = 0.4f;
		
		gunDamageOnTarget = 0.1f;
		rifleDamageOnTarget = 0.2f;
		rocketDamageOnTarget = 0.5f;
		
		
		
		runningPlayer = true;
		
		eDamage = gameObject.GetComponent<EnemyDamage>();
		presentState = "" + enemyState.Runing;
		
		attackTarget = false;
		
		
		timer = 0;
		
		Debug.Log(""+transform.parent.transform.name);
		
		string tempName =transform.parent.transform.name;
		// Parents B, D, F and H start the enemy at positionToAttack, at distance 0, so the first
		// Update goes straight to attacking. A, C, E and G start it at startPosition, so it runs
		// in first.
		if(tempName =="B" || tempName =="D" || tempName =="F" || tempName =="H")
		{
			gameObject.transform.position = positionToAttack.transform.position;
			transform.LookAt(targetToLookAt.gameObject.transform.position);
		}
		else if(tempName =="A" || tempName =="C" || tempName =="E" || tempName =="G"  )
		{
			gameObject.transform.position =startPosition.transform.position;
			transform.LookAt(positionToAttack.gameObject.transform.position);
		}

		// The float Range gives a value from 2 to 6, so each enemy stops at its own distance from
		// positionToAttack.
		distanceFromTargetPosition = Random.Range (2f,6f);
				
	}
	void Update ()
	{
		if (!eDamage.KilledStatusOfEnemy)
		{
			if(Time.timeScale ==1)
			{
				
				
				// Step for this frame. For example, speed 10 with a 1/60 s frame moves about 0.17
				// units.
				float temp = speed*Time.deltaTime;
				// Moving requires all three: still farther than the stop distance, state Runing,
				// and runningPlayer true.
				if(Vector3.Distance(gameObject.transform.position,positionToAttack.gameObject.transform.position)>distanceFromTargetPosition && presentState == "Runing" && runningPlayer)
					{
						transform.position = Vector3.MoveTowards(transform.position, positionToAttack.transform.position, temp);
						transform.LookAt(positionToAttack.gameObject.transform.position);
						
					}
				else
				{
					// On the first frame out of movement, the enemy turns once to face its target.
					if(runningPlayer)
					{
						runningPlayer = !runningPlayer;
						gameObject.transform.LookAt(targetToLookAt.transform.position);
					}
					// Damage is sent at once when the attack starts. The animation side reacts to
					// Attacking on its own.
					if (!attackTarget) 
					{	
						presentState = "" + enemyState.Attacking;
						attackTarget = true;
						timer = 0;
						AttackTarget ();
						
					} 
					else
					{
						
						timer = timer+Time.deltaTime;
						// For example, with timeToAttackAgain 3, attackTarget clears about 3 s
						// after an attack and the next frame attacks again. While the pose is
						// Sitting the timer keeps growing, and the attack comes on the first frame
						// the pose is Standing.
						if(timer > timeToAttackAgain)
						{
							if(EAnimCont.enemyPresentState!= EnemyAnimationController.enemyState.Sitting)
							{
								attackTarget = false;
							}
						}
					}
				}
			}
		} 
		
	}
	
	/// <summary>
	/// Editor gizmo: a yellow sphere of radius 1 at the enemy's position.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;
		Gizmos.DrawSphere(transform.position, 1f);
	}
	
	/// <summary>
	/// Chooses the damage amount by this object's name and the message by the target's name. Player
	/// positions 1 to 4 get PlayerNDamaged with the on-player amount, and TargetTruck gets
	/// TargetObject with the on-target amount. Rocket troops first send LaunchRocketNow to their
	/// own GameObject. Names that match no branch send nothing. The scene needs an object tagged
	/// GamePlayController.
	/// </summary>
	void AttackTarget()
	{
		
		
		if(gameObject.name == "Marine_Troop_gun")
		{
			if(targetToLookAt.name =="Player1Position")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player1Damaged",gunDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player2Position")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player2Damaged",gunDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player3Position")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player3Damaged",gunDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player4Position")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player4Damaged",gunDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			
			else if(targetToLookAt.name == "TargetTruck")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("TargetObject",gunDamageOnTarget,SendMessageOptions.DontRequireReceiver);
			}
		}
		else if(gameObject.name == "Marine_Troop_rifle")
		{
			if(targetToLookAt.name =="Player1Position")
			{
				
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player1Damaged",rifleDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player2Position")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player2Damaged",rifleDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player3Position")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player3Damaged",rifleDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player4Position")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player4Damaged",rifleDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			
			else if(targetToLookAt.name == "TargetTruck")
			{
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("TargetObject",rifleDamageOnTarget,SendMessageOptions.DontRequireReceiver);
				
			}
		}
		else if( gameObject.name == "Marine_Troop_RocketGun")
		{
			if(targetToLookAt.name == "Player1Position")
			{
				gameObject.SendMessage ("LaunchRocketNow",SendMessageOptions.DontRequireReceiver);
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player1Damaged",rocketDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player2Position")
			{
				gameObject.SendMessage ("LaunchRocketNow",SendMessageOptions.DontRequireReceiver);
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player2Damaged",rocketDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player3Position")
			{
				gameObject.SendMessage ("LaunchRocketNow",SendMessageOptions.DontRequireReceiver);
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player3Damaged",rocketDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			else if(targetToLookAt.name == "Player4Position")
			{
				gameObject.SendMessage ("LaunchRocketNow",SendMessageOptions.DontRequireReceiver);
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("Player4Damaged",rocketDamageOnPlayer,SendMessageOptions.DontRequireReceiver);
			}
			
			else if(targetToLookAt.name == "TargetTruck")
			{
				gameObject.SendMessage ("LaunchRocketNow",SendMessageOptions.DontRequireReceiver);
				GameObject.FindGameObjectWithTag("GamePlayController").SendMessage ("TargetObject",rocketDamageOnTarget,SendMessageOptions.DontRequireReceiver);
				
			}
		}
	}
	/// <summary>
	/// Shows the gun light for 0.04 s of scaled game time, then hides it. EnemyAnimationController
	/// triggers it through LightOfGunON once per shot.
	/// </summary>
	public IEnumerator LightOnForGun()
	{
		
		lightOfGun.SetActive(true);
		yield return new WaitForSeconds(0.04f);
		lightOfGun.SetActive(false);

	}
	public void LightOfGunON()
	{
		StartCoroutine( LightOnForGun());
	}
	
}
