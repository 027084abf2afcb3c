using UnityEngine;
using System.Collections;


public class InternetPingScript : MonoBehaviour {


    public static int AllowCount;
    public static bool AllowFlag = false;
    public static bool connectionStatus;
    WWW url_Submission;
    /// <summary>
    /// connectionStatus stays false until the request finishes. Any error, including no network,
    /// leaves it false.
    /// </summary>
    void Start()
    {
        url_Submission = new WWW("http://connectivity-check.example");
        StartCoroutine(waitSubmission(url_Submission));
    }

    IEnumerator waitSubmission(WWW url_Submission)
    {
        yield return url_Submission;

        if (url_Submission.error != null)
        {
            connectionStatus = false;
        }
        else
        {
            connectionStatus = true;
        }
    }

}
