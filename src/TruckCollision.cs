/*
 * A truck that plays the collision sound and sets the player's health to zero on contact,
 * recognizing the player by tag or by name. It destroys itself once savemehit.savetrue is set.
 */
using UnityEngine;

public class TruckCollision : MonoBehaviour
{
    private GameObject Player;
    private PlayerMotion playerScript;
    GUITexture saveme;
    GUITexture cross;

	// Use this for initialization
	void Start ()
    {
	    saveme = GameObject.Find("saveme").GetComponent<GUITexture> ();
		cross = saveme.transform.FindChild ("cross").GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update ()
    {
	    if (savemehit.savetrue)
	    {
	        Destroy(gameObject);
	    }
	}

    void OnCollisionEnter(Collision other)
    {
        if (other.collider.gameObject.tag == "Player" || other.collider.gameObject.name == "Player")
        {
            SoundPlayScript.Instance.PlayPlayerCollideSound();
            Health.health_Count = 0;
        }
    }
}
