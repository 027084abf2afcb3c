/*
 * Starts a run. Start sets the player's "Breath" animation and raises gameBegin. The first Update
 * then activates the coin, enemy, jeep and obstacle spawners, sets PlayerSpeed to 15, turns on
 * player gravity, points the follow camera at refPlayer, and destroys this object so the setup
 * runs once.
 */
using UnityEngine;

public class StartGame : MonoBehaviour
{
	/// <summary>
	/// Read by PlayerMotion.Controls, which ignores input until this is true.
	/// </summary>
	public static bool gameBegin=false;
    bool flag_Start;
    public GameObject CoinGenerator;
    public GameObject enemyGenerator;
	public GameObject JeepPowerInvoker;
	public GameObject Obstacle ;
	public GameObject Obstacle_Vehicle;
    public GameObject Player;
    public GameObject mainCamera;
    public GameObject refPlayer;
	// Use this for initialization
	void Start ()
	{
      Player.GetComponent<Animator>().SetBool("Breath", true);
        gameBegin = true;




	}
	
	// Update is called once per frame
	void Update ()
	{
		if (gameBegin && !flag_Start)
		{
            CoinGenerator.SetActive(true);
            enemyGenerator.SetActive(true);
            JeepPowerInvoker.SetActive(true);
            Obstacle.SetActive(true);
            Obstacle_Vehicle.SetActive(true);
            Player.GetComponent<PlayerMotion>().PlayerSpeed =15;
            Player.GetComponent<Rigidbody>().useGravity = true;
            mainCamera.GetComponent<SmoothFollow_CSharp>().Target = refPlayer.transform;
            Player.GetComponent<Animator>().SetBool("Breath", false);
		    flag_Start = false;
		    Destroy(gameObject);


		}
	}
}
