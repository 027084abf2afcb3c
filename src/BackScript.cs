/*
 * Shows the About or Help background and returns to the Menu scene on Escape or on a release over
 * the back button. The public static flags choose the background in Start, and every exit path
 * clears both. Desktop and editor builds use the mouse, and mobile builds use the first touch.
 */
using UnityEngine;

public class BackScript : MonoBehaviour {

	public GUITexture backButton;
	public Texture backUp;
	public Texture backDown;

	public GUITexture BGImage;
	public Texture aboutScreen;
	public Texture helpScreen;
	public static bool about_Bool = false;
	public static bool Help_Bool;
	
	/// <summary>
	/// If both flags are true, the About screen wins; if neither is true, BGImage keeps its
	/// assigned texture.
	/// </summary>
	void Start() {
	
		//About BG screen
		if(about_Bool) {
			BGImage.texture = aboutScreen;
		}
		//Help BG screen
		else if(Help_Bool) {
			BGImage.texture = helpScreen;
		}
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			about_Bool = false;
			Help_Bool = false;
			Application.LoadLevel("Menu");
		}
		
		
        if (Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer) {
            if(Input.GetMouseButton(0) && backButton.HitTest(Input.mousePosition) ) {
                backButton.texture = backDown;
            }
            // A release anywhere restores the up texture, but only a release over the button
            // leaves the scene.
            if(Input.GetMouseButtonUp(0)) {
                if(backButton.HitTest(Input.mousePosition)) {
                    about_Bool = false;
                    Help_Bool = false;
                    Application.LoadLevel("Menu");
                }
                backButton.texture= backUp;      
            }
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player) {
            if(Input.touchCount > 0) {
                Touch touch = Input.GetTouch(0);
                // The pressed texture appears only if the touch began on the button; a touch that
                // ends off the button just resets it.
                if(touch.phase == TouchPhase.Began) {
                    if(backButton.HitTest(touch.position)) {
                        backButton.texture = backDown;
                    }
                }
                if (touch.phase == TouchPhase.Ended) {
                    if(backButton.HitTest(touch.position)) {
                        about_Bool = false;
                        Help_Bool = false;
                        Application.LoadLevel("Menu");
                    }
                    backButton.texture = backUp;
                }
            }
        }

	}
}
