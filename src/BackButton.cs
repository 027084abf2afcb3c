using UnityEngine;

public class BackButton : MonoBehaviour {

	public GUITexture backButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Escape, or left-button release over backButton, loads the Menu scene.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("Menu");
		}
		else if(Input.GetMouseButtonUp(0) && backButton.HitTest(Input.mousePosition))
		{
			Application.LoadLevel("Menu");
		}	
	}
}
