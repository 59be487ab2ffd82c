/*
 * Sends heathToAdd as an AddHealth message to the object tagged GamePlayController, then destroys
 * its own object.
 */
using UnityEngine;

public class RecieveHealth : MonoBehaviour {


	public float heathToAdd = 20;
	
	void AddHealth(){
		GameObject.FindGameObjectWithTag ("GamePlayController").SendMessage ("AddHealth",heathToAdd,SendMessageOptions.DontRequireReceiver);
		
		Destroy (gameObject);
		
	}
}
