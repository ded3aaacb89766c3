/*
 * Ammo-only pickup. When the Player enters its trigger, it adds amount (30) rounds to the static
 * rifle count, shows a message, plays the pickup sound and destroys itself.
 */
using UnityEngine;

public class AK47Ammo : MonoBehaviour 
{
    private const int amount = 30;

	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.name == "Player") {
			WeaponManager.Ammo_AssaultRifle += amount;
			GameObject.Find ("Message").SendMessage ("ShowMessage", "Found AK47 ammo");
			
			PlayerManager player = GameObject.Find ("Player").GetComponent<PlayerManager>();
            player.audio.PlayOneShot(player.Sound_PickupAmmo);
			
			Destroy (gameObject);
		}
	}
}
