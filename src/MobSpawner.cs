/*
 * Spawns waves of Zombie-tagged mobs around this hidden marker while the player is within 150
 * units, and destroys them all once the player is farther than 200. Between 150 and 200 it leaves
 * them alone. A new wave needs Duration minutes since the last attempt and no children left.
 */
using UnityEngine;
using System;

public class MobSpawner : MonoBehaviour {
	
	public GameObject[] Mobs;
	
	public int Amount = 4;
	
	public int Radius = 10;
	
	public int Duration = 1; // in minutes
	private System.Random random = new System.Random();
	private DateTime lastSpawn = DateTime.Now;
	
	void Start () {
		
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		
		if (Vector3.Distance(GameObject.Find("Player").transform.position, transform.position) < 150)
			Spawn ();
	}
	
	void Update () {
		
		float distance = Vector3.Distance(GameObject.Find("Player").transform.position, transform.position);
		if (distance < 150) {
			
			if ((DateTime.Now - lastSpawn).TotalMinutes > Duration) {
				Spawn ();	
			}
			
		} else if (distance > 200) {
			DespawnAll ();	
		}
	}
	
	private void Spawn () {
			
		// The timestamp is set before the child check, so a skipped attempt also restarts the
		// wait. After the last zombie dies, a new wave can take up to another full Duration.
		lastSpawn = System.DateTime.Now;
		
		if (transform.childCount != 0) // kill all zombies before spawning new ones
			return;
		
		Debug.Log (System.DateTime.Now + " spawning mobs");
		
		for (int i=0; i<Amount; i++) {
			
			int whichMob = Mathf.Max((int)Mathf.Ceil(UnityEngine.Random.value * Mobs.Length), 1);
			// Same index mapping as the item spawner, e.g. with four prefabs a value of 0.8 gives
			// Ceil(3.2) = 4 and index 3.
			--whichMob;
			
			int leftOrRight = random.Next(0, 2) == 0 ? 1 : -1;
			int frontOrBack =  random.Next(0, 2) == 0 ? 1 : -1;
			
			// With Radius 10, each axis offset is 5 to 9 units with a random sign.
			int x = random.Next(Radius / 2, Radius) * leftOrRight; 
			int z = random.Next(Radius / 2, Radius) * frontOrBack;
			
			Vector3 pos = new Vector3(transform.position.x + x, transform.position.y, transform.position.z + z);
			
			GameObject zombie = Instantiate(Mobs[whichMob], pos, transform.rotation) as GameObject;
			zombie.transform.parent = gameObject.transform;
			// The tag lets IronSights find these objects as aim targets.
			zombie.tag = "Zombie";
			
		}
	}
	
	private void DespawnAll () {
		// Destroy takes effect after the frame's updates, so childCount stays fixed during this
		// loop and every child is reached.
		for (int i=0; i<transform.childCount; i++)
			Destroy(transform.GetChild(i).gameObject);
	}
}
