/*
 * On-screen aim button. A touch ending over its GUITexture, or a mouse click on Windows, calls
 * WeaponManager.Aim on the object named Weapons.
 */
using UnityEngine;

public class AimButton : MonoBehaviour {
	
	private System.DateTime lastAim = System.DateTime.Now;
	
	void Start () {
	
	}
	
	void Update () {
		if (Input.touchCount > 0) {
			foreach (Touch hit in Input.touches) {
				if (hit.phase == TouchPhase.Ended) {
					if (this.guiTexture.HitTest(hit.position)) {
						// Taps are debounced, so an Aim within 1000 ms of the last one is ignored.
						// The return stops any other touches in the same frame from being checked.
						if ((System.DateTime.Now - lastAim).TotalMilliseconds > 1000) {
							lastAim = System.DateTime.Now;
							GameObject.Find("Weapons").GetComponent<WeaponManager>().Aim();
							return;
						}
					}
				}

			}
		}
		
	}
	
	void OnMouseDown() {
		// Mouse clicks skip the 1000 ms debounce and count only in the Windows editor or player.
		if (Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer) {
			GameObject.Find("Weapons").GetComponent<WeaponManager>().Aim();
		}
	}
}
