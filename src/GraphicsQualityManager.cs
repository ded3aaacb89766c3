/*
 * Sets camera far-clip and fog-end distances from the stored quality at scene start, enabling
 * Ambience audio for high.
 */
using System;
using UnityEngine;

public class GraphicsQualityManager : MonoBehaviour
{
	void Start ()
	{
		string quality = PlayerPrefs.GetString("Quality").ToLower();
		float fogEnd = RenderSettings.fogEndDistance; 
		float frustrum = Camera.main.farClipPlane;
		// Lowercasing lets SetGraphics' "High" match; empty counts as high, and unknown values
		// keep the current distances.
		if (quality == string.Empty
			|| quality == "high") {
			frustrum = 200;
			fogEnd = 300;
			GameObject.Find("Ambience").GetComponent<AudioSource>().enabled = true;
		} else if (quality == "medium") {
			frustrum = 100;
			fogEnd = 150;
		} else if (quality == "low") {
			frustrum = 50;
			fogEnd = 70;
		}		
		RenderSettings.fogEndDistance = fogEnd;
		Camera.main.farClipPlane = frustrum;
	}

	void Update ()
	{
	}
}
