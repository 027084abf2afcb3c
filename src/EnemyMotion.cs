/*
 * Drives one enemy: it faces and runs toward the player or the jeep, attacks when level with it,
 * and reacts to hits. It ends by dying, or being destroyed by the save-me flag or by vehicles.
 */
using UnityEngine;

public class EnemyMotion : MonoBehaviour {

	public GameObject Target_Player;
	bool TriggerSword;
	bool executeOnlyOnce;
	public GameObject Sword;
	public Transform rayCastPos;	
	RaycastHit hit;
	bool stopMoving;
	Vector3 tempPos;
	EnemySmoothTranslation translationObj;
	Vector3 dirVec;
	// Use this for initialization
	void Start () {
		if (JeepPower.Player_On)
		{
			Target_Player = GameObject.Find ("Player");
		}
		else if (JeepPower.Jeep_On)
		{
			Target_Player = GameObject.Find ("Jeep");
		}
		stopMoving = false;
		translationObj = GetComponent<EnemySmoothTranslation> ();
		// dirVec is assigned here and is not read anywhere else in this class.
		dirVec = Target_Player.transform.right;
	}
	
	// Update is called once per frame
	void Update () {
		// The save-me flag removes every enemy, because each one checks it every frame.
		if (savemehit.savetrue) {
			Destroy (gameObject);		
		}
		// executeOnlyOnce starts false, so nothing is re-found on foot until after a jeep phase.
		// Entering the jeep sets it true. Returning to foot then finds the Player again and sets
		// it back to false.
		if (JeepPower.Player_On && executeOnlyOnce == true)
		{
			Target_Player = GameObject.Find ("Player");
			executeOnlyOnce = false;
		}
		else if (JeepPower.Jeep_On && executeOnlyOnce == false)
		{
			Target_Player = GameObject.Find ("Jeep");
			executeOnlyOnce = true;
		}

		if (TriggerSword == false) 
		{
			// y is matched to the enemy's own y so that LookAt turns it only around the vertical
			// axis.
			Vector3 a = Target_Player.transform.position;
			a.y = transform.position.y;
			transform.LookAt(a, Vector3.up);
		}
		
		if (GameOver.gameOver == false)
		{
			Enemy_Attack ();
		}
		else
		{
			gameObject.transform.GetChild(0).GetComponent<Animator>().SetTrigger("Idle");
		}
	}

	void FixedUpdate()
	{
		if (TriggerSword == false && GameOver.gameOver == false)

		{	
			// The enemy runs when its z is less than 50 ahead of the target, which includes being
			// behind it. Velocity is reset every physics step.
			if ((transform.position.z - Target_Player.transform.position.z) < 50)
			{
				rigidbody.velocity = transform.forward * 5f;
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		
			if(other.collider.gameObject.tag == "Sword")
			{
				TriggerSword = true;
				rigidbody.velocity = Vector3.zero;
				// The knock-back direction follows whichever attack button flag is set, and that
				// flag is consumed here. With neither flag set, the enemy is only stopped.
				if (PlayerMotion.buttonPress_left == true)
				{
					rigidbody.AddForce (new Vector3 (-0.2f, 0, 1) * 2000);
					PlayerMotion.buttonPress_left = false;
				}
				else if (PlayerMotion.buttonPress_right == true)
				{
					rigidbody.AddForce (new Vector3 (0.2f, 0, 1) * 2000);
					PlayerMotion.buttonPress_right = false;
				}
				
				transform.GetChild(0).GetComponent<Animator>().SetTrigger ("Dead");
				SoundPlayScript.Instance.PlayEnemyDieSound ();
				ScoreCounts.Enemy_Count +=1;
				// A sword kill scores 1000 points. The object is removed one second later so the
				// death animation can play.
				ScoreCounts.Score_Value += 1000;		
				Invoke ("DestroyDead",1);
			}

			else if(other.collider.gameObject.tag == "TriggerJeep")
			{
				// Being hit by the jeep kills the enemy without any score and removes it after two
				// seconds.
				TriggerSword = true;
				rigidbody.velocity = Vector3.zero;
				rigidbody.AddForce (Vector3.forward * 1000);
				transform.GetChild(0).GetComponent<Animator>().SetTrigger ("Dead");
				Invoke ("DestroyDead",2);
			}

			if (other.collider.gameObject.tag == "Truck")
			{
				Destroy (gameObject);
			}
			
			
			if(other.collider.gameObject.tag == "Obstacles")
			{
				// Only these four vehicle clone names destroy the enemy. Other obstacles leave it
				// alone.
				if (other.collider.gameObject.name == "Asset_Bus(Clone)" || other.collider.gameObject.name == "Asset_Bus_Blue(Clone)" || other.collider.gameObject.name == "Asset_Omni(Clone)" || other.collider.gameObject.name == "Asset_Truck(Clone)") {
					transform.GetChild(0).GetComponent<Animator>().SetTrigger ("Dead");
					Destroy (gameObject);
				}
			}

		
	}
	void DestroyDead()
	{
				Destroy (gameObject);

	}
	void Enemy_Attack ()
	{
		// Only z distance is compared, so an enemy attacks from any lane. While it is in range
		// this repeats every frame.
		if(Mathf.Abs(transform.position.z - Target_Player.transform.position.z) < 0.75f)
		{
			if (TriggerSword == false)
			{
				SoundPlayScript.Instance.PlayEnemyHitSound ();
				gameObject.transform.GetChild(0).GetComponent<Animator>().SetTrigger ("Attack");
				// Enabling the sword collider is what lets the attack hit. It is switched off
				// again once this enemy has been hit.
				Sword.gameObject.GetComponent<BoxCollider>().enabled = true;
			}
			else if (TriggerSword == true)
			{
				Sword.gameObject.GetComponent<BoxCollider>().enabled = false;
			}
			
		}
				
	}
}
