/*
 * Sensitivity option button: a mouse click stores Low, Medium or High under Sensitivity, chosen by
 * its Quality field, then returns to MainMenu.
 */
using UnityEngine;

public class Setsensitivity : MonoBehaviour
{
	public GraphicsQuality Quality;



	void OnMouseDown ()
	{
		SetSensitivity();
	}
	
	void SetSensitivity(){
		switch (Quality) {
		case GraphicsQuality.Low:
			PlayerPrefs.SetString("Sensitivity", "Low");
			break;
		case GraphicsQuality.Medium:
			PlayerPrefs.SetString("Sensitivity", "Medium");
			break;			
		case GraphicsQuality.High:
			PlayerPrefs.SetString("Sensitivity", "High");
			break;
		default:
			break;
		}		
		
		Application.LoadLevel ("MainMenu");
	}
}
