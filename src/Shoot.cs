/*
 * Holds firing, empty-ammo sound and hit-effect references; its Start and Update are empty.
 */
using System;
using UnityEngine;

public class Shoot : MonoBehaviour
{
	public AudioClip HandgunSound;
	public AudioClip NoAmmo;
	
	public Transform BulletHitEffect;

    private DateTime lastShot = DateTime.Now;

	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
