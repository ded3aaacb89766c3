/*
 * Billboard for a flat mesh. Start squashes it to near-zero depth and hides it. Once the player is
 * within 200 units, each frame copies the player's rotation, forces a negative Y scale and shows
 * the mesh.
 */
using UnityEngine;

public class FacePlayer : MonoBehaviour {
	
	private Transform target;
	
	void Start () {
		
		Vector3 scale = gameObject.transform.localScale;
		scale.z = 0.00001f;
		gameObject.transform.localScale = scale;
		
		target = GameObject.Find("Player").transform;
		
		gameObject.GetComponent<MeshRenderer>().enabled = false;
	}
	
	void Update () {
		// Beyond 200 units nothing changes here, so a mesh already shown stays enabled with its
		// last rotation.
		if (Vector3.Distance(target.position, transform.position) > 200)
			return;
		
		gameObject.transform.rotation = GameObject.Find("Player").transform.rotation;
		
		Vector3 scale = gameObject.transform.localScale;
		// Taking Abs and then negating keeps the flip stable instead of toggling it every Update.
		scale.y = -Mathf.Abs(scale.y);
		gameObject.transform.localScale = scale;
		
		gameObject.GetComponent<MeshRenderer>().enabled = true;
	}
}
