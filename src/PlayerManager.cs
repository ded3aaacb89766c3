using System;
using UnityEngine;

public class PlayerManager : MonoBehaviour
{
	public AudioClip Sound_PickupAmmo;
	public AudioClip Sound_PickupBandage;
    /// <summary>
    /// KillCount and Health are static, so they keep their values across scene loads.
    /// </summary>
    public static int KillCount;
    public GameObject[] SpawnLocs;

    public DateTime SpawnTime = DateTime.Now;
	
	public static float Health = 100;

	void Start ()
	{
		// Save writes 1; NewGame writes 0, and a missing key also reads 0.
		if (PlayerPrefs.GetInt("loadgame") == 1) {
			Load ();
		} else {
			Spawn ();
		}
	}
	
	void Update ()
	{
		
	}
	
	void Spawn ()
	{
		// Picks a slot from 1 to Length, then shifts it to a 0-based index; for example, 4 points
		// and a value of 0.6 give Ceil(2.4) = 3, which is index 2. A value of exactly 0 takes slot 1.
		int whichSpawn = Mathf.Max((int)Mathf.Ceil(UnityEngine.Random.value * SpawnLocs.Length), 1);
		whichSpawn--;
		transform.position = SpawnLocs [whichSpawn].transform.position;
		// A new game starts afresh; the statics still hold the last game's values.
		Health = 100;
		KillCount = 0;
		WeaponManager.Ammo_Pistol = 16;
		WeaponManager.Ammo_Revolver = 0;
		WeaponManager.Ammo_AssaultRifle = 0;
	}
	
	public void TakeDamage (float amount)
	{
		
		Health -= amount;
		
		//knockback
		GetComponent<CharacterController> ().Move (transform.forward * -0.5f);
		
		//show blood
		GameObject.Find ("Blood").SendMessage ("ShowBlood");
		
		//dead
		if (Health <= 0) {
			// Clamped at 0 before the GameOver scene loads.
			Health = 0;
			Application.LoadLevel ("GameOver");
		}
	}
	
	public void Save ()
	{
		PlayerPrefs.SetInt ("loadgame", 1);
		PlayerPrefs.SetFloat ("x", transform.position.x);
		PlayerPrefs.SetFloat ("y", transform.position.y);
		PlayerPrefs.SetFloat ("z", transform.position.z);
		PlayerPrefs.SetFloat ("health", Health);
		PlayerPrefs.SetInt ("killCount", KillCount);
		PlayerPrefs.SetString ("ticks", SpawnTime.Ticks.ToString ());
		PlayerPrefs.SetInt ("ammopistol", WeaponManager.Ammo_Pistol);
		PlayerPrefs.SetInt ("ammoak47", WeaponManager.Ammo_AssaultRifle);
		PlayerPrefs.SetInt ("ammorevolver", WeaponManager.Ammo_Revolver);
		// Both flags are cleared first, so a weapon that is no longer held is not restored. The
		// pistol is not stored because WeaponManager.Start adds it.
		PlayerPrefs.SetInt ("hasak47", 0);
		PlayerPrefs.SetInt ("hasrevolver", 0);
		foreach (var w in WeaponManager.Weapons) {
			switch ((Weapon)w) {
			case Weapon.AssaultRifle:
				PlayerPrefs.SetInt("hasak47", 1);
				break;
			case Weapon.Revolver:
				PlayerPrefs.SetInt("hasrevolver", 1);
				break;
			}
		}
	}
	
	void Load ()
	{
		transform.position = new Vector3 (PlayerPrefs.GetFloat ("x"), PlayerPrefs.GetFloat ("y"), PlayerPrefs.GetFloat ("z"));
		Health = PlayerPrefs.GetFloat ("health");
		KillCount = PlayerPrefs.GetInt ("killCount");
		try {
			// A missing or unreadable stored value makes Parse throw; SpawnTime then keeps its
			// construction-time value.
			SpawnTime = new DateTime(long.Parse (PlayerPrefs.GetString ("ticks")));
		} catch (Exception) {}
		WeaponManager.Ammo_Pistol = PlayerPrefs.GetInt ("ammopistol");
		WeaponManager.Ammo_AssaultRifle = PlayerPrefs.GetInt ("ammoak47");
		WeaponManager.Ammo_Revolver = PlayerPrefs.GetInt ("ammorevolver");
		
		// Weapons not yet held are appended after whatever the list already holds, and this order
		// sets the slot order for NextWeapon.
		if (PlayerPrefs.GetInt ("hasak47") == 1 && !WeaponManager.Weapons.Contains(Weapon.AssaultRifle)) {
			WeaponManager.Weapons.Add(Weapon.AssaultRifle);
		}
		if (PlayerPrefs.GetInt ("hasrevolver") == 1 && !WeaponManager.Weapons.Contains(Weapon.Revolver)) {
			WeaponManager.Weapons.Add(Weapon.Revolver);
		}
	}
}
