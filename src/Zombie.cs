/*
 * Drives one zombie. Update removes it one second after death, attacks when a 5-unit forward ray
 * hits the Player (at most once every 800 ms), and otherwise runs Act. Act is a two-state machine
 * that idles until the player is within 20 units and then walks toward the player's Feet child.
 * TakeDamage plays a hit reaction, spawns a Blood prefab, switches to walking and marks death at
 * zero health.
 */
using System;
using UnityEngine;

public class Zombie : MonoBehaviour {
	
	public GameObject Blood;
	
	private float health = 5.0F;
	
	private DateTime lastAttack = DateTime.Now;
	
	private float speed = 3.0f;
	
	private bool dead = false;
	private DateTime timeOfDeath;
	
	private ZombieState state;
	
	public AudioClip AttackSound;
	
	void Start () {
		state = ZombieState.Idle;
		
		// rotate to random angle
		Vector3 rotateAngle = new Vector3(0, UnityEngine.Random.Range(-359, 359), 0);
		// Range with integer arguments excludes the max, so the yaw is a whole number from -359 to
		// 358 degrees.
		transform.Rotate(rotateAngle);
	}
	
	void Update () {
		
		if (dead) {
			// The object stays for at least one second after death, while the fall animation
			// started in TakeDamage plays. The return blocks all other behaviour meanwhile.
			if ((DateTime.Now - timeOfDeath).TotalSeconds >= 1) {
				Destroy(gameObject);
			}
			
			return;	
		}
		
		// if zombie sees the player, do an attack
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(new Ray(transform.position, transform.TransformDirection(Vector3.forward)), out hit, 5)
			&& hit.transform.gameObject.name == "Player") {
			
			if ((DateTime.Now - lastAttack).TotalMilliseconds > 800) {
				lastAttack = System.DateTime.Now;

				if (!animation.IsPlaying("attack1"))
					animation.Play("attack1");
				
				audio.PlayOneShot(AttackSound);
				
				// Damage reaches the player by SendMessage, 1.0 per attack. Returning skips Act,
				// so the zombie stands still on attack frames but keeps walking during the
				// cooldown.
				GameObject.Find("Player").SendMessage("TakeDamage", 1.0F);
				return;
			}
    	}
		
		Act ();
	}
	
	private void Act () {
		
		switch (state) {
		case ZombieState.Idle:
			if (!animation.IsPlaying("idle")) {
				animation.CrossFade("idle", 0.3F);
			}
		
			float distToPlayer = Vector3.Distance(GameObject.Find("Player").transform.position, transform.position);
			// Nothing sets the state back to Idle, so once walking the zombie keeps walking until
			// it dies.
			if (distToPlayer < 20f) {
				state = ZombieState.Walk;
			}
			break;
		case ZombieState.Walk:
			transform.LookAt(GameObject.Find("Player").transform.FindChild("Feet"));
			
			// Forward was just set by LookAt, so the CharacterController moves the zombie toward
			// the Feet child at speed units per second.
			CharacterController controller = GetComponent<CharacterController>();
        	controller.Move(transform.forward * speed * Time.deltaTime);
			
			if (!animation.IsPlaying("walk")) {
				animation.CrossFade("walk", 0.5F);
			}
			break;
		}
	}
	
	public void TakeDamage (float amount) {
		
		// The dead flag stops a corpse from adding a second kill or spawning more blood.
		if (dead)
			return;
		
		// only start the damage animation if it isn't already playing
		if (!gameObject.animation.IsPlaying("hit2")) {
			gameObject.animation.CrossFade("hit2", 0.1F);
		}
		
		GameObject.Instantiate(Blood, transform.position, transform.rotation);
		
		// With health starting at 5, five hits of 1.0 or two hits of 2.5 bring it to zero.
		health -= amount;
		
		// if zombie is idle and gets hurt, walk (attack) player
		if (state == ZombieState.Idle)
			state = ZombieState.Walk;
		
		if (health <= 0) {
			gameObject.animation.CrossFade("fallToFace", 0.1F);
			dead = true;
			
			PlayerManager.KillCount++;
			
			timeOfDeath = System.DateTime.Now;
		}
	}
	
	public bool CanSeeMe () {
		// Only the renderer of child index 1 is tested, so the child order in the prefab matters.
		if (gameObject.transform.GetChild(1).renderer.IsVisibleFrom(Camera.main)) {
			return true;
		}
		
		return false;	
	}
}
