using UnityEngine;

/// <summary>
/// Turns the view (tagged Player) by dragging. GamePlayController sends SetRotation when the
/// player switches position.
/// </summary>
public class PlayerController : MonoBehaviour 
{
	public float sensitivity = 1f;
	
	private float rotationX;
	private float rotationY;
	
	void Start () 
	{
		rotationX = transform.rotation.eulerAngles.x;
		rotationY = transform.rotation.eulerAngles.y;
	}
	
	void Update () 
	{
		if(Time.timeScale == 1)
		{
			rotationY = rotationY + Input.GetAxis("Mouse X") * sensitivity;
			rotationX = rotationX - Input.GetAxis("Mouse Y") * sensitivity;
			transform.rotation = Quaternion.Euler(rotationX, rotationY, 0);
		}
	}
	
	// Takes the point's rotation, so that the next drag goes on from there.
	private void SetRotation(GameObject point)
	{
		rotationX = point.transform.rotation.eulerAngles.x;
		rotationY = point.transform.rotation.eulerAngles.y;
	}
}
