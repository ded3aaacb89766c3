/*
 * Brief blood overlay. ShowBlood enables the GUITexture with a random mirroring, and Update hides
 * it again once 125 ms have passed.
 */
using UnityEngine;

public class Blood : MonoBehaviour {
	
	private GUITexture guiTexture;
	private System.DateTime lastBlood = System.DateTime.Now;
	
	void Start () {
		guiTexture = GetComponent<GUITexture>();
		guiTexture.enabled = false;
	}
	
	void Update () {
		if (guiTexture.enabled) {
			// show blood for 1/8th of a second
			if ((System.DateTime.Now - lastBlood).TotalMilliseconds > 125) {
				guiTexture.enabled = false;
			}
		}
	}
	
	public void ShowBlood() {
		System.Random rand = new System.Random();
		
		int whichSide = rand.Next(0, 2); // 0 = left, 1 = right
		int whichTop = rand.Next(0, 2); // 0 = top, 1 = bottom
		
		guiTexture.enabled = true;
		
		// A scale of -1 on an axis mirrors the texture, so the two coin flips give four
		// orientations, e.g. x = -1 and y = 1 when whichSide is 1 and whichTop is 0.
		Vector3 scale = transform.localScale;
		scale.x = whichSide == 1 ? -1 : 1;
		scale.y = whichTop == 1 ? -1 : 1;
		transform.localScale = scale;
		
		// Resetting the timestamp restarts the 125 ms window, so repeated hits keep the overlay
		// visible.
		lastBlood = System.DateTime.Now;
	}
}
