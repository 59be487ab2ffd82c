/*
 * Flies an attached enemy from the start marker to the end marker with its controller and
 * animation scripts disabled, then restores gravity and those scripts and destroys itself.
 */
using UnityEngine;

public class ParachuteMovement : MonoBehaviour {
	public GameObject startPosition;
	public GameObject endPosition;
	public GameObject enemyAttached;
	public EnemyController enemyCont;
	public EnemyAnimationController enemyAnimCont;

	// Use this for initialization
	void Start () {
		this.gameObject.transform.position = startPosition.transform.position;
		enemyCont = enemyAttached.GetComponent<EnemyController>();
		enemyAnimCont = enemyAttached.GetComponent<EnemyAnimationController>();
		enemyCont.enabled = false;
		enemyAnimCont.enabled = false;
		transform.LookAt(endPosition.transform.position);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves only when timeScale is exactly 1, so a pause or slow motion freezes the descent.
		if(Time.timeScale == 1)
		{
			float animationSpeed = 5 * Time.deltaTime;
			// Lands two units short of the end; at five units per second, starting 12 units away
			// takes about 2 seconds.
			if(Vector3.Distance(transform.position, endPosition.transform.position) > 2)
			{
				transform.position = Vector3.MoveTowards(transform.position, endPosition.transform.position, animationSpeed);
			}
			else
			{
				enemyAttached.rigidbody.useGravity = true;
				enemyCont.enabled = true;
				enemyAnimCont.enabled = true;
				enemyAttached.transform.parent = transform.parent;
				Destroy(this.gameObject);
			}
		}
	}
}
