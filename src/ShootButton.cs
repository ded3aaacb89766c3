/*
 * Fire button that calls WeaponManager.Shoot on the object named Weapons.
 */
using UnityEngine;

public class ShootButton : MonoBehaviour {

	void Update () {
		if (Input.touchCount > 0) {
			foreach (Touch hit in Input.touches) {
				// No touch phase is checked, so Shoot is called on every frame a finger rests on
				// the button, once per such touch.
				if (this.guiTexture.HitTest(hit.position)) {
					GameObject.Find("Weapons").GetComponent<WeaponManager>().Shoot();
				}
			}
		}
	}
	
	void OnMouseDown() {
		if (Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer) {
			GameObject.Find("Weapons").GetComponent<WeaponManager>().Shoot();
		}
	}
}
