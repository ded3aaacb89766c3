using UnityEngine;

public class HUD : MonoBehaviour {
	void Start () {
	
	}
	
	void OnGUI () {		
		GUIStyle font = new GUIStyle();
		// The font is loaded from Resources and a new style is built on every OnGUI call, which
		// runs several times per frame.
		font.font = (Font)Resources.Load("American Captain Patrius 02 FRE");
		font.normal.textColor = Color.white;
		
		int width = 160;

		// Make a group in the top right corner of the screen
		GUILayout.BeginArea (new Rect (Screen.width - width, 10, width, 200));
		GUILayout.BeginVertical ();
		GUILayout.Label ("Health: " + PlayerManager.Health, font);
		GUILayout.Label ("Ammo: " + WeaponManager.GetAmmo (), font);
		GUILayout.Label ("Kills: " + PlayerManager.KillCount, font);
		GUILayout.Label (WeaponManager.GetWeaponName (), font);
		GUILayout.EndVertical ();
		GUILayout.EndArea ();
	}
}
