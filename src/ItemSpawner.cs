/*
 * Spawns a batch of random item prefabs as children around this hidden marker when the player is
 * within 200 units. It refills only after every child is gone and Duration minutes have passed
 * since the last batch. The child count is the state that gates spawning, and items that destroy
 * themselves on pickup reduce it.
 */
using UnityEngine;
using System;

public class ItemSpawner : MonoBehaviour {
	
	public GameObject[] Items;
	
	public int Amount = 4;
	
	public int Radius = 3;
	
	public int Duration = 5; // in minutes
	private System.Random random = new System.Random();
	private DateTime lastSpawn = DateTime.Now;
	private int spawnDistance = 200;
	
	void Start () {
		// The marker's own mesh is hidden so that only the spawned items show.
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		
		// Spawning in Start gives an immediate batch when the level opens near the player, without
		// waiting for Duration.
		if (Vector3.Distance(GameObject.Find("Player").transform.position, transform.position) < spawnDistance)
			Spawn ();
	}
	
	void Update () {
		
		float distance = Vector3.Distance(GameObject.Find("Player").transform.position, transform.position);
		if (distance < spawnDistance) {
			
			if (transform.childCount <= 0) {
			
				if ((DateTime.Now - lastSpawn).TotalMinutes > Duration) {
					Spawn ();	
				}
			}
			
		}
	}
	
	private void Spawn () {
		
		if (transform.childCount > 0)
			return;
		
		lastSpawn = System.DateTime.Now;
		
		for (int i=0; i<Amount; i++) {
			
			// Ceil of value*Length, minus one, gives an index in 0..Length-1. Random.value can
			// return exactly 0, so the slot is at least 1.
			int whichItem = Mathf.Max((int)Mathf.Ceil(UnityEngine.Random.value * Items.Length), 1);
			// E.g. with three prefabs, a value of 0.5 gives Ceil(1.5) = 2 and index 1.
			--whichItem;
			
			// Each of the Amount items picks its prefab and offset independently, so duplicates
			// and overlapping spots are possible.
			int leftOrRight = random.Next(0, 2) == 0 ? 1 : -1;
			int frontOrBack =  random.Next(0, 2) == 0 ? 1 : -1;
			
			// Random.Next excludes its upper bound, so with Radius 3 each axis offset is 1 or 2
			// units with a random sign. With Radius 1 the offset is always 0.
			int x = random.Next(Radius / 2, Radius) * leftOrRight; 
			int z = random.Next(Radius / 2, Radius) * frontOrBack;
			
			Vector3 pos = new Vector3(transform.position.x + x, transform.position.y, transform.position.z + z);
			
			GameObject item = Instantiate(Items[whichItem], pos, Quaternion.identity) as GameObject;
			// Parenting the item here is what lets childCount track the items still in the world.
			item.transform.parent = gameObject.transform;
		}
	}
	
	private void DespawnAll () {
		for (int i=0; i<transform.childCount; i++)
			Destroy(transform.GetChild(i).gameObject);
	}
}
