/*
 * Resets the stored Minutes value to 0 when its scene starts.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour
{
	void Start ()
	{
		PlayerPrefs.SetInt("Minutes", 0);
	}
	
	void Update ()
	{		
	}
}
