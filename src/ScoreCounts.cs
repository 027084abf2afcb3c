/*
 * Keeps the run's shared counters in statics and adds to the score on a fixed tick while the game
 * is not over: every 0.05 s it adds 50 in the jeep and 7 on foot. Start resets the counters and
 * loads the saved diamonds. The high-score sprite shows for 1.5 s the first time the score passes
 * a saved high score above zero.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class ScoreCounts : MonoBehaviour
{
    public static int CoinsCount;
    public static ObscuredInt diamondsc;
    public static int Enemy_Count;
    public static ObscuredInt Score_Value;
    float timeLimit;
    float timeCounter;
    int highScore;
    bool executeOnlyOnce;
    public GameObject highScoreSprite;
    int firstGame;
	// Use this for initialization
	void Start ()
    {
        CoinsCount = 0;
        Enemy_Count = 0;
        Score_Value = 0;
        timeCounter = 0.0f;
        timeLimit = 0.05f;
        firstGame = PlayerPrefs.GetInt("firstGame");
       
        diamondsc = PlayerPrefs.GetInt("dv");
        // On the first launch with no saved diamonds the player gets 1; firstGame is then stored
        // as 1, so this happens once.
        if(diamondsc == 0 && firstGame==0)
        {
            diamondsc = 1;
        }
        PlayerPrefs.SetInt("firstGame", 1);
        highScore = PlayerPrefs.GetInt("HighScore",0);
        executeOnlyOnce = true;
        print("Diamonds:" + diamondsc);
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        if(!GameOver.gameOver)
        {
             timeCounter += Time.deltaTime;
            if(timeCounter >= timeLimit)
            {
                if (JeepPower.Jeep_On)
                {
                    Score_Value = Score_Value + 50;
                }

                else
                {
                    Score_Value = Score_Value + 7;
                }
                timeCounter = 0.0f;
            }
        }
        // executeOnlyOnce limits the sprite to a single showing per run.
        if(highScore >0 && Score_Value > highScore && executeOnlyOnce)
        {
            highScoreSprite.SetActive(true);
            Destroy(highScoreSprite, 1.5f);
            executeOnlyOnce = false;
        }

	}
}
