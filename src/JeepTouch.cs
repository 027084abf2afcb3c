/*
 * Handles a spawned jeep pickup. Touching the player calls JeepPower.enableJeep. Hitting an
 * obstacle or truck, or falling 50 units behind the tracked object, destroys the pickup and clears
 * JeepPowerInvoker.Invoke_Flag so another is scheduled.
 */
using UnityEngine;

public class JeepTouch : MonoBehaviour
{

    private GameObject Player;

    // Use this for initialization

    void Start()
    {
        // The tracked object is fixed at Start: "Player" on foot, "Jeep" while driving.
        if (JeepPower.Player_On)
        {
            Player = GameObject.Find("Player");
        }
        else if (JeepPower.Jeep_On)
        {
            Player = GameObject.Find("Jeep");
        }

    }



    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
            {
                Player.GetComponent<JeepPower>().enableJeep();
                Destroy(gameObject);
            }
        if(other.gameObject.tag == "Obstacles" || other.gameObject.tag == "Truck")
            {
                JeepPowerInvoker.Invoke_Flag = false;
                Destroy(gameObject);
            }
    }
    // Update is called once per frame

    void Update()
    {
        if(transform.position.z < Player.transform.position.z - 50)
        {
			JeepPowerInvoker.Invoke_Flag = false;
            Destroy(gameObject);
        }
    }
}
