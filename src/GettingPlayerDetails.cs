/*
 * Runs the player-details form used to submit a score: name and phone fields, submit and close
 * buttons, and a warning panel with its own close button. Entered values go straight into
 * SubmitScore's static player_Name and player_PhoneNo. Submit proceeds only when the phone number
 * has at least 10 characters; otherwise both labels are cleared and the enterNo warning is shown.
 * While the warning is up, EnterCorrectText holds back the form's actions until the warning's
 * close button is released. Text entry uses TouchScreenKeyboard, which is opened only in the
 * mobile branch.
 */
using UnityEngine;

public class GettingPlayerDetails : MonoBehaviour {

    /// <summary>
    /// This flag is true while the enter-number warning is shown, and it blocks submit, close and
    /// the input fields.
    /// </summary>
    public static bool EnterCorrectText;


    public GUITexture userNameInput,phoneNoInput,submitButton,closeButton,eneteNoClose;

    public Texture submitUp, submitDown, closeUp, closeDown;


    public GameObject enterNo;

    /// <summary>
    /// Each keyboard is paired with a flag below that stays true until the keyboard reports done,
    /// so Update keeps polling it across frames.
    /// </summary>
    private TouchScreenKeyboard keyBoard_PhoneNO, keyBoard_UserName;
    private bool nameKeyboardInput, numberKeyboardInput;
    /// <summary>
    /// Names and numbers longer than this are cut to their first 10 characters.
    /// </summary>
    private int maxChar = 10;
    public TextMesh playerName, playerNo;

   

    public SubmitScore submitScoreScript;
	// Use this for initialization
	void Start () {
        nameKeyboardInput = false;
        numberKeyboardInput = false;
        // The flag is static, so it is reset here in case an earlier showing of the form left the
        // warning on.
        EnterCorrectText = false;	
	}
	
