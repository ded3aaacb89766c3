/*
 * Quit button. A tap starting on it, or a Windows click, saves through the Player's PlayerManager
 * and then loads the MainMenu scene.
 */
using UnityEngine;

public class Quit : MonoBehaviour
{
	void Update ()
	{
		if (Input.touchCount > 0) {
			foreach (Touch hit in Input.touches) {
				if (hit.phase == TouchPhase.Began && this.guiTexture.HitTest (hit.position)) {
					QuitGame ();
				}
			}
		}
	}

	void OnMouseDown ()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor ||
		    Application.platform == RuntimePlatform.WindowsPlayer) {
			QuitGame ();
		}
	}
	
	void QuitGame ()
	{
		PlayerManager pm = GameObject.Find ("Player").GetComponent<PlayerManager>();
		// Saving happens before LoadLevel, which replaces the current scene and its Player object.
		pm.Save();
		
		Application.LoadLevel ("MainMenu");
	}
}
