/*
 * Runs the waves of a level by activating preplaced, inactive enemy objects, while a coroutine
 * activates that wave's parachute groups one at a time, three seconds apart. Update compares the
 * static kill counter, which other scripts raise, with the running total of activated enemies.
 * When they match, it calls CreateNextWave. Constants.LevelNo sets how many waves run; after the
 * last one the level counter, and after level 5 the stage counter, advance and are saved to
 * PlayerPrefs before a panel is shown.
 */
using UnityEngine;
using System.Collections;

public class WaveController : MonoBehaviour {

	public GameObject[] wave1;	
	public GameObject[] wave2;
	public GameObject[] wave3;
	public GameObject[] wave4;
	public GameObject[] wave5;
	public GameObject[] Players; 
	public GameObject[] PlayerLooksAt; 
	
	/// <summary>
	/// Static so other scripts can read and change these counters without a reference; presentWave
	/// takes the values 1 to 4 and then 6.
	/// </summary>
	public static int presentWave;
	public static int TotalSoildersCreated;
	/// <summary>
	/// Starts at 1 and is reset to 1 in Start, so the number of kills is always this value minus
	/// one; after three kills it holds 4.
	/// </summary>
	public static int TotalSoildersKilled=1;
	
	public UILabel totalSoildersLabel;
	public UILabel killedSoilderLabel;
	
	public UILabel waveMsgLabel;
	public UILabel generatedWaveMsg;
	/// <summary>
	/// Seconds of real time that the wave message stays up before Update hides it.
	/// </summary>
	public float waveGenerateMsgTime=3;
	public float timeLastRecordForWaveGenerate;
		
	public GameObject levelUpPanel;
	public GameObject closeGateObject;
	public GameObject missionCompletedPanel;
	public GameObject number1,number2,number3;
	public GameObject OurAds;
	
	public GameObject waveClearMsg;
	public GameObject waveGenerateMsg;
	public bool levelup;
	
	
	public GameObject[] wave1ParacuteEnemy1;
	public GameObject[] wave2ParacuteEnemy1;
	public GameObject[] wave2ParacuteEnemy2;
	
	public GameObject[] wave3ParacuteEnemy1;
	public GameObject[] wave3ParacuteEnemy2;
	public GameObject[] wave3ParacuteEnemy3;
	
	public GameObject[] wave4ParacuteEnemy1;
	public GameObject[] wave4ParacuteEnemy2;
	public GameObject[] wave4ParacuteEnemy3;
	public GameObject[] wave4ParacuteEnemy4;
	
	public GameObject[] wave5ParacuteEnemy1;
	public GameObject[] wave5ParacuteEnemy2;
	public GameObject[] wave5ParacuteEnemy3;
	public GameObject[] wave5ParacuteEnemy4;
	
	
	void Start () {
		
		levelup=false;
		TotalSoildersCreated=0;
		
		for(int loop=0; loop<wave1.Length; loop++)
		{
			wave1[loop].SetActive(true);
		}
		
		
		// Assigned before StartCoroutine because the coroutine runs up to its first yield inside
		// that call and adds its group to this total; the reverse order would overwrite that
		// addition.
		TotalSoildersCreated=wave1.Length;
		StartCoroutine(Wave1Parachute());
		presentWave=1;
		TotalSoildersKilled=1;
		timeLastRecordForWaveGenerate=Time.realtimeSinceStartup;
		waveMsgLabel.text=string.Empty;	
		
		generatedWaveMsg.text=string.Empty;
		waveClearMsg.SetActive(false);
		waveGenerateMsg.SetActive(true);
		
		
		// Turns each of the four players toward its matching target; both arrays need at least
		// four entries.
		Players[0].transform.LookAt(PlayerLooksAt[0].transform.position);
		Players[1].transform.LookAt(PlayerLooksAt[1].transform.position);
		Players[2].transform.LookAt(PlayerLooksAt[2].transform.position);
		Players[3].transform.LookAt(PlayerLooksAt[3].transform.position);
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Runs only at normal time scale; CreateNextWave sets the scale to 0.5 when a level ends,
		// which halts wave checks and label updates.
		if(Time.timeScale==1)	
			{
			
			// Real time keeps the message timer independent of the time scale.
			if(Time.realtimeSinceStartup-timeLastRecordForWaveGenerate < waveGenerateMsgTime)
			{
			
			
			}
			else
			{
				waveClearMsg.SetActive(false);
				waveGenerateMsg.SetActive(false);
			}
		
		// Example: 5 ground and 2 parachute soldiers give a total of 7, and the next wave starts
		// when the counter reaches 8. Parachute groups still waiting behind a delay are not yet in
		// the total.
		if(TotalSoildersKilled-1 >=TotalSoildersCreated)
		{
			CreateNextWave();
			
		}
		
		
		// Shows kills without the starting one, e.g. "3" beside "/7".
		killedSoilderLabel.text=string.Empty+(TotalSoildersKilled-1);
		totalSoildersLabel.text="/"+TotalSoildersCreated;
	}
	}
	
