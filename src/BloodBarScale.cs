/*
 * Scales the bar's x-width to health out of 100, so a health of 50 gives 0.5.
 */
using UnityEngine;

public class BloodBarScale : MonoBehaviour {

	private float healthProgressBar;

	void Start () {
	
	}

	void Update () {

		healthProgressBar = Health.health_Count/100f;
		transform.localScale = new Vector3(healthProgressBar,1,1);

	}
}
