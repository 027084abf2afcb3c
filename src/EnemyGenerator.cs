/*
 * Schedules enemy spawns, using one timer on foot and another in the jeep. Each spawn method
 * clears both flags, so Update can schedule the next one.
 */
using UnityEngine;

public class EnemyGenerator : MonoBehaviour {

	GameObject Player;
	bool enemyInvoked;
	bool jeepEnemyInvoked;
	float PlayerSpeed;
	PlayerMotion playerMotionScript;

	private int [] enemy_Position_Array = new int [2] {-4, 4};

	public GameObject [] Enemy;

	public Transform jeepTransform;
	public Obstacles_Vehicle obsv;
	public Obstacles obsles;

	private Vector3 prevEnemyPos;
	//------------------------------
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Player");
		playerMotionScript = Player.GetComponent<PlayerMotion> ();
		obsv = GameObject.Find ("Obstacles_Vehicles").GetComponent<Obstacles_Vehicle> ();
		obsles = GameObject.Find ("Obstacles").GetComponent<Obstacles> ();
		prevEnemyPos = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (JeepPower.Player_On && enemyInvoked == false) 
		{
			CancelInvoke ("GeneratorJeepEnemyFunc");
			PlayerSpeed = playerMotionScript.PlayerSpeed;
			// The delay is chosen by player speed. A speed of exactly 16 or 17 falls into the
			// earlier band. Speeds outside 15–30 schedule nothing, but enemyInvoked is still set.
			if ((PlayerSpeed >= 15) && (PlayerSpeed <= 16)) 
			{
				Invoke ("GeneratorFunc", Random.Range (4.0f, 6.0f));
			}

			else if ((PlayerSpeed >= 16) && (PlayerSpeed <= 17))
			{
				Invoke ("GeneratorFunc", Random.Range (3.0f, 5.0f));
			}

			else if ((PlayerSpeed >= 17) && (PlayerSpeed <= 30)) 
			{
				Invoke ("GeneratorFunc", Random.Range (1f, 1.5f));
			}
			enemyInvoked = true;
		}

		if (JeepPower.Jeep_On && jeepEnemyInvoked == false)
		{
			// Switching to the jeep cancels any pending on-foot spawn. The reverse happens above.
			CancelInvoke ("GeneratorFunc");
			Invoke ("GeneratorJeepEnemyFunc", Random.Range (2f, 4f));
			jeepEnemyInvoked = true;
		}
	}
	void GeneratorJeepEnemyFunc()
	{
		// The integer range excludes 5, so only the first five Enemy prefabs are used here.
		int E = Random.Range (0, 5); 
		// Jeep enemies appear 50 units beyond the Obstacles object, at a random x between -2.5 and
		// 2.5.
		Vector3 Pos = new Vector3 (Random.Range (-2.5f, 2.5f), -2.3f, obsles.Position_Obstacle.z + 50);
		Instantiate (Enemy [E], Pos, Enemy [E].transform.rotation);
		jeepEnemyInvoked = false;
		enemyInvoked = false;
	}
	void GeneratorFunc()
	{
		int E = Random.Range (0, Enemy.Length); 
		Vector3 Pos = new Vector3 (Random.Range (-2.5f, 2.5f), -2.3f, obsv.Position_Obstacle.z + 35);
		// Enforces spacing along z. For example, if the previous enemy was at z 100, a new
		// position at 115 is skipped, but one at 121 spawns.
		if(Pos.z > (prevEnemyPos.z + 20))
		{
			Instantiate (Enemy [E], Pos, Enemy [E].transform.rotation);
			prevEnemyPos = Pos;
		}
		enemyInvoked = false;
		jeepEnemyInvoked = false;
	}
}
