using UnityEngine;
using System.Collections;

public class NoInternetBG : MonoBehaviour {

	// Use this for initialization
	void Start () {
		WWW url_Submission = new WWW("https://www.google.co.in/");
		StartCoroutine (waitSubmission (url_Submission));

	}
	IEnumerator waitSubmission(WWW url_Submission)
	{
		yield return url_Submission;
		// Any request error shows this banner at full size, and a successful request hides it by
		// scaling it to zero.
		if (url_Submission.error != null)
			transform.localScale = new Vector3(1,1,1);
		else
			transform.localScale = new Vector3(0,0,0);
	}
}
