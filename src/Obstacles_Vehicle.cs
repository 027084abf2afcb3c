/*
 * Spawns a random vehicle obstacle 150 units ahead of the player while player mode is on, at
 * intervals that shorten as the player's speed rises. Update recomputes the delay every frame but
 * schedules only one spawn at a time. The flag stays set until the scheduled call runs and clears
 * it.
 */
using UnityEngine;

public class Obstacles_Vehicle : MonoBehaviour {
	public GameObject[] Obstacles_Object;
	public GameObject Player;
	public GameObject Jeep;
	private bool Obstacle_Flag = false;
	public Vector3 Position_Obstacle;
	/// <summary>
	/// Lane x positions for prefab 2; the bus lanes below serve prefabs 0, 4 and 5.
	/// </summary>
	float[] Obstacle_Lane_Van = new float[3]{-1.7f,0f,1.7f};
	float[] Obstacle_Lane_Bus = new float[3]{-2.0f,0f,2.0f};

	public static float randomtime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Example: a speed of 20 falls in the middle band, giving a delay between 2 and 3 seconds.
		if(Player.GetComponent<PlayerMotion>().PlayerSpeed <= 18)
		{	randomtime = Random.Range (3.0f,4f);
		}
		else
		if(Player.GetComponent<PlayerMotion>().PlayerSpeed > 18 && Player.GetComponent<PlayerMotion>().PlayerSpeed <= 21)
		{	randomtime = Random.Range(2.0f,3f);
		}
		else
		if(Player.GetComponent<PlayerMotion>().PlayerSpeed > 21)
		{	randomtime = Random.Range(1.5f,2f);
		}

		if(!Obstacle_Flag && JeepPower.Player_On)
		{
		Invoke ("Obstacles_Func",randomtime);
			Obstacle_Flag = true;
		}
		
		
	}
	
	void Obstacles_Func(){
		
	
		// The prefab index also picks the spawn height and lane set; an index above 5 keeps
		// whatever Position_Obstacle held before.
		int i =Random.Range(0,Obstacles_Object.Length);

		if(JeepPower.Player_On)
		{

			if(i == 3)
			{
				Position_Obstacle = new Vector3(-0.31f,-3.89f,Player.transform.position.z+150);
			}
			else

				if(i == 2)
				{
					Position_Obstacle = new Vector3(Obstacle_Lane_Van[Random.Range(0,3)],-3.89f,Player.transform.position.z+150);
				}
				else
					if(i == 1)
				{
					Position_Obstacle = new Vector3(0.17f,-3.2f,Player.transform.position.z+150);
				}
				else
					if(i == 0 || i ==4)
				{
					Position_Obstacle = new Vector3(Obstacle_Lane_Bus[Random.Range(0,3)],-3.89f,Player.transform.position.z+150);
				}
				else
					if(i == 5)
				{
					Position_Obstacle = new Vector3(Obstacle_Lane_Bus[Random.Range(0,3)],-3.26f,Player.transform.position.z+150);
				}
			Instantiate(Obstacles_Object[i],Position_Obstacle,Obstacles_Object[i].transform.rotation);
		}
		// Cleared outside the mode check, so a spawn skipped because player mode ended does not
		// block later scheduling.
		Obstacle_Flag = false;
		
		
	}
}
