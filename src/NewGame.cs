/*
 * New-game button: it restores normal time scale, and a tap or Windows click clears loadgame and
 * loads Loading.
 */
using UnityEngine;

public class NewGame : MonoBehaviour
{
	void Start ()
	{
		Time.timeScale = 1;
	}
	
	void Update ()
	{
		if (Input.touchCount > 0) {
			foreach(Touch touch in Input.touches) { 
				if(touch.phase == TouchPhase.Began){
					if(this.guiTexture.HitTest(touch.position)){ 
						// With the flag at 0, PlayerManager spawns fresh instead of loading the
						// save.
						PlayerPrefs.SetInt("loadgame", 0);
						Application.LoadLevel ("Loading");
					}}}
		}
	}
	
	void OnMouseDown ()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.WindowsPlayer) {
			PlayerPrefs.SetInt("loadgame", 0);
			Application.LoadLevel ("Loading");
		} 
	}
}
