using UnityEngine;

/// <summary>
/// Plays this object's audio for a shot.
/// </summary>
public class Gun : MonoBehaviour {
	
	public void Shoot () {
		audio.Play();
	}
}
