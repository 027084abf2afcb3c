/*
 * Pauses and resumes play by setting Time.timeScale to 0 or 1 and mirroring that in the static
 * Game_Paused flag. Escape toggles the pause. A pause button and the pause menu's menu, resume and
 * restart buttons respond to the mouse on desktop and web players or to the first touch on phones.
 * A press only swaps in the pressed texture; the action happens on release over the button, after
 * which the textures return to the up state. Update keeps running while timeScale is 0, which lets
 * the paused menu take input.
 */
using UnityEngine;

public class PausingGame : MonoBehaviour {
	/// <summary>
	/// Static and shared by every instance; reset in Start.
	/// </summary>
	public static bool Game_Paused;
	public GUITexture pauseButton;
	public Texture pauseUp;
	public Texture pauseDown;
	public GameObject pauseMenu;
	public GUITexture pauseTexture;
	public GUITexture menuTexture;
	public GUITexture restartTexture;
	public GUITexture playTexture;
	public Texture menuUp;
	public Texture menuDown;
	public Texture restartUp;
	public Texture restartDown;
	public Texture playUp;
	public Texture playDown;
	// Use this for initialization	
	void Start () {
	
		// Time.timeScale persists across scene loads, so resetting it here keeps a reloaded scene
		// from starting frozen or flagged as paused.
		Game_Paused = false;
		Time.timeScale = 1f;
	}
	
	// Update is called once per frame
	void Update () {


		// Escape is checked before the menu blocks, so a toggle takes effect in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(Game_Paused)
			{
				Time.timeScale = 1f;
				Game_Paused = false;
			}
			else
			{
				Time.timeScale = 0f;
				Game_Paused = true;
			}
		}

		if(Game_Paused)
		{
			pauseMenu.SetActive(true);


			if(Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXWebPlayer|| Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
			{
				
				
				
				// Each button's hit test runs separately, so overlapping buttons would all react
				// to one click.
				if(Input.GetMouseButtonDown(0))
				{
					
					if(menuTexture.HitTest(Input.mousePosition))
					{
						
						menuTexture.texture = menuDown;
						
						
					}
					
					if(playTexture.HitTest(Input.mousePosition))
					{
						playTexture.texture = playDown;
					}
					
					
					if(restartTexture.HitTest(Input.mousePosition))
					{
						
						
						restartTexture.texture = restartDown;
						
						
					}
					
				}

				// A release anywhere resets all three menu textures, so dragging off a pressed
				// button cancels it.
				if(Input.GetMouseButtonUp(0))
				{

					if(menuTexture.HitTest(Input.mousePosition))
					{
						
						// Unlike restart, this path leaves timeScale at 0 and Game_Paused set when
						// the Menu scene loads.
						Application.LoadLevel ("Menu");
						
						
					}
					if(playTexture.HitTest(Input.mousePosition))
					{
						Time.timeScale = 1f;
						Game_Paused = false;
					}
					
					
					if(restartTexture.HitTest(Input.mousePosition))
					{
						// timeScale is restored before reloading because it outlives the scene
						// load.
						Time.timeScale = 1f;
						Game_Paused = false;
						Application.LoadLevel (Application.loadedLevel);
						
						
					}
					
					
					
					
					menuTexture.texture = menuUp;
					playTexture.texture = playUp;
					restartTexture.texture = restartUp;
					
				}
				
				
				
			}


			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
			{
				if(Input.touchCount>0)
				{
					// Only the first touch is considered; other fingers are ignored.
					Touch touch = Input.GetTouch(0);
					
					
					if(touch.phase == TouchPhase.Began)
					{
						
						
						if(menuTexture.HitTest(touch.position))
						{
							
							menuTexture.texture = menuDown;
							
							
						}
						
						if(playTexture.HitTest(touch.position))
						{
							playTexture.texture = playDown;
						}
						
						
						if(restartTexture.HitTest(touch.position))
						{
							
							
							restartTexture.texture = restartDown;
							
							
						}
						
					}
				
					if(touch.phase == TouchPhase.Ended)
					{
						
						if(menuTexture.HitTest(touch.position))
						{
							
							Application.LoadLevel ("Menu");
							
							
						}
						if(playTexture.HitTest(touch.position))
						{
							Time.timeScale = 1f;
							Game_Paused = false;
						}
						
						
						if(restartTexture.HitTest(touch.position))
						{
							Time.timeScale = 1f;
							Game_Paused = false;
							Application.LoadLevel (Application.loadedLevel);
							
						}
						
						
						
						
						menuTexture.texture = menuUp;
						playTexture.texture = playUp;
						restartTexture.texture = restartUp;
						
					}
					
				}
				
				
				
			}

			
		}

		// This is a separate check rather than an else, so resuming through the play button also
		// hides the menu and tests the pause button in the same frame.
		if(!Game_Paused)
		{
			pauseMenu.SetActive(false);

			if(Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXWebPlayer|| Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.LinuxPlayer)
			{
				if(Input.GetMouseButtonDown(0))
				{
					
					if(pauseButton.HitTest(Input.mousePosition))
						
					{
						
						pauseButton.texture = pauseDown;
						
						
					}
					
				}
				if(Input.GetMouseButtonUp(0))
				{
					
					// Pausing happens on release, and the paused block above has already run this
					// frame, so the menu first takes input on the next frame.
					if(pauseButton.HitTest(Input.mousePosition))
						
					{
						
						Time.timeScale = 0f;
						Game_Paused = true;
						
						
					}
					
					pauseButton.texture = pauseUp;
					
					
				}
			}


			if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.WP8Player)
			{

				if(Input.touchCount>0)
				{
					Touch touch = Input.GetTouch(0);
					
					
					if(touch.phase == TouchPhase.Began)
					{
						
						if(pauseButton.HitTest(touch.position))
							
						{
							
							pauseButton.texture = pauseDown;
							
							
						}
						
					}
					
					if(touch.phase == TouchPhase.Ended)
					{
						
						if(pauseButton.HitTest(touch.position))
							
						{
							
							Time.timeScale = 0f;
							Game_Paused = true;
							
							
						}
						
						pauseButton.texture = pauseUp;
						
						
					}
					
				}
			}
			
			
		}

	}



}
