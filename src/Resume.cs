/*
 * Resume button that reverses Pause. A tap starting on it, or a Windows click, restores
 * Time.timeScale to 1 and hides the PauseMenu object.
 */
using UnityEngine;

public class Resume : MonoBehaviour {
	
	private GameObject pauseObject;
	
	void Start () {
		// Find returns only active objects, so this reference is set only if PauseMenu is active
		// when this Start runs.
		pauseObject = GameObject.Find ("PauseMenu");
	}
	
	void Update () {
		
		if (Input.touchCount > 0) {
			foreach (Touch hit in Input.touches) {
				if (hit.phase == TouchPhase.Began && 
				    this.guiTexture.HitTest(hit.position)) {
					// A time scale of 1 restores normal deltaTime, so motion driven by it
					// continues.
					Time.timeScale = 1;
					pauseObject.SetActiveRecursively(false);
				}
			}
		}
	}
	
	void OnMouseDown() {
		if (Application.platform == RuntimePlatform.WindowsEditor ||
				Application.platform == RuntimePlatform.WindowsPlayer) {
			Time.timeScale = 1;
			pauseObject.SetActiveRecursively(false);
		}
	}
}
