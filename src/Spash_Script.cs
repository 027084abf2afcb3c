/*
 * Loads the "Menu" scene three seconds after this object starts.
 */
using UnityEngine;

public class Spash_Script : MonoBehaviour {


	// Use this for initialization
	void Start ()
    {
        Invoke("LoadLevel", 3.0f);
	
	}

    void LoadLevel()
    {
        Application.LoadLevel("Menu");
    }
	
}
