using UnityEngine;

public class DusbinCollision : MonoBehaviour {
private GameObject _1000;
	private GameObject _1500;
	private bool bonusGiven = false;

	// Use this for initialization
	void Start () {
		_1000 = GameObject.Find ("1000");
		_1500 = GameObject.Find ("1500");
	}
	void OnCollisionEnter(Collision collision)
	{
		// bonusGiven limits the 1000-point bonus and animation to this bin's first Jeep hit.
		if(collision.gameObject.tag == "Jeep"  && bonusGiven == false){

			_1000.GetComponent<Animator>().SetTrigger("Boost1000");
			ScoreCounts.Score_Value += 1000;
			print ("Dustbin");
			bonusGiven = true;
		}			
	}	
}
