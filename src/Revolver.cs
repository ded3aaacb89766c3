/*
 * Revolver pickup for the Player: grants the weapon once, otherwise just ammo.
 */
using System;
using UnityEngine;

public class Revolver : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Player") {
			if(WeaponManager.Weapons.Contains(Weapon.Revolver)){
				GameObject.Find ("Message").SendMessage ("ShowMessage", "Found Magnum ammo"); //show message
			}else{
				WeaponManager.Weapons.Add(Weapon.Revolver);
				// NextWeapon advances one slot; it reaches the appended revolver only if the
				// previously last weapon was selected.
				GameObject.Find("Weapons").GetComponent<WeaponManager>().NextWeapon();
				GameObject.Find ("Message").SendMessage ("ShowMessage", "Found Magnum"); //show message
			}
			PlayerManager pm = GameObject.Find("Player").GetComponent<PlayerManager>();
			pm.audio.PlayOneShot(pm.Sound_PickupAmmo);
			WeaponManager.Ammo_Revolver += 6; 
			Destroy (this.gameObject); 
		}
	}
}
