/*
 * Keeps a static health score, reset to 100 on Start.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public static int health_Count = 100;

	void Start()
	{
		health_Count = 100;
	}
	
	public static void IncreaseHealth()
	{
		// At 90, 90 + 20 exceeds 100, so health is capped at 100.
		if ( (health_Count + 20) <= 100)
        {
			health_Count += 20;
        }
        else
        {
			health_Count = 100;
        }
	}
	
}
