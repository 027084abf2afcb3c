/*
 * Ends the jeep power-up 15 seconds after the first Update. DisableJeep hands control back to the
 * player object at the jeep's x and z and points the follow camera at refPlayer. It then clears
 * JeepPowerInvoker.Invoke_Flag so another pickup gets scheduled. disableFlag keeps Update from
 * queuing a second pending Invoke.
 */
using UnityEngine;

public class JeepActive : MonoBehaviour
{
    public GameObject Player;
    public GameObject refPlayer;
    public GameObject mainCamera;
    public GameObject refJeep;
	public static bool disableFlag = false;
    // Use this for initialization
    void Start()
    {
		disableFlag = false;
    }

    // Update is called once per frame
    void Update()
    {
		if (!disableFlag)
			{
				Invoke("DisableJeep", 15.0f);
				disableFlag = true;
			}

    }

    void DisableJeep()
    {
        JeepPower.Player_On = true;
        JeepPower.Jeep_On = false;
        Player.SetActive(true);
        refPlayer.SetActive(true);
        // Only x and z follow the jeep; y is fixed at -3.68 and the player faces 90 degrees about
        // y.
        Player.transform.position = new Vector3(gameObject.transform.position.x, -3.68f, gameObject.transform.position.z);
        Player.transform.rotation = Quaternion.Euler(0.0f, 90.0f, 0.0f);
        refPlayer.transform.position = Player.transform.position;
        mainCamera.GetComponent<SmoothFollow_CSharp>().Target = refPlayer.transform;
        mainCamera.GetComponent<SmoothFollow_CSharp>().Distance = 6.5f;
        mainCamera.GetComponent<SmoothFollow_CSharp>().Height = 3.78f;
		JeepPowerInvoker.Invoke_Flag = false;
		// Cleared so the next activation of this object starts a fresh 15-second timer.
		disableFlag = false;
        gameObject.SetActive(false);
        refJeep.SetActive(false);
    }



}
