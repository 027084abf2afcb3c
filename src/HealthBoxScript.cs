/*
 * Spawns a health box prefab every timeLimit seconds while the game isn't over. It picks one of
 * three lanes at a fixed height and places the box 25 units ahead of the obstacle position read
 * from Obstacles_Vehicle.
 */
using UnityEngine;

public class HealthBoxScript : MonoBehaviour {

	public float maxTimeLimit;
	public float minTimeLimit;
	public float timeLimit;
	public float timeConter;
	public GameObject healthBox;
	Vector3 tempPosVec;

	public float YPos = -3.25f;
	
	float[] healthBoxPosition_Array = {-2f, 0f, 2f};
	
	GameObject Player;

    Obstacles_Vehicle ov;


    // Use this for initialization
    void Start()
    {
        // Needs an object named Obstacles_Vehicles in the scene.
        ov = GameObject.Find("Obstacles_Vehicles").GetComponent<Obstacles_Vehicle>();
        minTimeLimit = 7;
        maxTimeLimit = 10;
        timeLimit = maxTimeLimit;
        YPos = -3.25f;
        Player = GameObject.Find("Player");
    }

	void Update()
	{
		timeConter += Time.deltaTime;
		// The counter keeps growing while the game is over, so a box spawns on the first frame
		// gameOver clears.
		if (timeConter >= timeLimit && !GameOver.gameOver)
		{
			tempPosVec =  new Vector3( 
                healthBoxPosition_Array[ Random.Range( 0, healthBoxPosition_Array.Length)], 
                YPos, 
                ov.Position_Obstacle.z + 25);

            Instantiate(healthBox, tempPosVec, Quaternion.identity);
			timeConter = 0;
		}

	}//Update Ends Here.

}//class Ends Here.
