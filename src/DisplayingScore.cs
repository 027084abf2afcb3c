/*
 * Shows the coin, enemy and score totals once when the scene starts.
 */
using UnityEngine;

public class DisplayingScore : MonoBehaviour {

	public TextMesh Coins_Text;
	public TextMesh Enemy_Text;
	public TextMesh score_Text;
	
	private int highScore;
	// Use this for initialization
	void Start () {
		Coins_Text.text = ""+ScoreCounts.CoinsCount;
		Enemy_Text.text = ""+ScoreCounts.Enemy_Count;
		score_Text.text = ""+ScoreCounts.Score_Value;
		
		// If no HighScore is saved, 0 is used, so any positive score is stored.
		highScore = PlayerPrefs.GetInt ("HighScore", 0);
		
		if (ScoreCounts.Score_Value > highScore)
		{
			PlayerPrefs.SetInt ("HighScore", ScoreCounts.Score_Value); 
		}
	}
}