	// Update is called once per frame
	void Update () {

        if (Application.platform == RuntimePlatform.LinuxPlayer || Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXWebPlayer)
        {
            if (Input.GetMouseButton(0))
            {
                if (closeButton.HitTest(Input.mousePosition) && !EnterCorrectText)
                    closeButton.texture = closeDown;

                if (submitButton.HitTest(Input.mousePosition) && !EnterCorrectText)
                {
                    submitButton.texture = submitDown;
                    
                }
                if (eneteNoClose.HitTest(Input.mousePosition))
                    eneteNoClose.texture = closeDown;
                


            }
            if (Input.GetMouseButtonUp(0))
            {
                // Closing only clears SubmitScore.ENTER_PLAYERNAME, the flag GameOverScript sets
                // to open this form.
                if (closeButton.HitTest(Input.mousePosition) && !EnterCorrectText)
                    SubmitScore.ENTER_PLAYERNAME = false;
                
               
                if (submitButton.HitTest(Input.mousePosition) && !EnterCorrectText)
                {
                    // Because entries are capped at maxChar, a keyboard-entered number passes only
                    // at exactly 10 characters. For example, 9 digits fails, while 12 digits are
                    // cut to 10 and pass; an empty entry has length 0 and fails.
                    if (SubmitScore.player_PhoneNo.Length >= 10)
                    {
                        // On this mouse path, submitting only raises SUBMIT_SCORE; the touch path
                        // below also calls submitDetails directly.
                        SubmitScore.SUBMIT_SCORE = true;
                    }
                    else
                    {
                        // On a failed check only the displayed labels are cleared; the SubmitScore
                        // values keep what was entered.
                        playerName.text = string.Empty;
                        playerNo.text = string.Empty;
                        EnterCorrectText = true;                            
                        enterNo.SetActive(true);
                        
                    }
                }
                // This button is not gated by EnterCorrectText, so it is the one way out of the
                // warning state.
                if(eneteNoClose.HitTest(Input.mousePosition))
                {
                    EnterCorrectText = false;
                    enterNo.SetActive(false);                        
                }

                eneteNoClose.texture = closeUp;
                closeButton.texture = closeUp;
                submitButton.texture = submitUp;
                
            }
        }

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.WP8Player)
        {

            if (Input.touchCount > 0)
            {
                Touch t = Input.GetTouch(0);
                if (t.phase == TouchPhase.Began)
                {
                    if (closeButton.HitTest(t.position))
                        closeButton.texture = closeDown;

                    if (submitButton.HitTest(t.position) && !EnterCorrectText)
                    {
                        submitButton.texture = submitDown;

                    }

                    if (userNameInput.HitTest(t.position) && !EnterCorrectText)
                    {
                        // The keyboard opens with an empty start string, so editing a field again
                        // replaces the earlier entry rather than adding to it.
                        keyBoard_UserName = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.Default);
                        nameKeyboardInput = true;

                    }

                    if (phoneNoInput.HitTest(t.position) && !EnterCorrectText)
                    {
                        keyBoard_PhoneNO = TouchScreenKeyboard.Open("", TouchScreenKeyboardType.NumberPad);
                        numberKeyboardInput = true;
                    }

                    if (eneteNoClose.HitTest(t.position))
                        eneteNoClose.texture = closeDown;

                }

                if (t.phase == TouchPhase.Ended)
                {
                    if (closeButton.HitTest(t.position) && !EnterCorrectText)
                        SubmitScore.ENTER_PLAYERNAME = false;


                    if (submitButton.HitTest(t.position) && !EnterCorrectText)
                    {
                        if (SubmitScore.player_PhoneNo.Length >= 10)
                        {
                            SubmitScore.SUBMIT_SCORE = true;
                            // On touch, the score is sent at once as well as flagged.
                            submitScoreScript.submitDetails();
                        }
                        else
                        {
                            playerName.text = string.Empty;
                            playerNo.text = string.Empty;
                            EnterCorrectText = true;
                            enterNo.SetActive(true);
                        }
                    }
                    if (eneteNoClose.HitTest(t.position))
                    {
                        EnterCorrectText = false;
                        enterNo.SetActive(false);
                    }

                    eneteNoClose.texture = closeUp;
                    closeButton.texture = closeUp;
                    submitButton.texture = submitUp;
                }

            }


            // The keyboard is polled every frame, and the flag is cleared only once it is done, so
            // its text is read exactly once.
            if (nameKeyboardInput)
            {
                if (keyBoard_UserName.done)
                {
                    // Empty text stores an empty name; longer text keeps its first maxChar
                    // characters, so 14 characters become their first 10.
                    if (keyBoard_UserName.text.Length == 0)
                        SubmitScore.player_Name = string.Empty;

                    else if (keyBoard_UserName.text.Length > maxChar)
                        SubmitScore.player_Name = keyBoard_UserName.text.Substring(0, maxChar);

                    else
                        SubmitScore.player_Name = keyBoard_UserName.text;
                        // These two lines run after whichever branch above was taken, so the label
                        // always shows the stored value.
                        playerName.text = SubmitScore.player_Name;
                        nameKeyboardInput = false;
                }
            }

            if (numberKeyboardInput)
            {
                if (keyBoard_PhoneNO.done)
                {
                    if (keyBoard_PhoneNO.text.Length == 0)
                        SubmitScore.player_PhoneNo = string.Empty;


                    else if (keyBoard_PhoneNO.text.Length > maxChar)
                        SubmitScore.player_PhoneNo = keyBoard_PhoneNO.text.Substring(0, maxChar);

                    else
                        SubmitScore.player_PhoneNo = keyBoard_PhoneNO.text;

                        // As with the name, the label and flag update after any branch, so the
                        // number is shown already truncated.
                        playerNo.text = SubmitScore.player_PhoneNo;
                        numberKeyboardInput = false;
                }
            }





        }

    
	}
}
