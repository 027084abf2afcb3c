/*
 * Each frame, decides between ending the run and offering a paid continue.
 */
using UnityEngine;
using System.Collections;

public class GameOver : MonoBehaviour {

	public static bool gameOver = false;
	public static bool ActivateSaveMe;	
	GUITexture saveme;
	GUITexture cross;

	// Use this for initialization
	void Start () {
		ActivateSaveMe = false;
		gameOver = false;
		saveme = GameObject.Find ("saveme").GetComponent<GUITexture>();
		cross = saveme.transform.FindChild("cross").GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update () {
		// On zero health or a save-me request: with no diamonds, or after the cross is pressed, it
		// ends the game. Otherwise it pauses time and shows the save-me prompt.
		if (Health.health_Count <= 0 || ActivateSaveMe == true) 
		{
			if(ScoreCounts.diamondsc == 0 || savemehit.crosstrue == true){
				gameOver = true;
				// This is started again on every frame that the condition holds.
				StartCoroutine ("loadGameOverScene");
			}
			else if (ScoreCounts.diamondsc > 0) {
				Time.timeScale = 0;
				saveme.enabled = true;
				cross.enabled = true;
			}
		}
	}
	
	IEnumerator loadGameOverScene()
	{
		// WaitForSeconds runs on scaled time, so the scene load waits while timeScale is 0.
		yield return new WaitForSeconds (3);
		Application.LoadLevel ("GameOver");
	}
}
