using UnityEngine;

public class DisablingJeepObstacles : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
	
		// Removes jeep-only obstacles as soon as jeep mode ends.
		if(!JeepPower.Jeep_On)
		{
			GameObject.Destroy(gameObject);
		}

	}
}
