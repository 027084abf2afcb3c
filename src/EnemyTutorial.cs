/*
 * A tutorial enemy that each frame turns toward the object named "Player" and moves at speed 5
 * until it is within 2 units, then stops and freezes its animation. When
 * PlayerControl.AttackButtonPressed is set, it is pushed by a force of (-400, 0, 2000), plays
 * "Dead", sets ObstaclePlacement.LOAD_PLAY_LEVEL and is destroyed one second later.
 */
using UnityEngine;

public class EnemyTutorial : MonoBehaviour
{
	public GameObject Target_Player;
	/// <summary>
	/// Static, so all instances share it; once true, only the next Start clears it.
	/// </summary>
	public static bool NEAR_TO_PLAYER;
    public static bool PlayerAttacked = false;
	// Use this for initialization
	void Start ()
	{
        Target_Player = GameObject.Find ("Player");
        NEAR_TO_PLAYER = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
            if(!PlayerControl.AttackButtonPressed)
            {
                transform.LookAt(Target_Player.transform);
            }
            else
            {
                GetComponent<Rigidbody>().AddForce(new Vector3(-0.2f, 0.0f, 1.0f) * 2000);
                transform.GetChild(0).GetComponent<Animator>().SetTrigger("Dead");
                ObstaclePlacement.LOAD_PLAY_LEVEL = true;
                Destroy(gameObject, 1.0f);
            }

        if (NEAR_TO_PLAYER == false)
		{
			GetComponent<Rigidbody>().velocity = transform.forward * 5.0f;
			transform.GetComponentInChildren<Animator>().speed = 1.0f;
		}
		else
		{
			GetComponent<Rigidbody>().velocity =  Vector3.zero;
			GetComponentInChildren<Animator>().speed = 0.0f;
		}

		if (Vector3.Distance(transform.position, Target_Player.transform.position) <= 2.0f && !PlayerControl.AttackButtonPressed)
		{
			NEAR_TO_PLAYER = true;
		}
	}

}
