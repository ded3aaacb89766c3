/*
 * Intermediate scene that immediately loads GameScene when it starts.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{
	void Start ()
	{
		Application.LoadLevel("GameScene");
	}
}
