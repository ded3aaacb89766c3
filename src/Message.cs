/*
 * Shows one line of on-screen text for 2 seconds. Other scripts reach it with
 * SendMessage("ShowMessage", text) on the object named Message.
 */
using System;
using UnityEngine;

public class Message : MonoBehaviour
{
	private GUIText guiText;
	private DateTime lastMessage = DateTime.Now;

	void Start ()
	{
		guiText = GetComponent<GUIText> ();
		guiText.enabled = false;
	}

	void Update ()
	{
		if (guiText.enabled) {
			// show message for 2 seconds
			if ((DateTime.Now - lastMessage).TotalSeconds > 2) {
				guiText.enabled = false;
			}
		}
	}

	public void ShowMessage (string message)
	{
		guiText.enabled = true;
		guiText.text = message;
		
		// A new message replaces the old text and restarts the 2-second timer.
		lastMessage = DateTime.Now;
	}
}
