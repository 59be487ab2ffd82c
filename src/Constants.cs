/*
 * Holds the current stage and level as static values and loads them from PlayerPrefs. A saved
 * value of 0, or no saved value at all, is first stored as 1.
 */
using UnityEngine;
public class Constants : MonoBehaviour
{
	public static int StageNo=1,LevelNo=1;

	 static public void SetStageAndLevelNumber()
		{
		if(PlayerPrefs.GetInt("StageNo")==0)
		{
			PlayerPrefs.SetInt("StageNo",1);
			StageNo=PlayerPrefs.GetInt("StageNo");
		}
		else
		{
			StageNo=PlayerPrefs.GetInt("StageNo");
		}
		
		if(PlayerPrefs.GetInt("LevelNo")==0)
		{
			PlayerPrefs.SetInt("LevelNo",1);
			LevelNo=PlayerPrefs.GetInt("LevelNo");
		}
		else
		{
			LevelNo=PlayerPrefs.GetInt("LevelNo");
		}
	}

}
