/*
 * Trigger pickup: when the Player object enters, it shows "Found " plus Name, plays the bandage
 * sound and destroys itself.
 */
using UnityEngine;

public class Junk : MonoBehaviour {
	public string Name;

	private void OnTriggerEnter(Collider other){
		if (other.gameObject.name == "Player"){
			GameObject.Find ("Message").SendMessage ("ShowMessage", "Found " + Name);
			PlayerManager pm = GameObject.Find("Player").GetComponent<PlayerManager>();
			pm.audio.PlayOneShot(pm.Sound_PickupBandage);
			Destroy(this.gameObject);
		}
	}
}
