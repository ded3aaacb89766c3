using System;
using System.Collections;
using UnityEngine;

public class WeaponManager : MonoBehaviour
{
	public static int Ammo_Pistol = 16;
	public static int Ammo_Revolver = 0;
	public static int Ammo_AssaultRifle = 0;
	
	/// <summary>
	/// Static, so owned weapons persist across scene loads; SelectedWeapon reads from this list.
	/// </summary>
	public static ArrayList Weapons = new ArrayList();
	private static int SelectedWeaponIndex = 0;
    private DateTime lastShot = DateTime.Now;
	private bool aiming;


	public Transform BulletHitEffect;
	public AudioClip NoAmmo;
	
	public void Start(){
		// Must run before SelectWeapon, because SelectedWeapon indexes this list. The list outlives
		// the scene, so the pistol is added only once.
		if (!Weapons.Contains(Weapon.Pistol))
			Weapons.Add(Weapon.Pistol);

		SelectWeapon(SelectedWeapon);
	}
	
	void Update ()
	{

		// Releasing the right mouse button toggles aim on Windows only; other platforms must call
		// Aim directly.
		if (Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.WindowsPlayer) {
			//aiming with right mousebutton
			if (Input.GetMouseButtonUp(1)) { Aim(); }
		}
		
		if(Application.platform == RuntimePlatform.WindowsPlayer){
			if (Input.GetKeyDown (KeyCode.Escape)) {
				Application.Quit();
			}
		}
	}

    /// <summary>
    /// Fires only after more milliseconds than GetWeaponSpeed have passed; for example, the
    /// pistol's 500 ms allows about two shots a second.
    /// </summary>
    public void Shoot() {
		//fire only if the time passed since last shot > firerate
        if ((DateTime.Now - lastShot).TotalMilliseconds > GetWeaponSpeed(SelectedWeapon))  {
             // Set before the ammo check, so clicks on an empty weapon are rate-limited too.
             lastShot = DateTime.Now;
            //check ammo, play sound accordingly
            if (GetAmmo() <= 0) {
                audio.PlayOneShot(NoAmmo);
            }
            else {
                //decrease ammo
                UseAmmo();

                //play sound, create muzzle flash and recoil
                GetCurrentWeaponObject().GetComponent<Gun>().Shoot();
                GetCurrentWeaponObject().SendMessage("Recoil");

                //cast ray
                RaycastHit hit;

                // The ray starts at the camera and points straight ahead, limited to the weapon's
                // range.
                var ray = new Ray(Camera.main.transform.position, Camera.main.transform.TransformDirection(Vector3.forward));
                if (Physics.Raycast(ray, out hit, GetWeaponRange(SelectedWeapon))) {
                    // Zombies receive TakeDamage, and other surfaces get the hit effect, so hits
                    // on zombies spawn no effect.
                    if (hit.transform.gameObject.tag == "Zombie")
                    {
                        //applying damage
                        hit.transform.gameObject.SendMessage("TakeDamage", GetWeaponDamage(SelectedWeapon));
                        Debug.Log("Zombie hit!");
                    }
                    else {
                        //creating bullet hit effect
                        Instantiate(BulletHitEffect, hit.point, Quaternion.identity);
                    }
                }
            }
        }
	}

	
	/// <summary>
	/// Toggles between Aim and Release on the current weapon's IronSights.
	/// </summary>
	public void Aim(){
		if(!aiming){
			aiming = true;
			GetCurrentWeaponObject().GetComponent<IronSights>().Aim();
		}else{
			aiming = false;
			GetCurrentWeaponObject().GetComponent<IronSights>().Release();			
		}
	}
	
	
	///returns the current weapon (pistol, revolver, ak-47)
	private GameObject GetCurrentWeaponObject ()
	{
		//assuming only the current weapon is active:
		switch (SelectedWeapon) {
		// Child names must match the ones SelectWeapon activates; an unknown weapon gives null.
		case Weapon.Pistol:
			return transform.FindChild ("Handgun").gameObject;
		case Weapon.AssaultRifle:
			return transform.FindChild ("AK47").gameObject;
		case Weapon.Revolver:
			return transform.FindChild ("Revolver").gameObject;			
		default:
			return null;			
		}
	}
	
