/*
 * Stores the sound-effect and background-music settings in PlayerPrefs and shows, for each one,
 * whichever of its on/off button pair matches the stored flag. Start restores the flags, or writes
 * all of them as on the first time, and wires all four buttons to MyClick. MyClick flips the pair,
 * saves the flag and, for music, starts or stops the attached AudioSource.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour {
	public AudioSource Audiosource;
	
	public GameObject BGMusicOn;
	public GameObject BGMusicOff;
	
	public GameObject soundOnButton;
	public GameObject soundOffButton;
	
	
	// Use this for initialization
	void Start () {
		Audiosource = transform.GetComponent<AudioSource>();
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so "SoundSet" is 0 only until this
		// first-run branch has written the defaults.
		if (PlayerPrefs.GetInt("SoundSet")==1)
		{
			if(PlayerPrefs.GetInt("Sound")==1)
			{
				soundOnButton.SetActive(true);
				soundOffButton.SetActive(false);
			}
			else
			{
				soundOnButton.SetActive(false);
				soundOffButton.SetActive(true);
			}
		
			if(PlayerPrefs.GetInt("BGSound")==1)
			{
				Audiosource.Play();
			
				BGMusicOn.SetActive(true);
				BGMusicOff.SetActive(false);
			}
			else
			{
			
				BGMusicOn.SetActive(false);
				BGMusicOff.SetActive(true);
			}
		}
		else
		{
			PlayerPrefs.SetInt("SoundSet",1);
			PlayerPrefs.SetInt("Sound",1);
			PlayerPrefs.SetInt("BGSound",1);
			
			soundOnButton.SetActive(true);
			soundOffButton.SetActive(false);
			
			Audiosource.Play();
			
			BGMusicOn.SetActive(true);
			BGMusicOff.SetActive(false);
		}
		
		UIEventListener.Get(soundOnButton).onClick += MyClick;
		UIEventListener.Get(soundOffButton).onClick += MyClick;		
		UIEventListener.Get(BGMusicOn).onClick += MyClick;
		UIEventListener.Get(BGMusicOff).onClick += MyClick;
	}
	
	void MyClick(GameObject GO)
	{
		
		// Buttons are told apart by name, so the four need distinct names; the "Sound" flag only
		// changes the stored value and the buttons here.
		if(GO.name==BGMusicOff.name)
		{
			BGMusicOff.SetActive(false);
			BGMusicOn.SetActive(true);
			PlayerPrefs.SetInt("BGSound",1);
			Audiosource.Play();
		}
		else
			if(GO.name==BGMusicOn.name)
		{
			BGMusicOn.SetActive(false);
			BGMusicOff.SetActive(true);
			PlayerPrefs.SetInt("BGSound",0);
			Audiosource.Stop();
		}
		else if(GO.name==soundOnButton.name)
		{
			PlayerPrefs.SetInt("Sound",0);
			soundOnButton.SetActive(false);
			soundOffButton.SetActive(true);
			
		}
		else if(GO.name==soundOffButton.name)
		{
			PlayerPrefs.SetInt("Sound",1);
			soundOffButton.SetActive(false);
			soundOnButton.SetActive(true);
		}
		
	
	}
	
	
	
}
