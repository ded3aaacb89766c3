/*
 * Plays the attack1 animation when a 5-unit ray along this object's forward axis hits the object
 * named Player, no more than once every 800 ms. It deals no damage and does not move the object.
 */
using System;
using UnityEngine;

public class ZombieAttack : MonoBehaviour 
{
	private DateTime lastAttack = DateTime.Now;
	
	void Start () {
		
	}
	
	void Update () {
		
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(new Ray(transform.position, transform.TransformDirection(Vector3.forward)), out hit, 5)
			&& hit.transform.gameObject.name == "Player") {
			
			// Within 800 ms of the last attack the hit is ignored, and the timestamp is not
			// renewed.
			if ((DateTime.Now - lastAttack).TotalMilliseconds < 800)
				return;
			
			Debug.Log (System.DateTime.Now + " attacking");
			lastAttack = System.DateTime.Now;
			
			gameObject.animation.Play("attack1");
			
    	}
		
	}
}
