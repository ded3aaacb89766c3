using System;
using UnityEngine;

public class GameOver : MonoBehaviour
{
	/// <summary>
	/// startTime is set when the object is created, which is when the 3 second guard begins.
	/// </summary>
	private DateTime startTime = DateTime.Now;

	void Update ()
	{
		if (Input.touchCount > 0) {
			foreach (Touch hit in Input.touches) {
				// Restart is tried for each touch that begins in the same frame, but the time
				// guard still applies.
				if (hit.phase == TouchPhase.Began && this.guiTexture.HitTest (hit.position)) {
					Restart ();
				}
			}
		}
	}

	void OnMouseDown ()
	{
		Restart ();
	}

	void Restart ()
	{
		// wait at least 3 seconds before loading screen
		// so that the player can't accidentally load it again
		if ((DateTime.Now - startTime).TotalSeconds > 3) {
			Application.LoadLevel ("MainMenu");
		}
	}
}
