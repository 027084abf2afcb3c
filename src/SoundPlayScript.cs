/*
 * Keeps one persistent audio player across scenes. The first instance becomes Instance and
 * survives scene loads, later copies destroy themselves, and Awake adds one AudioSource per clip
 * to this object. Update applies the PlayMusic and PlaySound switches, saves the sound setting to
 * "musicoff" every frame, and swaps the looping run and jeep-engine sounds as JeepPower, the
 * loaded scene and PausingGame.Game_Paused change.
 */
using UnityEngine;
using System.Collections;

public class SoundPlayScript : MonoBehaviour
{
    public static bool PlayMusic = true;
    public static bool PlaySound = true;


    AudioSource backgroundSource;
    AudioSource jumpSource;
    AudioSource runSource;
    AudioSource slideSource;
    AudioSource fallSource;
    AudioSource hitSource;
    AudioSource coinSource;
    AudioSource jeepSource;
    AudioSource jeepEngineSource;
    AudioSource playerCollidingSource;
    AudioSource powerUpSource;
    AudioSource enemySource;
    AudioSource enemyDieSource;


    public static bool SoundStop = false;
    public static bool MusicStop = false;

    public AudioClip bgClip;
    public AudioClip jumpClip;
    public AudioClip runClip;
    public AudioClip engineClip;
    public AudioClip slideClip;
    public AudioClip fallCLip;
    public AudioClip hitClip;
    public AudioClip coinClip;
    public AudioClip jeepHitClip;
    public AudioClip playerCollidingClip;
    public AudioClip powerupClip;
    public AudioClip enemyDieClip;
    public AudioClip enemyHitClip;



    private static SoundPlayScript instance = null;
	/// <summary>
	/// Works as a run-loop state marker: false after the run sound starts on foot in GameScene,
	/// true after leaving GameScene or switching to the jeep. The pause branches also flip it, and
	/// pauseRunSound reads it.
	/// </summary>
	bool executeOnlyOnce = true;

    /// <summary>
    /// True while the music is stopped because PlayMusic is false, so Stop and Play each run once
    /// per switch.
    /// </summary>
    bool playMusicOnce = false;
    public static int musicoff;
    public MenuScript ms;
    public static SoundPlayScript Instance
    {
        get { return instance; }
    }




    private AudioSource AddAudio(AudioClip clip, bool loop, bool playAwake, float vol)
    {
        AudioSource newAudio = gameObject.AddComponent<AudioSource>();
        newAudio.clip = clip;
        newAudio.loop = loop;
        newAudio.playOnAwake = playAwake;
        newAudio.volume = vol;
        return newAudio;
    }






    void Awake()
    {
        // A second instance destroys its whole GameObject and returns before adding sources, so
        // only the first instance's sources exist.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(gameObject);


        backgroundSource = AddAudio(bgClip, true, true, 1.0f);
        runSource = AddAudio(runClip, true, false, 0.65f);
        jeepEngineSource = AddAudio(engineClip, true, false, 0.65f);
        slideSource = AddAudio(slideClip, false, false, 1.0f);
        fallSource = AddAudio(fallCLip, false, false, 1.0f);
        jumpSource = AddAudio(jumpClip, false, false, 1.0f);
        hitSource = AddAudio(hitClip, false, false, 0.5f);
        enemySource =  AddAudio(enemyHitClip, false, false, 0.35f);
        coinSource = AddAudio(coinClip, false, false, 1.0f);
        jeepSource = AddAudio(jeepHitClip, false, false, 1.0f);
        powerUpSource = AddAudio(powerupClip, false, false, 1.0f);
        playerCollidingSource = AddAudio(playerCollidingClip, false, false, 0.85f);
        enemyDieSource = AddAudio(enemyDieClip, false, false, 0.5f);
    }

