/*
 * Runs the game-over screen. On load it copies the diamond count from ScoreCounts into a static
 * field and saves it to PlayerPrefs under "dv". Each frame it then polls input for three
 * GUITexture buttons. Desktop and editor builds read the left mouse button, and mobile builds read
 * only the first touch. Both show a down texture while a button is pressed, act on release, then
 * put every button back to its up texture; releasing over submit sets SubmitScore.ENTER_PLAYERNAME
 * instead of changing scene.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {

    public GUITexture button, menubutton, submitbutton;

    public Texture buttonUp, buttonDown;
    public Texture MenuUp, MenuDown;
    public Texture SubmitUp, SubmitDown;
    public static bool ButtonPressed;
    /// <summary>
    /// Holds the diamond count taken once in Start; being static, it is shared and readable as
    /// GameOverScript.diavalue.
    /// </summary>
    public static int diavalue;

    // Use this for initialization
    void Start () {

        diavalue = ScoreCounts.diamondsc;
        // Stores the count under key "dv", where it outlasts the scene change that any button
        // below triggers.
        PlayerPrefs.SetInt("dv", diavalue);
	}
	
	// Update is called once per frame
	void Update () {

        // Escape, which Unity also reports for the Android back key, returns to the menu on every
        // platform before any button is checked.
        if (Input.GetKeyDown(KeyCode.Escape))
            Application.LoadLevel("Menu");



        if (Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            // The held phase only swaps textures; nothing fires until release, so pressing a
            // button and releasing elsewhere just resets the textures.
            if (Input.GetMouseButton(0))
            {
                if (button.HitTest(Input.mousePosition))
                    button.texture = buttonDown;

                if (menubutton.HitTest(Input.mousePosition))
                    menubutton.texture = MenuDown;

                if (submitbutton.HitTest(Input.mousePosition))
                    submitbutton.texture = SubmitDown;
            }
            // The release phase acts on whichever button is under the cursor at release, not where
            // the press began.
            if (Input.GetMouseButtonUp(0))
            {
                if (button.HitTest(Input.mousePosition))
                {
                    button.texture = buttonUp;
                    Application.LoadLevel("GameScene");
                }
                if (menubutton.HitTest(Input.mousePosition))
                    Application.LoadLevel("Menu");

                if (submitbutton.HitTest(Input.mousePosition))
                    SubmitScore.ENTER_PLAYERNAME = true;

                // These resets run on every release, hit or not, so a pressed button never stays
                // in its down texture.
                button.texture = buttonUp;
                menubutton.texture = MenuUp;
                submitbutton.texture = SubmitUp;
            }
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
        {

            // Only the first touch is examined. Began and Ended mirror the mouse held and release
            // phases above.
            if (Input.touchCount > 0)
            {
                Touch t = Input.GetTouch(0);
                if (t.phase == TouchPhase.Began)
                {
                    if (button.HitTest(t.position))       
                        button.texture = buttonDown;
                            
                    if (menubutton.HitTest(t.position))       
                        menubutton.texture = MenuDown;
                            
                    if (submitbutton.HitTest(t.position))   
                        submitbutton.texture = SubmitDown;
                    
                }
                if (t.phase == TouchPhase.Ended)
                {
                    if (button.HitTest(t.position))
                    {
                        button.texture = buttonUp;
                        Application.LoadLevel("GameScene");
                    }
                    if (menubutton.HitTest(t.position))                    
                        Application.LoadLevel("Menu");

                    if (submitbutton.HitTest(t.position))                    
                        SubmitScore.ENTER_PLAYERNAME = true;


                    button.texture = buttonUp;
                    menubutton.texture = MenuUp;
                    submitbutton.texture = SubmitUp;
                }
            } 

        }



	}
}
