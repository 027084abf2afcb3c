/*
 * Schedules jeep pickups. JeepGenrator spawns JeepPower_Object at x 0, 100 units ahead of the
 * player, 40 to 49 seconds after Start, and again after each time another script clears the static
 * Invoke_Flag.
 */
using UnityEngine;

public class JeepPowerInvoker : MonoBehaviour
{
    public GameObject JeepPower_Object;
    private GameObject Player;
	public static bool Invoke_Flag = false;
    // Use this for initialization
    void Start()
    {

        Invoke("JeepGenrator", Random.Range(40, 50));
        Player = GameObject.Find("Player");

        // Set so Update does not queue a second spawn while the first is still pending.
        Invoke_Flag = true;

    }




    // Update is called once per frame
    void Update()
    {

        if (!Invoke_Flag)
        {
			print ("jEEP");
            Invoke("JeepGenrator", Random.Range(40, 50));
            Invoke_Flag = true;
        }

    }
    void JeepGenrator()
    {
        Vector3 JeepPower_SpawnPos = new Vector3(0, -2.0f, Player.transform.position.z + 100.0f);
        Instantiate(JeepPower_Object, JeepPower_SpawnPos, JeepPower_Object.transform.rotation);
    }
}
