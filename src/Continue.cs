/*
 * Resume button: it removes itself when no save exists, and a tap or Windows click loads the
 * Loading scene.
 */
using UnityEngine;

public class Continue : MonoBehaviour
{
	void Start ()
	{
		// Save writes 1 here; an absent key reads as 0, so the button goes away.
		if (PlayerPrefs.GetInt ("loadgame") == 0) {
			Destroy(this.gameObject);
		} 
	}
	
	void Update ()
	{
		if (Input.touchCount > 0) {
			foreach(Touch touch in Input.touches) { 
				if(touch.phase == TouchPhase.Began){
					if(this.guiTexture.HitTest(touch.position)){ 
						Application.LoadLevel ("Loading");
					}}}
		}
	}
	
	void OnMouseDown ()
	{
		if (Application.platform == RuntimePlatform.WindowsEditor
			|| Application.platform == RuntimePlatform.WindowsPlayer) {
			Application.LoadLevel ("Loading");
		} 
	}
}
