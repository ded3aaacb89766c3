/*
 * On-screen button that calls WeaponManager.NextWeapon for each touch ending over its GUITexture,
 * or on a mouse click in the Windows editor or player.
 */
using UnityEngine;

public class NextWeapon : MonoBehaviour {

	void Update () {
		if (Input.touchCount > 0) {
			foreach (Touch hit in Input.touches) {
				// There is no cooldown here, so two touches ending over the button in one frame
				// switch weapons twice.
				if (hit.phase == TouchPhase.Ended && this.guiTexture.HitTest(hit.position)) {
					GameObject.Find("Weapons").GetComponent<WeaponManager>().NextWeapon();
				}
				
			}
		}
	}
	
	void OnMouseDown() {
		if (Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer) {
			GameObject.Find("Weapons").GetComponent<WeaponManager>().NextWeapon();
		}
	}
}
