using UnityEngine;

public class RefJeep : MonoBehaviour {

    public GameObject Jeep;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // Follows the Jeep in x and z on every physics step while keeping its own height.
        transform.position = new Vector3(Jeep.transform.position.x , transform.position.y,  Jeep.transform.position.z);
	}
}
