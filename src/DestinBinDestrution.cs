/*
 * While Player_On is set, a physical collision with the Player-tagged object plays its collision
 * animation and subtracts one health.
 */
using UnityEngine;

public class DestinBinDestrution : MonoBehaviour {

	private GameObject Player;

	// Use this for initialization
	void Start () {
	Player = GameObject.Find ("Player");
	}
	
	void OnCollisionEnter (Collision other) {
		if (other.collider.gameObject.tag == "Player" && JeepPower.Player_On) {
			Player.GetComponent<Animator>().SetTrigger("MoveOnCollision");
			Health.health_Count -= 1;
		}
	}
}
