/*
 * Runs a level's HUD and shared game state: it wires button presses, tracks four players' health
 * and the target's health, and decides pause and game over. Buttons are routed by name through
 * MyClick and MyPress, which forward weapon actions by SendMessage to the object tagged
 * WeaponManager found in Start, so Start must run before any click. Enemies call the
 * PlayerNDamaged methods by message, and Update then mirrors health into sliders and ends the game
 * when any value reaches zero. Pausing sets Time.timeScale to 0.5, and logic here and in the tank
 * enemy runs only at exactly 1.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour 
{
	
	public GameObject pauseButton;
	public GameObject resumeButton;
	public GameObject replayButton;
	public GameObject mainMenuButton;
	public GameObject pausePanel;
	public GameObject playerControlObject;
	public GameObject changeWeaponButton;
	public GameObject shootButton;
	public GameObject zoomButton;
	public GameObject openGateObject;
	public GameObject player1Button;
	public GameObject player2Button;
	public GameObject player3Button;
	public GameObject player4Button;
	/// <summary>
	/// Indexed 0 to 3 by player and 4 by the target, so it needs at least five entries.
	/// </summary>
	public GameObject[] blinkObject;
	public GameObject mainMenuFromLosePanel;
	public GameObject mainMenuFromLevelUp;
	public GameObject nextLevelButton;
	public GameObject retryLevelButton;
	
	public UISlider player1DamageBar;
	public UISlider player2DamageBar;
	public UISlider player3DamageBar;
	public UISlider player4DamageBar;
	public UISlider TargetObjectDamageBar;
	
	public GameObject gameOverPanel;
	public GameObject[] selectedPlayerSprites;
	/// <summary>
	/// One anchor per player slot; each slot's last rotation is stored back into its anchor's
	/// transform when switching away.
	/// </summary>
	public GameObject[] playerPositions;
	/// <summary>
	/// Reassigned in Start to the object tagged WeaponManager, which receives zoom, weapon and
	/// shoot messages.
	/// </summary>
	public GameObject tempForReferenceGO;
	
	 private float player1Health;
	 private float player2Health;
	 private float player3Health;
	 private float player4Health;
	 private float TargetHealth;
	private bool GameOver;
	    private int selectedPlayer;
	   /// <summary>
	   /// Holds the last weapon per player slot, read from the SelectedWeaponOfPlayer preference
	   /// when leaving a slot and sent back when returning.
	   /// </summary>
	   public  int[] playersWeaponsOnLast;
	public GameObject[] playerUnderAttackSprite;
	public AudioClip gateClosingSound;
	
	public GameObject ourAds;
	public GameObject blinkPlayer;
	
	
	
	void Start () 
	{
		// Every slot starts with weapon 0, which is what gets restored the first time a slot is
		// selected.
		playersWeaponsOnLast = new int[4];
		
		playersWeaponsOnLast[0] = 0;
		playersWeaponsOnLast[1] = 0;
		playersWeaponsOnLast[2] = 0;
		playersWeaponsOnLast[3] = 0;
		
		GameOver = false;
		
		player1Health = 100f;
		player2Health = 100f;
		player3Health = 100f;
		player4Health = 100f;
		TargetHealth  = 100f;
		
		// The shoot button uses onPress so both press and release reach MyPress; the rest fire
		// MyClick once per click.
		UIEventListener.Get (zoomButton).onClick += MyClick;
		UIEventListener.Get (shootButton).onPress += MyPress;
		UIEventListener.Get (changeWeaponButton).onClick += MyClick;
		UIEventListener.Get (resumeButton).onClick += MyClick;
		UIEventListener.Get (replayButton).onClick += MyClick;
		UIEventListener.Get (mainMenuButton).onClick += MyClick;
		UIEventListener.Get (pauseButton).onClick += MyClick;
		UIEventListener.Get (player1Button).onClick += MyClick;
		UIEventListener.Get (player2Button).onClick += MyClick;
		UIEventListener.Get (player3Button).onClick += MyClick;
		UIEventListener.Get (player4Button).onClick += MyClick;
		UIEventListener.Get (mainMenuFromLosePanel).onClick += MyClick;
		UIEventListener.Get (mainMenuFromLevelUp).onClick += MyClick;
		UIEventListener.Get(nextLevelButton).onClick += MyClick;
		UIEventListener.Get(retryLevelButton).onClick += MyClick;
		UIEventListener.Get(ImageCaptureButton).onClick += MyClick;
		
		
		
		// Resets the scale, since pause and game over leave it at 0.5 and a replay reloads the
		// scene without changing it.
		Time.timeScale = 1;
		
		pausePanel.SetActive(false);
		
		
		// Play begins at slot 0, with only its selection sprite shown.
		playerControlObject.transform.position = playerPositions[0].transform.position;
		selectedPlayer = 0;
		
		
		for (int i = 0; i < selectedPlayerSprites.Length; i++) 
		{
			if(i == selectedPlayer)
	 		{
				selectedPlayerSprites[i].SetActive(true);
    		}
	 		else
			{
				selectedPlayerSprites[i].SetActive(false);
			}
		}
		
		tempForReferenceGO = GameObject.FindGameObjectWithTag("WeaponManager");
		
		
		
	}
	
	/// <summary>
	/// Buttons are matched by name, so every hooked button needs a distinct name; the first
	/// matching branch wins.
	/// </summary>
	private void MyClick (GameObject tempGO) 
	{
		if(tempGO.name == player1Button.name)
		{
			
			// Order matters: save the leaving slot's rotation and weapon before selectedPlayer
			// changes, then restore the new slot's weapon, position and rotation. Example: on slot
			// 0 holding weapon 2, choosing slot 1 stores 2 in playersWeaponsOnLast[0] and sends
			// playersWeaponsOnLast[1], which is 0 on the first visit.
			playerPositions[selectedPlayer].transform.rotation = playerControlObject.transform.rotation;
			
			tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
			
			playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
			
			
			
			selectedPlayer = 0;
			
			
			tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
			
			
			
			
			playerControlObject.transform.position = playerPositions[0].transform.position;
			
			// The Player-tagged object gets the anchor itself and sets its own rotation from it,
			// in step with the control object's rotation below.
			GameObject.FindGameObjectWithTag("Player").SendMessage("SetRotation",playerPositions[0],SendMessageOptions.DontRequireReceiver);
			
			playerControlObject.transform.rotation = playerPositions[0].transform.rotation;
			
			for (int i = 0; i < selectedPlayerSprites.Length; i++) 
			{
	 			if(i == selectedPlayer)
	 			{
					selectedPlayerSprites[i].SetActive(true);
    			}
	 			else
				{
					selectedPlayerSprites[i].SetActive(false);
				}
			}
		
		}
		else if(tempGO.name == player2Button.name)
		{
			playerPositions[selectedPlayer].transform.rotation = playerControlObject.transform.rotation;
			
			tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
			
			playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
			
			
			selectedPlayer = 1;
			
			
			tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
			
			
			
			playerControlObject.transform.position = playerPositions[1].transform.position;
			
			GameObject.FindGameObjectWithTag("Player").SendMessage("SetRotation",playerPositions[1],SendMessageOptions.DontRequireReceiver);
			
			playerControlObject.transform.rotation = playerPositions[1].transform.rotation;
			
			for (int i = 0; i < selectedPlayerSprites.Length; i++) 
			{
	 			if(i == selectedPlayer)
	 			{
					selectedPlayerSprites[i].SetActive(true);
    			}
	 			else
				{
					selectedPlayerSprites[i].SetActive(false);
				}
			}
			
			
		}
		else if(tempGO.name == player3Button.name)
		{
			
			tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
			
			
			playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
			
			
			// Here the rotation is saved after the weapon, which gives the same result since both
			// still use the old selectedPlayer.
			playerPositions[selectedPlayer].transform.rotation = playerControlObject.transform.rotation;
			selectedPlayer = 2;
			
			
			tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
			
			playerControlObject.transform.position = playerPositions[2].transform.position;
			
			GameObject.FindGameObjectWithTag("Player").SendMessage("SetRotation",playerPositions[2],SendMessageOptions.DontRequireReceiver);
			
			playerControlObject.transform.rotation = playerPositions[2].transform.rotation;
			
			
			for (int i = 0; i < selectedPlayerSprites.Length; i++) 
				{
		 			if(i == selectedPlayer)
		 			 {
			 				selectedPlayerSprites[i].SetActive(true);
    			 	}
	 				else
					{
				 		selectedPlayerSprites[i].SetActive(false);
				 	}
				}
		
		}	
		else if(tempGO.name == player4Button.name)
		{
			playerPositions[selectedPlayer].transform.rotation = playerControlObject.transform.rotation;
			
				tempForReferenceGO.SendMessage("DisableZoom",SendMessageOptions.DontRequireReceiver);
			
			playersWeaponsOnLast[selectedPlayer] = PlayerPrefs.GetInt("SelectedWeaponOfPlayer");
			
			
			selectedPlayer = 3;
			
			
			tempForReferenceGO.SendMessage("SelectedWeaponUpdate",playersWeaponsOnLast[selectedPlayer],SendMessageOptions.DontRequireReceiver);
			
			
			playerControlObject.transform.position = playerPositions[3].transform.position;
			
			GameObject.FindGameObjectWithTag("Player").SendMessage("SetRotation",playerPositions[3],SendMessageOptions.DontRequireReceiver);
			
			playerControlObject.transform.rotation = playerPositions[3].transform.rotation;
			
			for (int i = 0; i < selectedPlayerSprites.Length; i++) 
			{
	 			if(i == selectedPlayer)
	 			{
					selectedPlayerSprites[i].SetActive(true);
    			}
	 			else
				{
					selectedPlayerSprites[i].SetActive(false);
				}
			}
		
		}
		
		else if(tempGO.name == pauseButton.name)
		{
				// pause mirrors the panel so the Escape handler in Update knows which way to
				// toggle.
				pause = true;
			ourAds.SendMessage("ShowHeyZap",SendMessageOptions.DontRequireReceiver);
			ourAds.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
			
			// Using 0.5 rather than 0 stops the logic gated on timeScale == 1 while scaled time
			// keeps moving.
			Time.timeScale = 0.5f;
			
			if(PlayerPrefs.GetInt("Sound")==1)
				audio.PlayOneShot(gateClosingSound);
			
			
			pausePanel.SetActive(true);
		}
		else if(tempGO.name == resumeButton.name)
		{
			
			pause = false;
			ourAds.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
			
			
			Time.timeScale = 1;
			
			if(PlayerPrefs.GetInt("Sound")==1)
				audio.PlayOneShot(gateClosingSound);
			
			openGateObject.SetActive(true);
			pausePanel.SetActive(false);
		}
		
		else if(tempGO.name == replayButton.name)
		{
			
			ourAds.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
			
			// Reloads the current scene, so health and weapons reset through Start.
			Application.LoadLevel(Application.loadedLevel);
		}
		
		else if(tempGO.name == mainMenuButton.name)
		{
			// Leaves without restoring Time.timeScale, which persists into the loaded scene.
			Application.LoadLevel(0);		
		}
		else if(tempGO.name == changeWeaponButton.name)
		{
			tempForReferenceGO.SendMessage("ChangeWeapon",SendMessageOptions.DontRequireReceiver);
		}
		else if(tempGO.name == zoomButton.name)
		{
						tempForReferenceGO.SendMessage("Zoom",SendMessageOptions.DontRequireReceiver);
			
		}
		else if(tempGO.name == nextLevelButton.name)
		{
		Application.LoadLevel(Application.loadedLevelName);	
		}
		
		else if(tempGO.name == ImageCaptureButton.name)
		{
			// A size factor of 4 renders at four times screen resolution. The static counter
			// survives scene reloads, so names continue Image0, Image1 and so on across replays.
			Application.CaptureScreenshot("Image"+imageCounter, 4);
            imageCounter++;
		}
	}
	static int imageCounter =0;
	/// <summary>
	/// Holding the shoot button sends Shoot on press and StopShoot on release, so firing lasts as
	/// long as the press.
	/// </summary>
	private void MyPress (GameObject tempGO, bool ispressed) 
	{
	    if (ispressed) 
		{
	         if(tempGO.name == shootButton.name)
			{
			tempForReferenceGO.SendMessage("Shoot",SendMessageOptions.DontRequireReceiver);
			
	         }
		}
		  else 
		{
		      if(tempGO.name == shootButton.name)
			  {
						tempForReferenceGO.SendMessage("StopShoot",SendMessageOptions.DontRequireReceiver);
		    }
	     }
	    print("Is Pressed" + ispressed);
	
	}
	
	/// <summary>
	/// The blink choice uses health from before this hit is subtracted. Example: at 75.1, a 0.3 hit
	/// blinks blinkObject[0] and leaves 74.8; the next hit, if slot 0 is selected, blinks
	/// blinkPlayer instead.
	/// </summary>
	private void Player1Damaged(float damage)
	{
		if(selectedPlayer == 0)
		{
			if(player1Health<75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				
				blinkObject[0].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
			}
			
	 	}
		else
		{
			blinkObject[0].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
		}
		
		// Health is not clamped at zero; Update only checks for values at or below it.
		player1Health = player1Health - damage;
	}
	
	
	private void Player2Damaged(float damage)
	{
		if(selectedPlayer == 1)
		{
			if(player2Health<75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				
				blinkObject[1].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
			}
			
	 	}
		else
		{
			blinkObject[1].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
		}
		
		
		player2Health = player2Health - damage;
	}
	
	
	private void Player3Damaged(float damage)
	{
		if(selectedPlayer == 2)
		{
			if(player3Health<75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				
				blinkObject[2].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
			}
			
	 	}
		else
		{
			blinkObject[2].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
		}
		player3Health = player3Health - damage;
	}
	
	
	private void Player4Damaged(float damage)
	{
		if(selectedPlayer == 3)
		{
			if(player4Health<75)
			{
				blinkPlayer.SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				
				blinkObject[3].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
			}
			
	 	}
		else
		{
			blinkObject[3].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
				
		}
		player4Health = player4Health - damage;
	}
	
	
	/// <summary>
	/// The defended target follows the same pattern, always using blinkObject[4].
	/// </summary>
	private void TargetObject(float damage)
	{
		
		blinkObject[4].SendMessage("BlinkSpriteMethod",SendMessageOptions.DontRequireReceiver);
		
		
		TargetHealth = TargetHealth - damage;
	}

	
	void Update () 
	{
		if(Time.timeScale == 1)
		{
			// Written every active frame, so the stored PresentPlayer value matches selectedPlayer
			// except while play is slowed.
			PlayerPrefs.SetInt("PresentPlayer",selectedPlayer);
			
			// Sliders take values from 0 to 1; for example, 62.5 health shows as 0.625.
			player1DamageBar.sliderValue = player1Health/100f;
			player2DamageBar.sliderValue = player2Health/100f;
			player3DamageBar.sliderValue = player3Health/100f;
			player4DamageBar.sliderValue = player4Health/100f;
			TargetObjectDamageBar.sliderValue = TargetHealth/100f;
			
			
			// Any one player or the target reaching zero ends the game.
			if(player1Health<=0||player2Health<=0||player3Health<=0||player4Health<=0 || TargetHealth<=0)
			{
				// GameOver keeps the sound, panel and ads to a single run, and the 0.5 scale set
				// below keeps this block from running again.
				if(!GameOver)
				{
					if(PlayerPrefs.GetInt("Sound")==1)
								audio.PlayOneShot(gateClosingSound);
				
				gameOverPanel.SetActive(true);
				
				ourAds.SendMessage("ShowAdmobInter",SendMessageOptions.DontRequireReceiver);
				ourAds.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
				}
				Time.timeScale = 0.5f;
				GameOver = true;
			}
		}
	
		
		// GetKey stays true while the key is held, so real time since startup spaces toggles at
		// least waitBetweenEscape (2) seconds apart, unaffected by the slowed scale.
		if(Input.GetKey(KeyCode.Escape) && Time.realtimeSinceStartup - lastEscapeTime > waitBetweenEscape)
		{
			lastEscapeTime = Time.realtimeSinceStartup;
			
			// Escape is ignored after game over or while the wave controller reports a level-up;
			// otherwise it repeats the resume or pause button steps.
			if(!GameOver && !waveController.levelup)
			{
				if(pause)
				{
				
				
				pause = false;
				ourAds.SendMessage("HideAdmobBanner",SendMessageOptions.DontRequireReceiver);
			
			
				Time.timeScale = 1;
			
				if(PlayerPrefs.GetInt("Sound")==1)
				audio.PlayOneShot(gateClosingSound);
			
				openGateObject.SetActive(true);
				pausePanel.SetActive(false);
	
				}
				
				else
				{
					pause = true;
					ourAds.SendMessage("ShowHeyZap",SendMessageOptions.DontRequireReceiver);
				ourAds.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
			
				Time.timeScale = 0.5f;
			
				if(PlayerPrefs.GetInt("Sound")==1)
				audio.PlayOneShot(gateClosingSound);
			
				pausePanel.SetActive(true);
				}
			}
			
			
		}
		
	}
	
	/// <summary>
	/// This must be assigned in the scene; Update reads its levelup flag on Escape.
	/// </summary>
	public  WaveController waveController;
	
	
	private void AddHealth(float health)
	{
		
		health = 100f;
		
		player1Health = player1Health+health;
		// Each value is capped at 100 so the bars never pass full.
		if(player1Health>100f)
			player1Health = 100f;
		
		player2Health = player2Health+health;
		if(player2Health>100f)
			player2Health = 100f;
		
		player3Health = player3Health+health;
		if(player3Health>100f)
			player3Health = 100f;
		
		player4Health = player4Health+health;
		if(player4Health>100f)
			player4Health = 100f;
		
		TargetHealth = TargetHealth+health;
		if(TargetHealth>100f)
		TargetHealth = 100f;
		
	}
	
	// BackKey con
	public  GameObject ImageCaptureButton;
	/// <summary>
	/// Real-time stamp of the last handled Escape press.
	/// </summary>
	private float lastEscapeTime;
	private float waitBetweenEscape = 2.0f;
	public AudioSource[] audioListener;
	/// <summary>
	/// True while the pause panel is up, whether from the button or from Escape.
	/// </summary>
	private bool pause;
}
