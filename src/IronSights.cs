/*
 * Moves the weapon model between a hip and an aim position and zooms the main camera. Aim halves
 * the field of view, hides the crosshair, starts the slide toward AimPosition and turns the player
 * and camera toward the nearest Zombie-tagged object in range. Release restores the zoom and
 * crosshair and slides the model back. Update moves the model along curVect, the offset captured
 * when the current move began.
 */
using UnityEngine;

public class IronSights : MonoBehaviour {

    public Vector3 HipPosition;
    public Vector3 AimPosition;
    /// <summary>
    /// Full offset from where the model stood when Aim or Release was called to its target. It is
    /// zero before the first call, so until then Update's snap test fails and the model stays put.
    /// </summary>
    private Vector3 curVect;
    private bool aiming;

    private float startFOV;
    private float aimFOV;
    private float aimSpeed = 0.35F;

    void Start () {
        startFOV = Camera.main.fieldOfView;
        // E.g. a 60 degree starting view gives a 30 degree aiming view.
        aimFOV = startFOV / 2.0F;
    }

	void Update () {
		if (aiming) {
            // A step of vector/0.35 per second covers the full distance in about 0.35 s. It snaps
            // once the remaining gap is smaller than one step.
            if (Mathf.Abs(Vector3.Distance(transform.localPosition, AimPosition)) < (curVect.magnitude / aimSpeed) * Time.deltaTime) {
                transform.localPosition = AimPosition;
            }
            else {
                transform.localPosition += (curVect / aimSpeed) * Time.deltaTime;
            }
        }
        else if (Mathf.Abs(Vector3.Distance(transform.localPosition, HipPosition)) < (curVect.magnitude / aimSpeed) * Time.deltaTime) {
            transform.localPosition = HipPosition;
        }
        else {
            transform.localPosition += (curVect / aimSpeed) * Time.deltaTime;
        }

	}

    public void Aim() {
        Debug.Log (System.DateTime.Now + " aiming");
        GameObject.Find("Crosshair").GetComponent<GUITexture>().enabled = false;
        Camera.main.fieldOfView = aimFOV;

        // Repeated Aim calls while already aiming keep the original curVect, so the slide speed
        // does not change mid-move. The zoom and auto-turn still run on every call.
        if (!aiming) {
            aiming = true;
            curVect = AimPosition - transform.localPosition;
        }
		
		GameObject closestEnemy = FindClosestEnemy();
		if (closestEnemy != null) {
			GameObject p = GameObject.Find ("Player");
			// Keeping the player's own height makes the player turn only about the vertical axis.
			// The camera instead aims 1 unit above the enemy's position.
			Vector3 look = new Vector3(closestEnemy.transform.position.x, 
									   p.transform.position.y, 
					   				   closestEnemy.transform.position.z);
			p.transform.LookAt(look);
			Camera.main.transform.LookAt(new Vector3(closestEnemy.transform.position.x, 
													 closestEnemy.transform.position.y + 1.0F, 
													 closestEnemy.transform.position.z));
		} 

    }

    public void Release() {
		Debug.Log ("Releasing");
        GameObject.Find("Crosshair").GetComponent<GUITexture>().enabled = true;
        Camera.main.fieldOfView = startFOV;
        aiming = false;

        // The vector is taken from the model's current spot, so a release during the aim slide
        // returns from wherever the model stands.
        curVect = HipPosition - transform.localPosition;
    }
	
	private GameObject FindClosestEnemy() {
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Zombie");
		GameObject closest = null;
		float dist = Mathf.Infinity;
		Vector3 position = GameObject.Find ("Player").transform.position;
		
		foreach(GameObject e in enemies) {
			Vector3 diff = e.transform.position - position;
			// Squared distances avoid square roots. The 1500 limit admits only enemies within
			// about 38.7 units of the player, and the method returns null when none qualify.
			float curDist = diff.sqrMagnitude;
			
			if (curDist < dist && curDist < 1500) {
				closest = e;
				dist = curDist;
			}
		}
		
		return closest;
	}
}
