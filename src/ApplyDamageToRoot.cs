/*
 * Relays damage from a tagged hit part to targetToSendMessage. A rocket hit sends GetDamage, and
 * GetDamage sends a head, body or legs message chosen by this object's tag.
 */
using UnityEngine;

public class ApplyDamageToRoot : MonoBehaviour 
{
	public GameObject targetToSendMessage;

	private void GetDamageByRocket ()
	{
		targetToSendMessage.SendMessage("GetDamage",SendMessageOptions.DontRequireReceiver);
	}


	private void GetDamage ()
	{
		// Any tag other than these three sends nothing.
		if(this.gameObject.tag == "EnemyHead")
		{
			targetToSendMessage.SendMessage("GetDamageOnHead",SendMessageOptions.DontRequireReceiver);
		}
		else if(this.gameObject.tag == "EnemyBody")
		{
			targetToSendMessage.SendMessage("GetDamageOnBody",SendMessageOptions.DontRequireReceiver);
		}
		else if(this.gameObject.tag == "EnemyLegsAndSolders")
		{
			targetToSendMessage.SendMessage("GetDamageOnLegOrSolder",SendMessageOptions.DontRequireReceiver);
		}
	}


}
