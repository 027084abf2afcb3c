using UnityEngine;

public class M2f_Script : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Waits two seconds before loading the splash scene.
		Invoke("LoadLevel", 2f);
	}

	void LoadLevel()
	{
		Application.LoadLevel("Splash");
	}

}
