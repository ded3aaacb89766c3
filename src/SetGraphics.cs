/*
 * Quality option button: a tap or click stores its Quality as Low, Medium or High under Quality,
 * read by GraphicsQualityManager, then returns to MainMenu.
 */
using UnityEngine;

public class SetGraphics : MonoBehaviour
{
	public GraphicsQuality Quality;
	
	void Update ()
	{
		if (Input.touchCount > 0) {
			foreach(Touch touch in Input.touches) { 
				if(touch.phase == TouchPhase.Began){
					if(this.guiTexture.HitTest(touch.position)){ 
						SetQuality();
					}}}
		}
	}
	
	void OnMouseDown ()
	{
		SetQuality();
	}

	void SetQuality(){
		switch (Quality) {
		case GraphicsQuality.Low:
			PlayerPrefs.SetString("Quality", "Low");
			break;
		case GraphicsQuality.Medium:
			PlayerPrefs.SetString("Quality", "Medium");
			break;			
		case GraphicsQuality.High:
			PlayerPrefs.SetString("Quality", "High");
			break;
		// Any other enum value stores nothing, but the menu is still loaded.
		default:
			break;
		}		
		
		Application.LoadLevel ("MainMenu");
	}
}
