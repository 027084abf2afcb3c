/*
 * Switches the run from the on-foot player to the jeep by toggling objects, static mode flags and
 * camera settings.
 */
using UnityEngine;

public class JeepPower : MonoBehaviour {
	
	public GameObject Jeep;
	public GameObject refJeep;
	public GameObject refPlayer;
	public GameObject mainCamera;
	public GameObject hitButton;

	public static bool Jeep_On;
	public static bool Player_On = true;
	// Use this for initialization
	void Start () {
		// The static flags outlive scene loads, so Start resets them to on-foot.
		Jeep_On = false;
		Player_On = true;
	}
	void OnEnable()
	{
		hitButton.SetActive (true);
	}
	void OnTriggerEnter (Collider other)
	{
	}

	/// <summary>
	/// Places the jeep at this object's x and z. It moves refJeep there before the camera is
	/// pointed at it. Only then does it deactivate this object and the player reference.
	/// </summary>
	public void enableJeep()
	{
		Jeep_On = true;
		Player_On = false;
		Jeep.SetActive (true);
		refJeep.SetActive (true);
		hitButton.SetActive (false);
		Jeep.transform.position = new Vector3 (gameObject.transform.position.x, -2.5f, gameObject.transform.position.z);
		Jeep.transform.rotation = Quaternion.identity;
		refJeep.transform.position = Jeep.transform.position;
		mainCamera.GetComponent<SmoothFollow_CSharp>().Target = refJeep.transform;
		mainCamera.GetComponent<SmoothFollow_CSharp>().Distance = 8.44f;
		mainCamera.GetComponent<SmoothFollow_CSharp>().Height = 2.58f;
		// Deactivating this object stops its further updates, but the method still finishes
		// running.
		gameObject.SetActive (false);
		refPlayer.SetActive (false);
	}

}
