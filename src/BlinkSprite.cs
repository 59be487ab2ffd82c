/*
 * Blinks thisSprite on and off after BlinkSpriteMethod is called, toggling about every timeToBlink
 * seconds. It stops, with the sprite hidden, on the hide that follows the fourth showing.
 */
using UnityEngine;

public class BlinkSprite : MonoBehaviour 
{
	public GameObject thisSprite;
	public float timeToBlink=0.5f;
	private float timeOfStart;
	private bool startBlink;
	private int counter;
	// Use this for initialization
	void Start () 
	{
		thisSprite.SetActive(false);
		counter = 0;
		startBlink = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (startBlink) 
		{
			// The timer only grows by whole frame times, so each toggle comes on the first frame
			// after timeToBlink has passed.
			if(timeOfStart>timeToBlink)
			{
				if(thisSprite.activeSelf)
				{
					thisSprite.SetActive(false);
					if(counter>3)
					{
						startBlink =false;
						timeOfStart=0;
						counter=0;
					}
				}
				else
				{
					thisSprite.SetActive(true);
					counter++;
				}
				timeOfStart=0;
			}
			else
			{
				timeOfStart = timeOfStart  + Time.deltaTime;
			}
		}

	}
	void BlinkSpriteMethod()
	{
		// A call made while a blink is running is ignored, so the cycle is not restarted.
		if (!startBlink) 
		{
			timeOfStart=0;
			startBlink=true;
			counter = 0;
		}

	}

}
