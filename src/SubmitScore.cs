/*
 * Shows the game-over panels according to two static flags and sends the final score. Update
 * activates at most one of the game-over, name-entry and leaderboard objects each frame.
 * submitDetails sends a GET request with the escaped name, phone number and integer score.
 */
using UnityEngine;

public class SubmitScore : MonoBehaviour
{
    public static bool ENTER_PLAYERNAME;
    public static bool SUBMIT_SCORE;

    public GameObject gameOverParent;
    public GameObject userNameParent;
    public GameObject finalLeaderboardPArent;
    public GameObject noInternetObj;
    public static string player_Name;
    public static string player_PhoneNo;

    static WWW url_Submission;
    InternetPingScript checkingInternetObj;
	// Use this for initialization
	void Start ()
    {
        ENTER_PLAYERNAME = false;
        SUBMIT_SCORE = false;
        player_Name = string.Empty;
        player_PhoneNo = string.Empty;
        checkingInternetObj = transform.GetComponent<InternetPingScript>();

    }
	
	// Update is called once per frame
	void Update ()
    {
	
        // Neither flag set shows game over, the name flag alone shows name entry, and both flags
        // show the leaderboard; SUBMIT_SCORE alone shows no panel.
        if(!ENTER_PLAYERNAME && !SUBMIT_SCORE)
        {
            gameOverParent.SetActive(true);
        }
        else
        {
            gameOverParent.SetActive(false);
        }

        if(ENTER_PLAYERNAME && !SUBMIT_SCORE)
        {
            userNameParent.SetActive(true);
        }
        else
        {
            userNameParent.SetActive(false);
        }

        if(ENTER_PLAYERNAME && SUBMIT_SCORE)
        {
            finalLeaderboardPArent.SetActive(true);
        }
        else
        {
            finalLeaderboardPArent.SetActive(false);
        }
	}


    //Sending Player Details to Server
    public void submitDetails()
    {
        
        if(player_Name.Length== 0)
        {
            player_Name = string.Empty;
        }


        // Without a connection both flags are cleared, so the next Update returns to the game-over
        // panel and shows the no-internet object.
        if(InternetPingScript.connectionStatus)
        {
            noInternetObj.SetActive(false);
            // The request starts when the WWW object is constructed and is kept in a static field;
            // its response is not read here.
            url_Submission = new WWW("http://scores.example/submitscore.php?username=" + WWW.EscapeURL(player_Name) + "&mobilenumber=" + WWW.EscapeURL(player_PhoneNo ?? string.Empty) + "&gamecode=omnew&score=" + (int)ScoreCounts.Score_Value);
        }
        else
        {
            ENTER_PLAYERNAME = false;
            SUBMIT_SCORE = false;
            noInternetObj.SetActive(true);
        }
    }

}
