using UnityEngine;

public class HighscoreScript : MonoBehaviour {
	public TextMesh highScoreText;
	
	private int highScore;
	
	// Use this for initialization
	void Start ()
	{
		// Read once at start, so a record saved later shows only after reload.
		highScore = PlayerPrefs.GetInt ("HighScore", 0);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A score of zero shows nothing instead of "0".
		if (highScore == 0)
		{
			highScoreText.text = string.Empty;
		}
		else
		{
			highScoreText.text = string.Empty+highScore;
		}
	}
}
