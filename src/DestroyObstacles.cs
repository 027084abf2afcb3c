/*
 * Removes an obstacle once no camera renders it or it falls more than 30 units behind the tracked
 * object along z, and plays the jeep sound when something tagged BoxColliders or WheelColliders
 * hits it.
 */
using UnityEngine;

public class DestroyObstacles : MonoBehaviour {
	
	private GameObject Player;
	private GameObject Jeep;
	// Use this for initialization
	void Start () {
		
		// The tracked object is chosen once, from the mode active at Start, and a later mode
		// switch does not change it.
		if(JeepPower.Player_On)
			Player = GameObject.Find ("Player");
		else
		if(JeepPower.Jeep_On)
			Player = GameObject.Find ("Jeep");

	}
	
	void OnBecameInvisible()
	
	{
		
		GameObject.Destroy(gameObject);
		
	}
	void Update()
	
	
	{

			if((transform.position.z < Player.transform.position.z -30))
			{
				GameObject.Destroy(gameObject);
			
			}
	}

	void OnCollisionEnter (Collision other) {
		
		
		if(other.collider.gameObject.tag == "BoxColliders" || other.collider.gameObject.tag == "WheelColliders")
		{
			SoundPlayScript.Instance.PlayJeepSound();
		}	
	}
}
