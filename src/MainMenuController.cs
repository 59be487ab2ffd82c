/*
 * Runs the main menu: Play starts an async scene load shown on a progress bar, and Escape quits.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour 
{

	public GameObject playButton;
	public GameObject moreGamesButton;
	
	
	public UISlider progressBar;

	public AudioSource[] audioListener;
	
	AsyncOperation async;
	bool loading = false;
	void Start()
	{
		// Resets the scale, which can arrive at 0.5 from a paused or ended level.
		Time.timeScale = 1;
	
	
	Constants.SetStageAndLevelNumber();
	
	loading = false;
	progressBar.gameObject.SetActive(false);
	
	
	UIEventListener.Get (playButton).onClick += MyClick;
	UIEventListener.Get (moreGamesButton).onClick += MyClick;
	
	
	
	}
	private void MyClick (GameObject TempGO)
	{
	
		
		// loading blocks every button once a load has started.
		if(!loading)
		{
		if(TempGO.name == playButton.name)
		{
			loading = true;
			progressBar.gameObject.SetActive(true);
			
			if(Application.loadedLevel==0)
			async = Application.LoadLevelAsync(1);
			else
			async = Application.LoadLevelAsync(0);
			
		}
		else if(TempGO.name == moreGamesButton.name)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Developer");
		}
		}
		
	}
	void Update()
	{
		
		// BackKey Con.
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.Quit();
		}
		
		if(loading)
		{
			// Async progress stops at 0.9 until the scene activates, so dividing maps it to 0 to
			// 1; for example, 0.45 shows as 0.5.
			float progress = async.progress / 0.9f;
			progressBar.sliderValue =progress;
		}
	}
}
