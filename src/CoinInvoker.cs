/*
 * Spawns coins one at a time on a random delay while on foot, and stops spawning while the jeep is
 * active.
 */
using UnityEngine;

public class CoinInvoker : MonoBehaviour {

	/// <summary>
	/// X positions of the three lanes that a coin can land in.
	/// </summary>
	private float [] coinPosition_Array = new float [3] {-0.4f, 1.63f, 3.9f};
	public GameObject [] Coins;

	private bool Coin_Flag;
	private GameObject Player;

	public Obstacles_Vehicle obv;

	// Use this for initialization
	void Start () {
		obv = GameObject.Find ("Obstacles_Vehicles").GetComponent<Obstacles_Vehicle> ();

		if (JeepPower.Player_On)
		{
			Player = GameObject.Find ("Player");
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (JeepPower.Jeep_On)
		{
			CancelInvoke ("CoinFunc");
			Coin_Flag = false;
		}
		else
		{
			// Coin_Flag stays true until CoinFunc runs, so only one spawn is pending at a time.
			if (Coin_Flag == false)
			{
				Invoke ("CoinFunc", Obstacles_Vehicle.randomtime);
				Coin_Flag = true;
			}
		}
	}
	void CoinFunc()
	{
		int pos = Random.Range(0,3);
		// The coin is placed 15 units beyond the vehicle obstacle's current z.
		Vector3 Position_Coins_Array = new Vector3 (coinPosition_Array [pos], -4.070322f, obv.Position_Obstacle.z + 15f);
		// Picks from the first three prefabs, so Coins needs at least three entries.
		int C = Random.Range (0,3);

		Instantiate(Coins[C], Position_Coins_Array, Quaternion.identity);
		Coin_Flag = false;
	}

}
