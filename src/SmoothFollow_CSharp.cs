using UnityEngine;

// This camera smoothes out rotation around the y-axis and height.
// Horizontal Distance to the target is always fixed.
//
// There are many different ways to smooth the rotation but doing it this way gives you a lot of control over how the camera behaves.
//
// For every of those smoothed values we calculate the wanted value and the current value.
// Then we smooth it using the Lerp function.
// Then we apply the smoothed values to the transform's position.

// The target will usually be the same transform as the object this script is attached to. This can be used for things like having the camera
// follow the player around and smoothing out turns.

// You should attach this script to the Main Camera, and drag in your Player where it says Target in the inspector window.

public class SmoothFollow_CSharp : MonoBehaviour {
	
	// The target we are following
	public Transform Target;
	// The distance in the x-z plane to the target
	public float Distance;
	// the height we want the camera to be above the target
	public float Height;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	// Place the script in the Camera-Control group in the component menu
	[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
	
	// Late update is called after Update methods have been called
	void LateUpdate () {


	// Once play starts, ease distance and height toward 6.5 and 3.78 by 0.5% of the gap per frame,
	// so the speed depends on frame rate.
	if (StartGame.gameBegin || Application.loadedLevelName == "Tutorial") {
		Distance = Mathf.Lerp(Distance,6.5f,0.005f);
		Height = Mathf.Lerp(Height,3.78f,0.005f);		
	}


		// Early out if we don't have a target
		if (!Target)
			return;
		
		// Calculate the current rotation angles
		var wantedRotationAngle = Target.eulerAngles.y;
		// Height is damped separately so jumps and drops do not jerk the camera vertically.
		var wantedHeight = Target.position.y + Height;
		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
			
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = Target.position;
	
		// Distance is not damped, so the camera stays exactly Distance behind on the x-z plane.
		transform.position -= currentRotation * Vector3.forward * Distance;
		

		// Set the height of the camera
		transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);


		// Always look at the target
		transform.LookAt (Target);
	}
}
