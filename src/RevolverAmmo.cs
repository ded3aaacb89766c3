/*
 * When the Player object enters its trigger, adds 6 to the shared revolver ammo, shows a message,
 * plays the ammo sound and self-destructs.
 */
using UnityEngine;

public class RevolverAmmo : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Player") {
			WeaponManager.Ammo_Revolver += 6; 
			GameObject.Find ("Message").SendMessage ("ShowMessage", "Found magnum ammo"); 
			PlayerManager pm = GameObject.Find("Player").GetComponent<PlayerManager>();
			pm.audio.PlayOneShot(pm.Sound_PickupAmmo);
			Destroy (this.gameObject); 
		}
	}
}
