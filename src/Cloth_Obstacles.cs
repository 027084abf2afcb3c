/*
 * While Player_On is set, a Player-tagged trigger entry plays the player's collision animation and
 * subtracts one health.
 */
using UnityEngine;

public class Cloth_Obstacles : MonoBehaviour {

	private GameObject Player;

	// Use this for initialization
	void Start () {
	Player = GameObject.Find("Player");
	}
	
	void OnTriggerEnter (Collider other) {
		if(other.collider.gameObject.tag == "Player" && JeepPower.Player_On) {
			Player.GetComponent<Animator>().SetTrigger("MoveOnCollision");
			Health.health_Count -= 1;
		}
	}
}
