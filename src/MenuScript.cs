/*
 * Runs the main menu. Each frame it redraws the sound and music toggles from SoundPlayScript's
 * static flags and quits on Escape. It then polls the mouse on desktop and editor builds, or the
 * first touch on mobile, for five GUITexture buttons. Pressing shows a down texture; releasing
 * over a button acts on it, restores the three plain buttons' up textures and redraws the toggles
 * from their flags. Play goes to the tutorial until the "Tutorial" pref is non-zero; help and
 * about load the same AboutUs scene and differ only in the BackScript flag raised first.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {

    public GUITexture playButton, helpButton, aboutButton, soundButton, musicButton;

    public Texture playButtonUp, playButtonDown, helpButtonUp, helpButtonDown, aboutUp, aboutDown, soundOn, soundOff, soundDown, musicOn, musicOff, musicDown;


	// Use this for initialization
	void Start () {

        // The stored sound setting, which SoundPlayScript put in force at launch; Update keeps it in step.
        if (PlayerPrefs.GetInt("musicoff") == 1)
            soundButton.texture = soundOff;
      
	}
	
	// Update is called once per frame
	void Update () {

        // This redraw runs before the input checks. A held mouse button therefore keeps the down
        // texture, which is reapplied each frame. A touch's down texture is set only in the Began
        // frame, so it is replaced on the next frame.
        if (SoundPlayScript.PlaySound)
            soundButton.texture = soundOn;

        else if (!SoundPlayScript.PlaySound)
            soundButton.texture = soundOff;
        

        if (SoundPlayScript.PlayMusic)
            musicButton.texture = musicOn;

        else if (!SoundPlayScript.PlayMusic)
            musicButton.texture = musicOff;

        

        // Unity reports the Android back key as Escape, so the back key quits from the menu.
        if (Input.GetKeyDown(KeyCode.Escape))      
            Application.Quit();


        if (Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            if (Input.GetMouseButton(0))
            {
                if (playButton.HitTest(Input.mousePosition))
                    playButton.texture = playButtonDown;

                if (aboutButton.HitTest(Input.mousePosition))
                    aboutButton.texture = aboutDown;

                if (helpButton.HitTest(Input.mousePosition))
                    helpButton.texture = helpButtonDown;

                if (soundButton.HitTest(Input.mousePosition))
                    soundButton.texture = soundDown;

                if (musicButton.HitTest(Input.mousePosition))
                    musicButton.texture = musicDown;
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (playButton.HitTest(Input.mousePosition))
                {
                    // GetInt defaults to 0, so a missing key counts as the tutorial not yet seen
                    // and the first launch loads Tutorial.
                    if (PlayerPrefs.GetInt("Tutorial", 0) != 0)
                        Application.LoadLevel("GameScene");
                    else
                        Application.LoadLevel("Tutorial");
                }

                if (aboutButton.HitTest(Input.mousePosition))
                {
                    // The flag is set before loading, because help and about open the same scene.
                    BackScript.about_Bool = true;
                    Application.LoadLevel("AboutUs");
                }

                if (helpButton.HitTest(Input.mousePosition))
                {
                    BackScript.Help_Bool = true;
                    Application.LoadLevel("AboutUs");
                }

                // Toggling only flips the static flag; the new texture comes from the redraw
                // further down.
                if (soundButton.HitTest(Input.mousePosition))
                    SoundPlayScript.PlaySound = !SoundPlayScript.PlaySound;

                if (musicButton.HitTest(Input.mousePosition))
                    SoundPlayScript.PlayMusic = !SoundPlayScript.PlayMusic;

                // The sound and music buttons are not reset to a fixed texture but redrawn from
                // their flags, so each toggle ends up showing its current state.
                playButton.texture = playButtonUp;
                aboutButton.texture = aboutUp;
                helpButton.texture = helpButtonUp;

                if (SoundPlayScript.PlaySound)
                    soundButton.texture = soundOn;

                else if (!SoundPlayScript.PlaySound)
                    soundButton.texture = soundOff;

                if (SoundPlayScript.PlayMusic)
                    musicButton.texture = musicOn;

                else if (!SoundPlayScript.PlayMusic)
                    musicButton.texture = musicOff;
            }
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
        {

            if (Input.touchCount > 0)
            {
                Touch t = Input.GetTouch(0);
                // The touch path repeats the mouse logic, with Began acting as the held phase and
                // Ended as the release phase.
                if (t.phase == TouchPhase.Began)
                {
                    if (playButton.HitTest(t.position))
                        playButton.texture = playButtonDown;

                    if (aboutButton.HitTest(t.position))
                        aboutButton.texture = aboutDown;

                    if (helpButton.HitTest(t.position))
                        helpButton.texture = helpButtonDown;

                    if (soundButton.HitTest(t.position))
                        soundButton.texture = soundDown;

                    if (musicButton.HitTest(t.position))
                        musicButton.texture = musicDown;
                    
                }
                if (t.phase == TouchPhase.Ended)
                {
                    if (playButton.HitTest(t.position))
                    {
                        if(PlayerPrefs.GetInt("Tutorial",0)!=0)
                            Application.LoadLevel("GameScene");
                        else
                            Application.LoadLevel("Tutorial");
                    }

                    if (aboutButton.HitTest(t.position))
                    {
                        BackScript.about_Bool = true;
                        Application.LoadLevel("AboutUs");
                    }

                    if (helpButton.HitTest(t.position))
                    {
                        BackScript.Help_Bool = true;
                        Application.LoadLevel("AboutUs");
                    }

                    if (soundButton.HitTest(t.position))                    
                        SoundPlayScript.PlaySound = !SoundPlayScript.PlaySound;

                    if (musicButton.HitTest(t.position))                    
                        SoundPlayScript.PlayMusic = !SoundPlayScript.PlayMusic;

                    playButton.texture = playButtonUp;
                    aboutButton.texture = aboutUp;
                    helpButton.texture = helpButtonUp;

                    if (SoundPlayScript.PlaySound)
                        soundButton.texture = soundOn;

                    else if (!SoundPlayScript.PlaySound)
                        soundButton.texture = soundOff;

                    if (SoundPlayScript.PlayMusic)
                        musicButton.texture = musicOn;

                    else if (!SoundPlayScript.PlayMusic)
                        musicButton.texture = musicOff;
                }


            }
        }


	}
}
