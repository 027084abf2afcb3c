using UnityEngine;

public class cheatBuilt : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so any health lost is refilled to 100 on the next frame.
		if(Health.health_Count<100){
			Health.health_Count=100;
		}
	}
}
