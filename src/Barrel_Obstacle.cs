/*
 * Reacts to collisions with a barrel: hits from objects tagged BoxColliders or WheelColliders
 * start the particle emitter on its first child, while a Player hit in player mode plays a sound,
 * triggers the knock animation and costs health.
 */
using UnityEngine;

public class Barrel_Obstacle : MonoBehaviour {

	private GameObject Player;
	// Use this for initialization
	void Start () {
	
		Player = GameObject.Find ("Player");

	}

	
	void OnCollisionEnter (Collision other) {

		if((other.collider.gameObject.tag == "BoxColliders" || other.collider.gameObject.tag == "WheelColliders"))
		{
			transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
		}
		else
				if(other.collider.gameObject.tag == "Player" && JeepPower.Player_On)
				{
			SoundPlayScript.Instance.PlayPlayerCollideSound();
			Player.GetComponent<Animator>().SetTrigger("MoveOnCollision");
			// A barrel hit costs 30 health, against the single point taken by the cart and hard
			// obstacles.
			Health.health_Count = Health.health_Count - 30;
		}
	
	}


	void Explode () {
	
	}
}
