using UnityEngine;

public class DusbinCollision : MonoBehaviour {
private GameObject _1000;
	private GameObject _1500;
	private bool flag = false;

	// Use this for initialization
	void Start () {
		_1000 = GameObject.Find ("1000");
		_1500 = GameObject.Find ("1500");
	}
	void OnCollisionEnter(Collision collision)
	{
		// flag limits the 1000-point bonus and animation to this bin's first Jeep hit.
		if(collision.gameObject.tag == "Jeep"  && flag == false){

			_1000.GetComponent<Animator>().SetTrigger("Boost1000");
			ScoreCounts.Score_Value += 1000;
			print ("Dustbin");
			flag = true;
		}			
	}	
}
