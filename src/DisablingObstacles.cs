using UnityEngine;

public class DisablingObstacles : MonoBehaviour {
	

	// Update is called once per frame
	void Update () {
	
		// Removes on-foot obstacles as soon as on-foot mode ends.
		if(!JeepPower.Player_On)
		{
			GameObject.Destroy(gameObject);
		}
	
	}
}
