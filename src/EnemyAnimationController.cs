/*
 * Drives an enemy's animation and firing sound, choosing clips by the GameObject's name. Each
 * frame, while the enemy is alive and timeScale is 1, it reads EnemyController.presentState. On
 * the first frame that is not running, it picks a random stand or squat pose and starts a loop
 * that keeps toggling the pose. An Attacking state plays one firing clip, flashes the gun light
 * and writes presentState back to Standing. After EnemyDamage reports a kill, one death clip
 * matching the current pose is played.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]
public class EnemyAnimationController : MonoBehaviour
{
	/// <summary>
	/// Pose used to choose between standing and squatting clips. It is separate from
	/// EnemyController.enemyState.
	/// </summary>
	public enum enemyState
	{
		Standing,
		Sitting
	}
	
	public EnemyController eControllerScript;
	public EnemyDamage eDamage;
	
	public AudioClip[] audioClips;
	
	/// <summary>
	/// Guards the death branch so the death clip is started only once.
	/// </summary>
	private bool  playOnce;
	/// <summary>
	/// Set when the first pose is picked, so the random choice and the ChangeState loop start only
	/// once.
	/// </summary>
	private bool enemyStateSetOnce;
	public enemyState enemyPresentState;

	void Start ()
	{
		playOnce = false;
		enemyStateSetOnce = false;
		
		// Both components are read from this same GameObject and replace any Inspector values.
		eControllerScript = this.gameObject.GetComponent<EnemyController>();
		eDamage =this.gameObject.GetComponent<EnemyDamage>();
	 	// Once-mode clips end with IsPlaying false. The firing checks in Update depend on that to
	 	// shoot again.
	 	if(gameObject.name == "Marine_Troop_rifle")
		{
			animation.GetClip ("Fire_standing").wrapMode = WrapMode.Once;
			animation.GetClip ("Fire_squat").wrapMode = WrapMode.Once;
			animation.GetClip ("From_standing_to_squat").wrapMode = WrapMode.Once;
			animation.GetClip ("From_squat_to_standing").wrapMode = WrapMode.Once;
			audio.clip = audioClips[0];
		}
		else if(gameObject.name == "Marine_Troop_gun")
		{
			animation.GetClip ("MG_TwoHands_shooting_squat").wrapMode = WrapMode.Once;
			animation.GetClip ("MG_FromStand_toSquat_A").wrapMode = WrapMode.Once;
			animation.GetClip ("MG_FromSquatB_toStaying").wrapMode = WrapMode.Once;
			// The gun troop needs audioClips to hold at least two entries.
			audio.clip = audioClips[1];
		}
		audio.loop=false;	
	}

	void Update ()
	{
		if (!eDamage.KilledStatusOfEnemy)
		{
			// Any other timeScale, including 0, freezes this logic for the frame.
			if(Time.timeScale ==1)
			{
				
				if (eControllerScript.presentState != "Runing" && !enemyStateSetOnce) 
				{
					enemyStateSetOnce = true;
					// The integer Range excludes 2, so temp is 0 or 1 and each pose is picked
					// about half the time.
					int temp = Random.Range (0,2);
					Debug.Log(""+temp);
					if(temp ==1)
					{
						enemyPresentState = enemyState.Sitting;
					}
					else
					{
						enemyPresentState = enemyState.Standing;
					}
					SetAnimation ();
				}
				if(gameObject.name == "Marine_Troop_gun")
				{
					
					// presentState is set to Attacking by EnemyController. Writing Standing after
					// the shot consumes it, so one attack gives one shot.
					if(eControllerScript.presentState == "Attacking")
					{
						
						
						if(enemyPresentState == enemyState.Standing)
						{
							// While the firing clip or the transition into this pose is still
							// playing, the shot waits. presentState stays Attacking and the shot
							// is tried again next frame.
							if (!animation.IsPlaying ("MG_TwoHhands_shooting_staying") && !animation.IsPlaying ("MG_FromSquatB_toStaying")) 
							{
								animation.Play ("MG_TwoHhands_shooting_staying");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound")==1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								// The combat idle clip starts after the firing clip ends.
								animation.PlayQueued ("MG_Combat_mode_staynig");
								eControllerScript.presentState ="Standing";
							}
						}
						else
						{
							if (!animation.IsPlaying ("MG_TwoHands_shooting_squat") && !animation.IsPlaying ("MG_FromStand_toSquat_A")) {
								
								animation.Play ("MG_TwoHands_shooting_squat");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound")==1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								animation.PlayQueued ("MG_Combat_mode_squat");
								eControllerScript.presentState ="Standing";
							}
						}
					}
					else if(eControllerScript.presentState == "Runing")
					{

						Debug.Log(""+transform.parent.name);
							if (!animation.IsPlaying ("MG_Combat_run")) {
							animation.Play ("MG_Combat_run");
								
							}
					}
				}
				else if(gameObject.name == "Marine_Troop_rifle")
				{
					if(eControllerScript.presentState == "Attacking")
					{
						
						
						if(enemyPresentState == enemyState.Standing)
						{
							if (!animation.IsPlaying ("Fire_standing") && !animation.IsPlaying ("From_squat_to_standing")) {
								
								animation.Play ("Fire_standing");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound")==1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								animation.PlayQueued ("Combat_mode");
								eControllerScript.presentState ="Standing";
							}
						}
						else
						{
							if (!animation.IsPlaying ("Fire_squat") && !animation.IsPlaying ("From_standing_to_squat")) {
								
								animation.Play ("Fire_squat");
								eControllerScript.LightOfGunON();
								if(PlayerPrefs.GetInt("Sound")==1)
								{
									audio.PlayOneShot(audioClips[0]);
								}
								eControllerScript.presentState ="Standing";
							}
						}
					}
					else if(eControllerScript.presentState == "Runing")
					{
							if (!animation.IsPlaying ("Run")) {
								
								animation.Play ("Run");
								
							}
					}
				}
			}
		}
		else
		{
			// Stop clears any playing or queued clip before the death clip starts.
			if(!playOnce)
			{
				playOnce = true;
				if( gameObject.name == "Marine_Troop_gun")
				{
					if(enemyPresentState == enemyState.Sitting)
					{
						animation.Stop ();
						animation.Play ("MG_Die_squat");
					}
					else
					{
						animation.Stop ();
						animation.Play("MG_Die_on_belt");
					}
				}
				else if( gameObject.name == "Marine_Troop_rifle")
				{

					if(enemyPresentState == enemyState.Sitting)
					{
						animation.Stop ();
						animation.Play ("Daying_squat");
					}
					else
					{
						animation.Stop ();
						animation.Play ("Daying_on_belt");
						
					}
					string tempName = transform.parent.transform.name;
					// These are the parent names whose enemies EnemyController places directly at
					// positionToAttack. Rifle troops among them are destroyed instead of being
					// left lying.
					if(tempName =="B" || tempName =="D" || tempName =="F" || tempName =="H")
					{
						Destroy(gameObject);
							
					}
				}
				else if( gameObject.name == "Marine_Troop_RocketGun")
				{
					animation.Play ("MRG_Daying_on_belt");
				}
			}
		}
	}
	/// <summary>
	/// Plays the transition into the chosen pose, then starts the ChangeState loop. Update calls it
	/// once.
	/// </summary>
	void SetAnimation()
	{
		if(gameObject.name == "Marine_Troop_gun")
		{
			if(enemyPresentState == enemyState.Sitting)
			{
				animation.Stop ();
				animation.Play ("MG_FromStand_toSquat_A");
			}
			else
			{
				animation.Stop ();
				animation.Play ("MG_Combat_mode_staynig");
			}
		}
		else if(gameObject.name == "Marine_Troop_rifle")
		{
			if(enemyPresentState == enemyState.Sitting)
			{
				animation.Stop ();
				animation.Play ("From_standing_to_squat");
			}
			else
			{
				animation.Stop ();
				animation.Play ("From_squat_to_standing");
			}
		}
		StartCoroutine (ChangeState ());
	}
	/// <summary>
	/// Waits a whole number of seconds, 4, 5 or 6, because the integer Range excludes 7. It then
	/// flips the pose with its transition clip and schedules itself again. The loop ends the first
	/// time it wakes and finds the enemy dead. While the pose is Sitting, EnemyController holds
	/// back its next attack.
	/// </summary>
	IEnumerator ChangeState()
	{
		yield return new WaitForSeconds(Random.Range (4,7));

		
		if (!eDamage.KilledStatusOfEnemy) 
		{
			if(gameObject.name == "Marine_Troop_gun")
			{
			if(enemyPresentState == enemyState.Sitting)
			{
				animation.Stop ();
				animation.Play ("MG_FromSquatB_toStaying");
				enemyPresentState = enemyState.Standing;
			}
			else
			{
				animation.Stop ();
				animation.Play ("MG_FromStand_toSquat_A");
				enemyPresentState = enemyState.Sitting;
				}
			}
			else if(gameObject.name == "Marine_Troop_rifle")
			{
				if(enemyPresentState == enemyState.Sitting)
				{
					animation.Stop ();
					animation.Play ("From_squat_to_standing");
					enemyPresentState = enemyState.Standing;
				}
				else
				{
					animation.Stop ();
					animation.Play ("From_standing_to_squat");
					enemyPresentState = enemyState.Sitting;
				}
			}
		StartCoroutine(ChangeState ());
		}
		
	}
		
}
