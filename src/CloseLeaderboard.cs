/*
 * Swaps a close button's texture while it is pressed, and on release over the button clears both
 * SubmitScore flags. It reads the mouse on desktop, editor and web-player platforms, and the first
 * touch on Android, iPhone and WP8. Every other platform gets no input handling.
 */
using UnityEngine;

public class CloseLeaderboard : MonoBehaviour {

	public GUITexture closeButton;
	public Texture closeUP;
	public Texture closeDown;
		
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Only the Windows editor is listed here, so clicks in the OS X editor are not handled.
		if ((Application.platform == RuntimePlatform.LinuxPlayer) ||
			(Application.platform == RuntimePlatform.WindowsPlayer) ||
			(Application.platform == RuntimePlatform.OSXPlayer) ||
			(Application.platform == RuntimePlatform.WindowsEditor) ||
			(Application.platform == RuntimePlatform.WindowsWebPlayer) ||
			(Application.platform == RuntimePlatform.OSXWebPlayer))
		{
			if (Input.GetMouseButton(0))
			{
				if (closeButton.HitTest (Input.mousePosition))
				{
					closeButton.texture = closeDown;
				}
			}
			
			// The texture returns to closeUP on any release, even one outside the button. The
			// flags are cleared only when the release lands on the button.
			if (Input.GetMouseButtonUp(0))
			{
				if (closeButton.HitTest (Input.mousePosition))
				{
					SubmitScore.ENTER_PLAYERNAME = false;
					SubmitScore.SUBMIT_SCORE = false;
				}
				closeButton.texture = closeUP;
			}
		}
		
		if ((Application.platform == RuntimePlatform.Android) ||
			(Application.platform == RuntimePlatform.IPhonePlayer) ||
			(Application.platform == RuntimePlatform.WP8Player))
		{	
			if (Input.touchCount > 0)
			{
				// Only the first touch is read, so a second finger cannot press the button.
				Touch touch = Input.GetTouch (0);
				
				if (touch.phase == TouchPhase.Began)
				{	
					if (closeButton.HitTest (touch.position))
					{
						closeButton.texture = closeDown;
					}
				}
				if (touch.phase == TouchPhase.Ended)
				{
					if (closeButton.HitTest (touch.position))
					{
						SubmitScore.ENTER_PLAYERNAME = false;
						SubmitScore.SUBMIT_SCORE = false;
					}
					closeButton.texture = closeUP;
				}
			}
		}
	}
}
