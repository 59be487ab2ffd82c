using UnityEngine;

public class exit : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown fires once per press; Application.Quit does nothing in the editor.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	
	}
}