    // Use this for initialization
    void Start()
    {



        // A saved 0 starts the music; a saved 1 turns PlaySound off, which Update then turns into
        // a muted listener.
        if (PlayerPrefs.GetInt( "musicoff") == 0)
        {

            backgroundSource.Play();
        }
        if (PlayerPrefs.GetInt("musicoff") == 1)
        {
            PlaySound = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (PlayMusic == false && playMusicOnce == false)
        {
            backgroundSource.Stop();
            Debug.Log("music off");
            playMusicOnce = true;
        }
        if (PlayMusic && playMusicOnce)
        {
            backgroundSource.Play();
            playMusicOnce = false;
        }

        // A listener volume of 0 silences every source, background music included. The state is
        // written to "musicoff" every frame, so Start restores it on the next launch.
        if (PlaySound == false)
        {
            jumpSource.Stop();
            runSource.Stop();
            slideSource.Stop();
            fallSource.Stop();
            hitSource.Stop();
            coinSource.Stop();
            jeepSource.Stop();
            jeepEngineSource.Stop();
            playerCollidingSource.Stop();
            powerUpSource.Stop();
            enemySource.Stop();
            AudioListener.volume = 0;
            musicoff = 1;
        }
        else
        {
            AudioListener.volume = 1;
            musicoff = 0;
        }
        PlayerPrefs.SetInt("musicoff", musicoff);

        #region PlayerMoveSound

        // Entering GameScene on foot while unpaused starts the run loop once and lowers the music
        // to 0.25.
        if (Application.loadedLevelName == "GameScene" && JeepPower.Player_On && executeOnlyOnce)
        {
            if (!PausingGame.Game_Paused)
            {
                jeepEngineSource.Stop();
                runSource.Play();
                backgroundSource.volume = 0.25f;
                executeOnlyOnce = false;
            }
        }
        //ExcuteOnce
        else if (Application.loadedLevelName != "GameScene" && executeOnlyOnce == false)
        {
            runSource.Stop();
            backgroundSource.volume = 0.5f;
            executeOnlyOnce = true;
        }

        // Switching to the jeep swaps the run loop for the engine loop. Setting executeOnlyOnce to
        // true lets the on-foot branch restart the run loop when JeepPower.Player_On returns.
        if (Application.loadedLevelName == "GameScene" && JeepPower.Jeep_On && executeOnlyOnce == false)
        {
            runSource.Stop();
            jeepEngineSource.Play();
            executeOnlyOnce = true;
        }

        if (PausingGame.Game_Paused)
        {
            // While paused, whichever loop is playing is paused, and executeOnlyOnce is set back
            // to the value that loop's start branch checks for.
            if (!executeOnlyOnce && runSource.isPlaying)
            {
                runSource.Pause();
                executeOnlyOnce = true;
            }

            if (executeOnlyOnce && jeepEngineSource.isPlaying)
            {
                jeepEngineSource.Pause();
                executeOnlyOnce = false;
            }
        }

        #endregion
    }

    public void PlayJumpSound()
    {
		// The run loop pauses for one second during a jump; PlaySound only gates the jump clip
		// itself.
		StartCoroutine ("pauseRunSound");
        if (PlaySound)
        {
            jumpSource.Play();
        }


    }

    public void PlaySlideSound()
    {
        StartCoroutine("pauseRunSound");
        if (PlaySound)
        {
            slideSource.Play();
        }

    }

    public void PlayFallSound()
    {
        runSource.Stop();
        if (PlaySound)
        {
            fallSource.Play();
        }
    }

    public void PlayEnemyDieSound()
    {

        // Unlike the methods that check PlaySound, this one and the hit, enemy-hit and coin
        // methods always call Play; a muted listener still silences them.
        enemyDieSource.Play();
    }

    public void PlayHitSound()
    {

        hitSource.Play();
    }

    public void PlayEnemyHitSound()
    {
        enemySource.Play();
    }

    public void PlayCoinSound()
    {
        coinSource.Play();
    }

    public void PlayPowerupSound()
    {
        if (PlaySound)
        {
            powerUpSource.Play();
        }

    }

    public void PlayJeepSound()
    {
        if (PlaySound)
        {
            jeepSource.Play();
        }

    }

    public void PlayPlayerCollideSound()
    {
        if (PlaySound)
        {
            playerCollidingSource.Play();
        }

    }

	IEnumerator pauseRunSound()
	{
		runSource.Pause ();
		yield return new WaitForSeconds (1.0f);
		// Only while the run sound is still on: on foot in GameScene, and the run not over.
		if (!executeOnlyOnce && !GameOver.gameOver)
			runSource.Play ();
	}
}
