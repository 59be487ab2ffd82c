using UnityEngine;

/// <summary>
/// Shows the selected weapon and fires it along the Player's line of sight. GamePlayController
/// sends it Shoot, StopShoot, Zoom, ChangeWeapon, DisableZoom and SelectedWeaponUpdate.
/// </summary>
public class WeaponManager : MonoBehaviour 
{
	public GameObject[] weapons;
	public GameObject rocketLauncher;
	public float timeBetweenShots = 0.2f;
	public float zoomedFieldOfView = 30f;
	
	private int selectedWeapon;
	private bool shooting;
	private float timer;
	private bool zoomed;
	private float normalFieldOfView;
	
	void Start () 
	{
		normalFieldOfView = Camera.main.fieldOfView;
		SelectedWeaponUpdate(0);
	}
	
	void Update () 
	{
		if(shooting && Time.timeScale == 1)
		{
			timer = timer + Time.deltaTime;
			if(timer > timeBetweenShots)
			{
				timer = 0;
				Fire();
			}
		}
	}
	
	private void Shoot()
	{
		shooting = true;
		timer = 0;
		if(Time.timeScale == 1)
			Fire();
	}
	
	private void StopShoot()
	{
		shooting = false;
	}
	
	private void ChangeWeapon()
	{
		SelectedWeaponUpdate((selectedWeapon + 1) % weapons.Length);
	}
	
	// GamePlayController reads SelectedWeaponOfPlayer back to remember each player's weapon.
	private void SelectedWeaponUpdate(int weaponNo)
	{
		selectedWeapon = weaponNo;
		for(int i = 0; i < weapons.Length; i++)
		{
			weapons[i].SetActive(i == selectedWeapon);
		}
		PlayerPrefs.SetInt("SelectedWeaponOfPlayer", selectedWeapon);
	}
	
	private void Zoom()
	{
		zoomed = !zoomed;
		if(zoomed)
			Camera.main.fieldOfView = zoomedFieldOfView;
		else
			Camera.main.fieldOfView = normalFieldOfView;
	}
	
	private void DisableZoom()
	{
		zoomed = false;
		Camera.main.fieldOfView = normalFieldOfView;
	}
	
	/// <summary>
	/// The first collider on the ray gets the damage message that ApplyDamageToRoot and
	/// EnemyControllerTank take.
	/// </summary>
	void Fire()
	{
		Transform player = GameObject.FindGameObjectWithTag("Player").transform;
		RaycastHit hit;
		if(Physics.Raycast(player.position, player.forward, out hit))
		{
			if(weapons[selectedWeapon] == rocketLauncher)
				hit.collider.gameObject.SendMessage("GetDamageByRocket", SendMessageOptions.DontRequireReceiver);
			else
				hit.collider.gameObject.SendMessage("GetDamage", SendMessageOptions.DontRequireReceiver);
		}
	}
}
