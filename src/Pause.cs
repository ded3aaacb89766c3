/*
 * Pause button. A tap starting on it, or a Windows click, sets Time.timeScale to 0 and shows the
 * PauseMenu object, which Start finds and hides.
 */
using UnityEngine;

public class Pause : MonoBehaviour {
	
	private GameObject pauseObject;
	
	void Start () {
		// GameObject.Find only returns active objects, so PauseMenu must be active when this Start
		// runs.
		pauseObject = GameObject.Find ("PauseMenu");
		pauseObject.SetActiveRecursively(false);
	}
	
	void Update () {
		
		if (Input.touchCount > 0) {
			foreach (Touch hit in Input.touches) {
				if (hit.phase == TouchPhase.Began && this.guiTexture.HitTest(hit.position)) {
					// A time scale of 0 stops deltaTime-driven motion, but the DateTime-based
					// timers in other scripts keep running.
					Time.timeScale = 0;
					pauseObject.SetActiveRecursively(true);
				}
			}
		}
	}

	void OnMouseDown() {
		if (Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer) {
			Time.timeScale = 0;
			pauseObject.SetActiveRecursively(true);
		}
	}
}
