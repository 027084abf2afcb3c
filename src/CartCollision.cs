using UnityEngine;
using System;

public class CartCollision : MonoBehaviour {

	private GameObject _1000;
	private GameObject _1500;
	private bool bonusGiven = false;

	void Start () {

		_1000 = GameObject.Find ("1000");
		_1500 = GameObject.Find ("1500");
	}
	
	void OnTriggerEnter(Collider collision){
		print ("Cartttt");
		print (collision.collider.gameObject.transform.root.name);
		// Checking the root name lets any collider in the Jeep hierarchy count; bonusGiven limits
		// the award to the first entry.
		if (bonusGiven == false && collision.collider.gameObject.transform.root.name.Equals ("Jeep")) {
			_1500.GetComponent<Animator> ().SetTrigger("Boost1000");
			ScoreCounts.Score_Value += 1500;
			print ("Dustbin");
			bonusGiven = true;
		}
	}
}
