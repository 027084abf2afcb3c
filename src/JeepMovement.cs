/*
 * Drives the jeep forward at a fixed speed and lets it steer sideways with a small yaw tilt toward
 * the steering side. Each physics step sets the velocity first. It then reads the keyboard
 * Horizontal axis on Windows, or the accelerometer on phone platforms, to shift position by 0.1
 * and adjust the yaw. Other platforms get only the forward motion.
 */
using UnityEngine;

public class JeepMovement : MonoBehaviour {
	
	/// <summary>
	/// Yaw step of 0.25 degrees, added or removed on each physics step while steering.
	/// </summary>
	Vector3 jeepRotation;
	float rotation;
	// Use this for initialization
	void Start () {

		jeepRotation = new Vector3(0.0f,0.25f,0.0f);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void FixedUpdate () {
		
		// Overwrites velocity every step, so the jeep moves 30 units per second along z and any
		// sideways or vertical velocity is cleared; steering moves the position directly instead.
		rigidbody.velocity = new Vector3(0,0,30);
		
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
		{
			if(Input.GetAxis("Horizontal") >0)
			{
				rotation=0f;
				rigidbody.MovePosition(new Vector3(rigidbody.position.x+0.1f,rigidbody.position.y,rigidbody.position.z));
				// Yaw grows by 0.25 each step to at most 5 degrees right; a left yaw reads above 180.
				if(transform.eulerAngles.y<5 || transform.eulerAngles.y>180)
				{
					
					transform.eulerAngles += jeepRotation;
					
				}
				else
				{
					transform.eulerAngles = new Vector3(0f,5f,0f);
				}
			}
			else
				if(Input.GetAxis("Horizontal") <0)
				{
				
					rigidbody.MovePosition(new Vector3(rigidbody.position.x-0.1f,rigidbody.position.y,rigidbody.position.z));
					// A left yaw of -5 degrees is stored as 355, so yaw falls by 0.25 from 0
					// through 359.75 down to 355, where the clamp below holds it. From a right yaw
					// it first counts down to 0.
					if(transform.eulerAngles.y<=5 || transform.eulerAngles.y>355)
					{
						
						transform.eulerAngles -= jeepRotation;
						
					}
					else
					{
						transform.eulerAngles = new Vector3(0f,-5f,0f);
					}
				
				}
			
				else
					transform.eulerAngles = new Vector3(0f,0f,0f);
			
		}
		
		
		
		if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
		{
			print ("In android");
			if(Input.acceleration.x>0.1f)
			{
				
				rigidbody.MovePosition(new Vector3(rigidbody.position.x+0.1f,rigidbody.position.y,rigidbody.position.z));
				if(transform.eulerAngles.y<5 || transform.eulerAngles.y>180)
				{
					
					transform.eulerAngles += jeepRotation;
					print ("roataion");
				}
				else
				{
					transform.eulerAngles = new Vector3(0f,5f,0f);
				}
			}
			else
				
				if(Input.acceleration.x<-0.1f)
				{
					
					rigidbody.MovePosition(new Vector3(rigidbody.position.x-0.1f,rigidbody.position.y,rigidbody.position.z));
					if(transform.eulerAngles.y<=5 || transform.eulerAngles.y>355)
					{
						
						transform.eulerAngles -= jeepRotation;
						
					}
					else
					{
						transform.eulerAngles = new Vector3(0f,-5f,0f);
					}
					
				}
			
				else
					transform.eulerAngles = new Vector3(0f,0f,0f);
			
		}
	}
	
}
