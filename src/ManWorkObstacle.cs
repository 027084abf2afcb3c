/*
 * When the object tagged Player enters its trigger, this obstacle plays the collision sound, fires
 * the player's MoveOnCollision animator trigger and takes 30 from the shared health count.
 */
using UnityEngine;

public class ManWorkObstacle : MonoBehaviour {

    private GameObject Player;

	// Use this for initialization
	void Start () {

        Player = GameObject.Find("Player");

	}
	

    void OnTriggerEnter(Collider other)
    {
        if (other.collider.gameObject.tag == "Player")
        {
            SoundPlayScript.Instance.PlayPlayerCollideSound();
            Player.GetComponent<Animator>().SetTrigger("MoveOnCollision");
            Health.health_Count -= 30;            
        }
    }
}
