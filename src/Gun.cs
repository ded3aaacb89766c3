using UnityEngine;

/// <summary>
/// Plays this object's audio for a shot.
/// </summary>
public class Gun : MonoBehaviour {
	
	public void Shoot () {
		audio.Play();
	}
	
	/// <summary>
	/// Plays this object's animation, whose default clip is the recoil.
	/// </summary>
	public void Recoil () {
		animation.Play();
	}
}
