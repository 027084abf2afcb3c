using UnityEngine;

public class HitButtonScript : MonoBehaviour {
	
	//Need To Import UnityEngine Namespcae to use GUITexture.
	public GUITexture button ;
	public Texture buttonUp;
	public Texture buttonDown;
	
	//Flag Variables
	public static bool ButtonPressed;

	// Use this for initialization
	void Start ()
	{
		button = GetComponent<GUITexture>();
		// ButtonPressed is static and shared, so every scene load clears it here.
		ButtonPressed = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//-------Platform Specific Begins -----------------------
		if ( Application.platform == RuntimePlatform.LinuxPlayer  
		|| Application.platform == RuntimePlatform.OSXPlayer 
		|| Application.platform == RuntimePlatform.OSXWebPlayer 
		|| Application.platform == RuntimePlatform.WindowsEditor 
		|| Application.platform == RuntimePlatform.WindowsPlayer
		|| Application.platform == RuntimePlatform.WindowsWebPlayer)
		{
			// Holding the mouse over the button keeps it pressed every frame.
			if( Input.GetMouseButton(0) && button.HitTest(Input.mousePosition))
			{
				button.texture = buttonDown;
				ButtonPressed = true;
			}
			
				// Release only counts if the pointer is still over the button; releasing elsewhere
				// leaves ButtonPressed true.
				if( Input.GetMouseButtonUp(0) && button.HitTest(Input.mousePosition))
				{
					 button.texture = buttonUp;
					 ButtonPressed = false;
				}
		}
		//-------Platform Specific Ends -----------------------
		
		//--------Touch Based Begins ----------------------------
		if( Application.platform == RuntimePlatform.Android || 
		    Application.platform == RuntimePlatform.IPhonePlayer || 
		    Application.platform == RuntimePlatform.WP8Player )
		{
			// Only the first touch is checked, so a second finger never presses the button.
			if ( Input.touchCount > 0)
			{
				var t = Input.GetTouch(0);
				// A touch press registers only on the frame it begins, not when a finger slides
				// onto the button.
				if ( t.phase == TouchPhase.Began && button.HitTest ( t.position))
				{
					button.texture = buttonDown;
					ButtonPressed = true;
				}
				// As with the mouse, lifting the finger off the button leaves it pressed.
				if ( t.phase == TouchPhase.Ended && button.HitTest( t.position))
				{
					button.texture = buttonUp;
					ButtonPressed = false;
				}
			}
		}
		//--------Touch Based Ends ----------------------------
		
	}//Update Ends Here
	
}//class Ends Here
