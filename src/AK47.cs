/*
 * Pickup for the assault rifle. When the object named Player enters the trigger, it grants the
 * weapon and switches weapons if the weapon is not yet owned; otherwise it only reports ammo.
 * Either way it adds 30 rounds, plays the pickup sound and removes itself.
 */
using System;
using UnityEngine;

public class AK47 : MonoBehaviour 
{
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Player") {
			
			// The weapon list decides which message is shown. The ammo is added in both branches.
			if (WeaponManager.Weapons.Contains (Weapon.AssaultRifle)) {
				GameObject.Find ("Message").SendMessage ("ShowMessage", "Found AK47 ammo");
			} else {	
				WeaponManager.Weapons.Add (Weapon.AssaultRifle);
				GameObject.Find ("Weapons").GetComponent<WeaponManager> ().NextWeapon ();
				
				GameObject.Find ("Message").SendMessage ("ShowMessage", "Found AK47");
			}
			
			PlayerManager player = GameObject.Find ("Player").GetComponent<PlayerManager>();
            player.audio.PlayOneShot(player.Sound_PickupAmmo);
			
			WeaponManager.Ammo_AssaultRifle += 30;
			
			Destroy (gameObject);
		}
	}
}
