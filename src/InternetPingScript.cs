/*
 * At scene start, sends one request to a fixed URL. Once the request completes, the static
 * connectionStatus is set to whether it finished without error; until then the flag keeps its
 * previous value.
 */
using UnityEngine;
using System.Collections;


public class InternetPingScript : MonoBehaviour {


    public static int AllowCount;
    public static bool AllowFlag = false;
    public static bool connectionStatus;
    WWW url_Ping;
    void Start()
    {
        url_Ping = new WWW("http://connectivity-check.example");
        StartCoroutine(waitPing(url_Ping));
    }

    IEnumerator waitPing(WWW url_Ping)
    {
        yield return url_Ping;

        if (url_Ping.error != null)
        {
            connectionStatus = false;
        }
        else
        {
            connectionStatus = true;
        }
    }

}
