/*
 * Health pickup that adds 20 to the static player health, capped at 100, then plays a sound, shows
 * a message and destroys itself.
 */
using UnityEngine;

public class Bandages : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		
		// At full health the bandage stays in the world and can be collected later.
		if (PlayerManager.Health >= 100F) {
			return;	
		}
		
		if (other.gameObject.name == "Player") {
			PlayerManager.Health += 20F;
			// Clamp, e.g. 90 + 20 = 110 becomes 100.
			if (PlayerManager.Health >= 100) {
				PlayerManager.Health = 100;
			}
			
			PlayerManager player = GameObject.Find ("Player").GetComponent<PlayerManager>();
            player.audio.PlayOneShot(player.Sound_PickupBandage);
			
			GameObject.Find ("Message").SendMessage ("ShowMessage", "Found bandages");
			
			Destroy (gameObject);
		}
	}
}
