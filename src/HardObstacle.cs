/*
 * A trigger obstacle: when the player enters it, it plays the jeep sound, logs a line, triggers
 * the player's collision animation and takes one point of health.
 */
using UnityEngine;

public class HardObstacle : MonoBehaviour {
	
	private GameObject Player;
	// Use this for initialization
	void Start () {
		
		Player = GameObject.Find ("Player");
		
	}
	

	void OnTriggerEnter(Collider other) {
		
		if(other.collider.gameObject.transform.tag == "Player")
		{
			SoundPlayScript.Instance.PlayJeepSound();
			print ("HardObstacle");
			Player.GetComponent<Animator>().SetTrigger("MoveOnCollision");
			Health.health_Count--;
		}
		
		
	}
}
