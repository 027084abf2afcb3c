/*
 * Shows this background only when a test web request fails.
 */
using UnityEngine;
using System.Collections;

public class NoInternetBG : MonoBehaviour {

	// Use this for initialization
	void Start () {
		WWW url_Ping = new WWW("https://www.google.co.in/");
		StartCoroutine (waitPing (url_Ping));

	}
	IEnumerator waitPing(WWW url_Ping)
	{
		// Yielding the request suspends the coroutine until the request finishes or fails.
		yield return url_Ping;
		if (url_Ping.error != null)
			transform.localScale = new Vector3(1,1,1);
		else
			transform.localScale = new Vector3(0,0,0);
	}
}
