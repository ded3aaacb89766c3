/*
 * Options button: a touch that begins on its GUI texture, or a mouse click on any platform, loads
 * the Options scene.
 */
using UnityEngine;

public class Options : MonoBehaviour
{
	void Update ()
	{
		if (Input.touchCount > 0) {
			foreach(Touch touch in Input.touches) { 
				if(touch.phase == TouchPhase.Began){
					if(this.guiTexture.HitTest(touch.position)){ 
						Application.LoadLevel ("Options");
					}}}
		}
	}
	
	void OnMouseDown ()
	{
		Application.LoadLevel ("Options");
	}
}
