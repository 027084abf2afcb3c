using UnityEngine;

public class DiamondInvisible : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Zero scale hides it; if neither flag is set, scale stays unchanged.
		if (JeepPower.Jeep_On) {
				transform.localScale = new Vector3 (0, 0, 0);
		} else if (JeepPower.Player_On) {
				transform.localScale = new Vector3 (1, 1, 1);
		}
	}
}