	void CreateNextWave()
	{
		if(Time.timeScale==1)
			{
			// Level N plays waves 1 to N+1: with LevelNo 2, waves 2 and 3 are added, and when wave
			// 3 is cleared presentWave is 3, the test fails and the level ends. Levels 4 and 5
			// both end after wave 5 because presentWave goes from 4 to 6.
			if(Constants.LevelNo>=presentWave)
			{
				
			Players[0].transform.LookAt(PlayerLooksAt[0].transform.position);
			Players[1].transform.LookAt(PlayerLooksAt[1].transform.position);
			Players[2].transform.LookAt(PlayerLooksAt[2].transform.position);
			Players[3].transform.LookAt(PlayerLooksAt[3].transform.position);
			
			
			if(presentWave==1){
				
				for(int loop=0; loop<wave2.Length; loop++)
				{
					wave2[loop].SetActive(true);
				}
				
				timeLastRecordForWaveGenerate=Time.realtimeSinceStartup;
				waveGenerateMsg.SetActive(true);
				
			
				
				
				// Only the ground soldiers are counted here; Wave2Parachute adds each group as it
				// activates it.
				TotalSoildersCreated=TotalSoildersCreated+wave2.Length;
				StartCoroutine(Wave2Parachute());
				presentWave=2;	
			}
			else if(presentWave==2){
				for(int loop=0; loop<wave3.Length; loop++)
				{
					wave3[loop].SetActive(true);
				}
				timeLastRecordForWaveGenerate=Time.realtimeSinceStartup;
				waveGenerateMsg.SetActive(true);
				TotalSoildersCreated=TotalSoildersCreated+wave3.Length;
				StartCoroutine(Wave3Parachute());
				presentWave=3;	
			}	
			else if(presentWave==3){
				
				for(int loop=0; loop<wave4.Length; loop++)
				{
					wave4[loop].SetActive(true);
				}
				timeLastRecordForWaveGenerate=Time.realtimeSinceStartup;
				waveGenerateMsg.SetActive(true);
				TotalSoildersCreated=TotalSoildersCreated+wave4.Length;
				StartCoroutine(Wave4Parachute());
				presentWave=4;	
			}
			else if(presentWave==4){
				
				for(int loop=0; loop<wave5.Length; loop++)
				{
					wave5[loop].SetActive(true);
				}
				timeLastRecordForWaveGenerate=Time.realtimeSinceStartup;
				waveGenerateMsg.SetActive(true);
				TotalSoildersCreated=TotalSoildersCreated+wave5.Length;
				StartCoroutine(Wave5Parachute());
				presentWave=6;	
			}
			else if(presentWave==6){
				waveGenerateMsg.SetActive(false);
			}
			}
			else
			{
				// While the scale stays at 0.5, Update no longer calls this method, so the
				// counters advance once per cleared level.
				Time.timeScale=0.5f;
				
				// DontRequireReceiver means no error is raised if OurAds has no handler for these
				// messages.
				OurAds.SendMessage("ShowAdmobBanner",SendMessageOptions.DontRequireReceiver);
				OurAds.SendMessage("ShowHeyZap",SendMessageOptions.DontRequireReceiver);
				
				
				Constants.LevelNo++;
				levelup=true;
				
				// After level 5 the level wraps to 1 and the stage advances; stage 2, level 5
				// becomes stage 3, level 1 and shows number2.
				if(Constants.LevelNo==6)
				{
					
					Constants.LevelNo=1;
					
					PlayerPrefs.SetInt("LevelNo",Constants.LevelNo);
					
					Constants.StageNo++;
					
					// Finishing stage 3 saves stage 1, reloads it into Constants.StageNo, and
					// shows number3 with the mission panel.
					if(Constants.StageNo==4)
					{
						PlayerPrefs.SetInt("StageNo",1);
												
						Constants.StageNo=PlayerPrefs.GetInt("StageNo");
						
						number3.SetActive(true);
						
						missionCompletedPanel.SetActive(true);
					}
					else
					{
						PlayerPrefs.SetInt("StageNo",Constants.StageNo);
						
					
						if(Constants.StageNo==2)
						{
						number1.SetActive(true);
						}
						else if(Constants.StageNo==3)
						{
							number2.SetActive(true);
						}
						missionCompletedPanel.SetActive(true);
					}
				}
				else
				{
					
					PlayerPrefs.SetInt("LevelNo",Constants.LevelNo);
					
					levelUpPanel.SetActive(true);
				}
				
			}
		
			}
				
		
	}
	
