/*
 * Spawns a Rocket copy at Position, using this object's rotation.
 */
using UnityEngine;

public class LaunchRocket : MonoBehaviour {

public GameObject Rocket;
public GameObject Position;
	
void LaunchRocketNow () 
{
		
		Instantiate(Rocket,Position.transform.position,transform.rotation);
	}
}
