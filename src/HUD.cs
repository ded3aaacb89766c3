/*
 * Draws a white text panel in the top-right corner listing health, ammo, kill count and the
 * current weapon name. All values are read from static members of PlayerManager and WeaponManager.
 */
using UnityEngine;

public class HUD : MonoBehaviour {
	void Start () {
	
	}
	
	/// <summary>
	/// OnGUI can run several times per frame, and each call builds the style and loads the font
	/// resource again.
	/// </summary>
	void OnGUI () {		
		GUIStyle style = new GUIStyle();
		style.font = (Font)Resources.Load("American Captain Patrius 02 FRE");
		style.normal.textColor = Color.white;
		
		// The area is flush with the right edge. On a 1280 px screen it spans x 1120 to 1280,
		// starting 10 px down and 200 px tall.
		int width = 160;

		// Make a group in the top right corner of the screen
		GUILayout.BeginArea (new Rect (Screen.width - width, 10, width, 200));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Health: " + PlayerManager.Health, style);
		GUILayout.Label ("Ammo: " + WeaponManager.GetAmmo (), style);
		GUILayout.Label ("Kills: " + PlayerManager.KillCount, style);
		GUILayout.Label (WeaponManager.GetWeaponName (), style);
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}
}
