/*
 * Fixes this object's camera at a 0.6 width-to-height aspect on start.
 */
using UnityEngine;

public class AspectRatio : MonoBehaviour {

	void Start () {
	
		camera.aspect = 0.6f;

	}
	
	void Update () {
	
	}
}
