/*
 * Sets the x scale to the screen's aspect ratio at start; 1920 by 1080 gives about 1.78.
 */
using UnityEngine;

public class scaleGUI : MonoBehaviour {
float screenwidth;
float screenheight;
	// Use this for initialization
	void Start () {
screenwidth=Screen.width;
screenheight=Screen.height;	
Screen.fullScreen=true;
transform.localScale=new Vector3(screenwidth/screenheight,transform.localScale.y,transform.localScale.z);
	
	}
	

}
