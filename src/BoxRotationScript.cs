using UnityEngine;

public class BoxRotationScript : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Spins 30 degrees per second around the vertical axis, independent of frame rate.
		transform.Rotate(Vector3.up * 30  * Time.deltaTime);
	}
}
