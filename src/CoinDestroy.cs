/*
 * Coin pickup: when the Player enters the trigger, it plays a sound, adds one coin and 100 points,
 * then destroys itself.
 */
using UnityEngine;

public class CoinDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Player")
		{
			SoundPlayScript.Instance.PlayCoinSound ();
			ScoreCounts.CoinsCount+=1;
			ScoreCounts.Score_Value +=100;		
			Destroy (gameObject);
		}
	}
}