	public static Weapon SelectedWeapon{
		get{ 
			// Requires a non-empty list and an index inside it.
			return (Weapon)Weapons[SelectedWeaponIndex];
		}
	}
	
	public void SelectWeapon (Weapon weapon)
	{
		// Every child is deactivated first so that only the chosen weapon stays active.
		for (var i = 0; i < transform.childCount; i++) {
			transform.GetChild(i).gameObject.SetActiveRecursively(false);
		}
		
		switch (weapon) {
		case Weapon.Pistol:
			transform.FindChild("Handgun").gameObject.SetActiveRecursively(true);
			break;
		case Weapon.AssaultRifle:
			transform.FindChild("AK47").gameObject.SetActiveRecursively(true);
			break;
		case Weapon.Revolver:
			transform.FindChild("Revolver").gameObject.SetActiveRecursively(true);
			break;			
		default:
			break;
		}
	}

	public void NextWeapon(){
		SelectedWeaponIndex++;
		// Wraps to the first weapon after the last.
		if(SelectedWeaponIndex >= Weapons.Count){ SelectedWeaponIndex = 0; }
		SelectWeapon(SelectedWeapon);
	}

	///returns the firerate of a specified weapon
	public static float GetWeaponSpeed (Weapon weapon)
	{
		//depends on cases
		switch (weapon) {
		// Values are milliseconds between shots: 500 for the pistol, 1000 for the revolver and 100
		// for the rifle.
		case Weapon.Pistol:
			return 500f;
		case Weapon.Revolver:
			return 1000f;
		case Weapon.AssaultRifle:
			return 100f;
		default:
			return 100f;
		}
	}

	///returns the damage of a specified weapon
	public static float GetWeaponDamage (Weapon weapon)
	{
		switch (weapon) {
		case Weapon.Pistol:
			return 1f;
		case Weapon.Revolver:
			// The revolver does 2.5 times the pistol's damage.
			return 2.5f;
		case Weapon.AssaultRifle:
			return 1f;
		default:
			return 1f;
		}
	}


	///returns range of a specified weapon
	public static float GetWeaponRange (Weapon weapon)
	{
		switch (weapon) {
		case Weapon.Revolver:
			return 40f;
		case Weapon.Pistol:
			return 40f;
		default:
			// Every weapon other than the pistol and revolver reaches 100 units.
			return 100f;
		}
	}
	///returns the ammo of the current weapon
	public static int GetAmmo ()
	{
		switch (WeaponManager.SelectedWeapon) {
		case Weapon.Revolver:
			return Ammo_Revolver;
		case Weapon.Pistol:
			return Ammo_Pistol;
		case Weapon.AssaultRifle:
			return Ammo_AssaultRifle;
		default:
			return 0;
		}
	}
	
	///returns the name of the current weapon
	public static string GetWeaponName ()
	{
		switch (WeaponManager.SelectedWeapon) {
		case Weapon.Pistol:
			return "G17";
		case Weapon.Revolver:
			return "Magnum";
		case Weapon.AssaultRifle:
			return "AK-47";
		default:
			return "None";
		}
	}
	
	///decreases ammunition of the current weapon
	public static void UseAmmo ()
	{
		// Only the selected weapon's pool drops; Shoot checks GetAmmo first, so firing never takes
		// it below zero.
		switch (WeaponManager.SelectedWeapon) {
		case Weapon.Pistol:
			Ammo_Pistol--;
			break;
		case Weapon.Revolver:
			Ammo_Revolver--;
			break;
		case Weapon.AssaultRifle:
			Ammo_AssaultRifle--;
			break;			
		default:
			break;
		}
	}
}
