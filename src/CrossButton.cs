using UnityEngine;

public class CrossButton : MonoBehaviour {
public GUITexture cross;
		// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {

// A left click counts only when it lands on the cross texture.
if (Input.GetMouseButtonDown (0)) {
			if (cross.HitTest (Input.mousePosition)) {
				Application.LoadLevel ("Menu");
			}
		}
	
// Escape, which the back key also raises, leaves without a click.
if(Input.GetKeyDown(KeyCode.Escape))
{
Application.LoadLevel ("Menu");
}
}
}
