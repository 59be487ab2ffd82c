/*
 * Pushes its rigidbody once on start, upward and forward in local space.
 */
using UnityEngine;

public class LaunherStart : MonoBehaviour 
{
	
	void Start () 
	{
		gameObject.rigidbody.AddRelativeForce(0,1200,1400);
	}
}