	/// <summary>
	/// Each parachute coroutine adds a group's size to the created total, activates it, then waits
	/// three seconds of scaled time before the next group; the last wait only delays the
	/// coroutine's end.
	/// </summary>
	public IEnumerator Wave1Parachute() {
	
		TotalSoildersCreated=TotalSoildersCreated+wave1ParacuteEnemy1.Length;
		for(int loop=0; loop<wave1ParacuteEnemy1.Length; loop++)
		{
			wave1ParacuteEnemy1[loop].SetActive(true);
		}
		
		
		yield return new WaitForSeconds(3);
		
	}

	public IEnumerator Wave2Parachute() {
	
		TotalSoildersCreated=TotalSoildersCreated+wave2ParacuteEnemy1.Length;
		for(int loop=0; loop<wave2ParacuteEnemy1.Length; loop++)
		{
			wave2ParacuteEnemy1[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		
		TotalSoildersCreated=TotalSoildersCreated+wave2ParacuteEnemy2.Length;
		for(int loop=0; loop<wave2ParacuteEnemy2.Length; loop++)
		{
			wave2ParacuteEnemy2[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
	}
	
	public IEnumerator Wave3Parachute() {
	
		TotalSoildersCreated=TotalSoildersCreated+wave3ParacuteEnemy1.Length;
		for(int loop=0; loop<wave3ParacuteEnemy1.Length; loop++)
		{
			wave3ParacuteEnemy1[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		
		TotalSoildersCreated=TotalSoildersCreated+wave3ParacuteEnemy2.Length;
		for(int loop=0; loop<wave3ParacuteEnemy2.Length; loop++)
		{
			wave3ParacuteEnemy2[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		
		TotalSoildersCreated=TotalSoildersCreated+wave3ParacuteEnemy3.Length;
		for(int loop=0; loop<wave3ParacuteEnemy3.Length; loop++)
		{
			wave3ParacuteEnemy3[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
	}
	
	public IEnumerator Wave4Parachute() {
	
		TotalSoildersCreated=TotalSoildersCreated+wave4ParacuteEnemy1.Length;
		for(int loop=0; loop<wave4ParacuteEnemy1.Length; loop++)
		{
			wave4ParacuteEnemy1[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		TotalSoildersCreated=TotalSoildersCreated+wave4ParacuteEnemy2.Length;
		for(int loop=0; loop<wave4ParacuteEnemy2.Length; loop++)
		{
			wave4ParacuteEnemy2[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		TotalSoildersCreated=TotalSoildersCreated+wave4ParacuteEnemy3.Length;
		for(int loop=0; loop<wave4ParacuteEnemy3.Length; loop++)
		{
			wave4ParacuteEnemy3[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		TotalSoildersCreated=TotalSoildersCreated+wave4ParacuteEnemy4.Length;
		for(int loop=0; loop<wave4ParacuteEnemy4.Length; loop++)
		{
			wave4ParacuteEnemy4[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
	}
	
	public IEnumerator Wave5Parachute() {
	
		TotalSoildersCreated=TotalSoildersCreated+wave5ParacuteEnemy1.Length;
		for(int loop=0; loop<wave5ParacuteEnemy1.Length; loop++)
		{
			wave5ParacuteEnemy1[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		TotalSoildersCreated=TotalSoildersCreated+wave5ParacuteEnemy2.Length;
		for(int loop=0; loop<wave5ParacuteEnemy2.Length; loop++)
		{
			wave5ParacuteEnemy2[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		TotalSoildersCreated=TotalSoildersCreated+wave5ParacuteEnemy3.Length;
		for(int loop=0; loop<wave5ParacuteEnemy3.Length; loop++)
		{
			wave5ParacuteEnemy3[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
		TotalSoildersCreated=TotalSoildersCreated+wave5ParacuteEnemy4.Length;
		for(int loop=0; loop<wave5ParacuteEnemy4.Length; loop++)
		{
			wave5ParacuteEnemy4[loop].SetActive(true);
		}
		
		yield return new WaitForSeconds(3);
		
	}
	
}
