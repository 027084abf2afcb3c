/*
 * Makes a cart a solid physics body while the jeep is active and a kinematic trigger while the
 * player is on foot, re-applied every physics step from the static JeepPower flags. In jeep mode,
 * hits from BoxColliders or WheelColliders play the jeep sound. In player mode the player passes
 * through, and the trigger costs one point of health.
 */
using UnityEngine;

public class CartDestruction : MonoBehaviour {
	
	public GameObject Wood_1;
	public GameObject Tyre_1;
	public GameObject Handle_1;
	public GameObject Wood_2;
	public GameObject Tyre_2;
	public GameObject Handle_2;
	private GameObject Player;
	// Use this for initialization
	void Start () {

		Player = GameObject.Find ("Player");
	}
	
	/// <summary>
	/// If neither flag is set, the cart keeps whichever state it last had.
	/// </summary>
	void FixedUpdate () {

		if(JeepPower.Jeep_On)
		{
			gameObject.GetComponent<Rigidbody>().isKinematic = false;
			gameObject.GetComponent<MeshCollider>().isTrigger = false;
		}
		else
		if(JeepPower.Player_On)
		{
			gameObject.GetComponent<Rigidbody>().isKinematic = true;
			gameObject.GetComponent<MeshCollider>().isTrigger = true;
		}

	}
	
	
	void OnCollisionEnter (Collision other) {
			
		if((other.collider.gameObject.tag == "BoxColliders" || other.collider.gameObject.tag == "WheelColliders"))
		{
			SoundPlayScript.Instance.PlayJeepSound();
		}	
	}
	void OnTriggerEnter(Collider other)
	{
		
		
		if(other.collider.gameObject.tag == "Player")
		{
			SoundPlayScript.Instance.PlayJeepSound();
			Player.GetComponent<Animator>().SetTrigger("MoveOnCollision");
			Health.health_Count--;
		}
		
		
	}
}
