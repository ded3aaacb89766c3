/*
 * Rotates this object from touch drags on the right-hand part of the screen, yawing when axes is
 * MouseX and pitching otherwise. Start scales both sensitivities by the saved Sensitivity
 * preference. Each frame, Update turns the first qualifying drag into an angle added to rotationX
 * or rotationY and eases the local rotation toward it. UpdateFromMouseAxes holds a variant driven
 * by the Mouse X and Mouse Y input axes. The two sensitivity helpers divide and multiply by the
 * same factors.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class TouchLook : MonoBehaviour
{
	public enum RotationAxes
	{
		MouseXAndY,
		MouseX,
		MouseY
	}
	
	public RotationAxes axes = RotationAxes.MouseXAndY;
	
	public float sensitivityX = 15F;
	
	public float sensitivityY = 15F;
	
	public float minimumX = -360F;
	
	public float maximumX = 360F;
	
	public float minimumY = -60F;
	
	public float maximumY = 60F;
	
	public float smoothing = 1.6f;
	
	private float rotationY;
	private float rotationX;
	
	private void Start()
	{
		// Freezing rigidbody rotation keeps physics from turning the object against the look
		// input.
		if (rigidbody)
		{
			rigidbody.freezeRotation = true;
		}
		
		// A missing key gives an empty string, which matches no case and keeps the multiplier at
		// 1. E.g. "High" is lowercased to "high" and turns the default 15 into 30.
		string sensitivitySetting = PlayerPrefs.GetString("Sensitivity").ToLower();
		float sensitivityMultiplier = 1.0F;
		
		if (sensitivitySetting == "high") sensitivityMultiplier = 2.0F;
		else if (sensitivitySetting == "medium") sensitivityMultiplier = 1.0F;
		else if (sensitivitySetting == "low") sensitivityMultiplier = 0.5F;

		sensitivityX *= sensitivityMultiplier;
		sensitivityY *= sensitivityMultiplier;
	}
	
	private void Update()
	{
		
		if (Input.touchCount > 0) {
			for (int i=0; i<Input.touches.Length; ++i) {
				Touch touch = Input.touches[i];
				
				if (touch.phase != TouchPhase.Moved)
					continue;
			
				// Integer math: on a 1280 px screen, 1280/6*2 = 426, so touches in roughly the
				// left third are ignored.
				if (touch.position.x < Screen.width/6*2)
					continue;
				
				// Touches whose horizontal delta lies strictly between -1 and 1 are skipped,
				// whatever their vertical delta.
				if (touch.deltaPosition.x > -1 && touch.deltaPosition.x < 1)
					continue;
			
				// Scaling by 0.1 and then clamping to ±1 caps one frame's change at the
				// sensitivity in degrees. E.g. a 25 px drag gives 2.5, which clamps to 1, so 15
				// degrees at default sensitivity.
				float x = touch.deltaPosition.x * 0.1F;
				float y = touch.deltaPosition.y * 0.1F;
				
				if (axes == RotationAxes.MouseX) {
		            x = Mathf.Clamp (x, -1.0f, 1.0f);
					
					rotationX += x * sensitivityX;
					
					// The turn is applied only while the target is within 90 degrees of the
					// current rotation. Otherwise rotationX still grows but nothing moves this
					// frame.
					if (Quaternion.Angle(Quaternion.Euler(0, rotationX, 0), transform.localRotation) < 90) {
						// At 60 fps the blend factor is about 0.0167 * 10 / 1.6 ≈ 0.10, so each
						// frame closes roughly a tenth of the gap.
						transform.localRotation = Quaternion.Lerp(transform.localRotation, 
													  			  Quaternion.Euler(0, 
																				   rotationX, 
																				   0), 
													  			  Time.deltaTime * 10 / smoothing);
						// Returning after the first applied drag lets only one touch steer per
						// frame.
						return;
					}
				} else {
		            y = Mathf.Clamp (y, -1.0f, 1.0f);
					
					// Negated so that an upward drag, which has a positive deltaPosition.y, lowers
					// the X angle.
					rotationY += y * sensitivityY * -1;
					
					if (Quaternion.Angle(Quaternion.Euler(rotationY, 0, 0), transform.localRotation) < 90) {
						transform.localRotation = Quaternion.Lerp(transform.localRotation, 
													  			  Quaternion.Euler(rotationY, 
																				   0,
																				   0), 
													  			  Time.deltaTime * 10 / smoothing);
						return;
					}
				}
			}
		}
	}
	
	private void UpdateFromMouseAxes()
	{
		if (Input.touchCount > 0) {
			for (int i=0; i<Input.touches.Length; ++i) {
				Touch touch = Input.touches[i];
				
				// Unlike Update, a single touch that is not in the Moved phase ends the whole
				// method.
				if (touch.phase != TouchPhase.Moved)
					return;
			
				// A touch on the left part stops the method unless a second touch exists and lies
				// at or left of three quarters of the width.
				if (touch.position.x < Screen.width/6*2) {
					if (Input.touchCount > 1) {
						int otherTouchIndex = (i == 0 ? 1 : 0);
						Touch otherTouch = Input.touches[otherTouchIndex];
						if (otherTouch.position.x > Screen.width/4*3)
							return;
					} else return;
				}
			}
		} else return;
		if (axes == RotationAxes.MouseXAndY)
		{
			// Yaw builds on the current Euler angle rather than a stored total. rotationY is still
			// accumulated and clamped to minimumY..maximumY.
			float yaw = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
			transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0F, yaw, 0F), Time.deltaTime * 10F / smoothing);
		}
		else if (axes == RotationAxes.MouseX)
		{
			rotationX += Input.GetAxis("Mouse X") * sensitivityX;
			if (Quaternion.Angle(Quaternion.Euler(0, rotationX, 0), transform.localRotation) < 90)
				transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler(0, rotationX, 0), Time.deltaTime * 10F / smoothing);
		}
		else
		{
			rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
			rotationY = Mathf.Clamp(rotationY, minimumY, maximumY);
			// Negated so that positive Mouse Y input gives a negative X angle.
			transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.Euler( -1 * rotationY, 0F, 0F), Time.deltaTime * 10F / smoothing);
		}
	}
	
	/// <summary>
	/// ResetSensitivity multiplies by the same factors, so the original values return only when the
	/// two helpers are called in pairs.
	/// </summary>
	private void LowerSensitivity() {
		sensitivityX /= 4.0F;
		sensitivityY /= 2.0F;
	}
	
	private void ResetSensitivity() {
		sensitivityX *= 4.0F;
		sensitivityY *= 2.0F;
	}
	
}
