/*
 * Spawns a collectible diamond at random intervals. The timer advances only while
 * JeepPower.Player_On is true. When it passes timelimit and the game is not over, a diamond
 * appears in a random lane 100 units beyond Obstacles_Vehicle.Position_Obstacle, and the timer
 * restarts.
 */
using UnityEngine;

public class diamondcreater : MonoBehaviour {
	public float time;
	public float timelimit;
	public float ypos;
	private Vector3 temppos;
	private Obstacles_Vehicle ov;
	public GameObject diamond;
	 private float[] diamondXposarry = new float[] { -2f, 0f, 2f };
	// Use this for initialization
	void Start () {
		ov=GameObject.Find ("Obstacles_Vehicles").GetComponent<Obstacles_Vehicle>();
		ypos=-2.73f;
	}
	
	// Update is called once per frame
	void Update () {
		if(JeepPower.Player_On){
		time+=Time.deltaTime;
		}
		if(time>timelimit&&!GameOver.gameOver)
		{temppos=new Vector3(diamondXposarry[Random.Range(0,diamondXposarry.Length)],ypos,ov.Position_Obstacle.z+100f);
			Instantiate(diamond,temppos,Quaternion.identity);
			time=0;
			// Integer arguments pick a whole number of seconds from 120 to 239.
			timelimit=Random.Range(120,240);
			}
	}
}
