/*
 * Checks connectivity once per application run by requesting a web page. If the request errors,
 * this object is shown at scale 1; on success it is hidden at scale 0.
 */
using UnityEngine;
using System.Collections;

public class TurnOnInternet : MonoBehaviour {


    public static bool checkStarted = false;
	// Use this for initialization
	void Start () {
	    // The static guard means later loads of the scene skip the check and keep the object's
	    // scene scale.
	    if(!checkStarted){
        WWW url_Ping;
        url_Ping = new WWW("https://www.google.co.in/");

        StartCoroutine(waitPing(url_Ping));
        checkStarted = true;
		}
	}
	
	IEnumerator waitPing(WWW url_Ping)
	{
        // Yielding the request suspends until the download completes or fails.
        yield return url_Ping;

        if (url_Ping.error != null)
        {
            transform.localScale = new Vector3(1, 1, 1);
        }
        else {
            transform.localScale = new Vector3(0, 0, 0);
        }
	}
}
