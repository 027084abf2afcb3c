using UnityEngine;

public class DestroyCois : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Removes this object on the first frame JeepPower.Jeep_On is true.
		if(JeepPower.Jeep_On) {
			Destroy(gameObject);
		}

	}
}
