using UnityEngine;

public class Obstacles : MonoBehaviour {
	public GameObject[] Obstacles_Object;
	public GameObject Player;
	public GameObject Jeep;
	private bool Obstacle_Flag = false;
	public Vector3 Position_Obstacle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The flag allows only one pending spawn at a time; it is cleared when the invoked spawn
		// runs.
		if(!Obstacle_Flag && JeepPower.Jeep_On)
		{
			Invoke ("Obstacles_Func_Jeep",Random.Range (1.2f,2f));
			Obstacle_Flag = true;
		}
		
	}
	
	void Obstacles_Func_Jeep(){

		// Spawns 150 units ahead of the jeep, at a random x between -1.5 and 1.5.
		Position_Obstacle = new Vector3(Random.Range(-1.5f,1.5f),-2.8f,Jeep.transform.position.z+150);

		// Random.Range with ints excludes the upper bound, so every prefab can be picked.
		int i =Random.Range(0,Obstacles_Object.Length);
		Instantiate(Obstacles_Object[i],Position_Obstacle,Obstacles_Object[i].transform.rotation);
		Obstacle_Flag = false;
	
		
	}
}
