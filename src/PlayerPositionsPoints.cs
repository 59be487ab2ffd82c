/*
 * Draws a red one-unit sphere in the editor to mark this position.
 */
using UnityEngine;

public class PlayerPositionsPoints : MonoBehaviour {
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, 1f);
	}
}
