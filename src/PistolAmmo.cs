/*
 * When the Player object enters its trigger, adds 16 to the shared pistol ammo, shows a message,
 * plays the ammo sound and self-destructs.
 */
using UnityEngine;

public class PistolAmmo : MonoBehaviour {
	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "Player"){
			WeaponManager.Ammo_Pistol += 16; //add ammo
			GameObject.Find("Message").SendMessage("ShowMessage", "Found pistol ammo"); //show message
			PlayerManager pm = GameObject.Find("Player").GetComponent<PlayerManager>();
			pm.audio.PlayOneShot(pm.Sound_PickupAmmo);
			Destroy(this.gameObject); //destroy object
		}
	}
}
