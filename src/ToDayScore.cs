/*
 * Requests today's top scores at Start. The waitForBoard coroutine parses the JSON array into up
 * to five name, masked phone number and score strings. Once parsing ends, Update writes all five
 * slots into the TextMesh arrays every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class ToDayScore : MonoBehaviour
{
    public TextMesh[] UserName;
    public TextMesh[] PhoneNo;
    public TextMesh[] Score;
    /// <summary>
    /// Fixed at five entries; the TextMesh arrays need at least five elements, since Update indexes
    /// 0 to 4.
    /// </summary>
    string[] userName = new string[5];
    string[] phNo = new string[5];
    string[] score = new string[5];
    bool Display_;
    char[] phArray;
    // Use this for initialization
    void Start ()
    {
        WWW urlTodayDay = new WWW("http://scores.example/todaytopscore.php?gamecode=omnew");
        StartCoroutine(waitForBoard(urlTodayDay));
	
	}
    Dictionary<string,object> entry = null;
    public IEnumerator waitForBoard(WWW urlTodayDay)
    {
        yield return urlTodayDay;
        if(urlTodayDay.error !=null)
        {
            print("No Internet");
        }
        else
        {
            List<object> entries = Json.Deserialize(urlTodayDay.text) as List<object>;
            int Rank = 0;
            entry = null;
            foreach(var item in entries)
            {
                // Entries past the fifth are skipped; with fewer than five entries, the remaining
                // slots stay null.
                if(Rank < 5)
                    {
                        entry = item as Dictionary<string, object>;

                        userName[Rank] = entry["username"].ToString();
                        phNo[Rank] = entry["mobilenumber"].ToString();
                        score[Rank] = entry["score"].ToString();

                        phArray = phNo[Rank].ToCharArray();

                        for(int i=0; i<phArray.Length; i++)
                        {
                            // Keeps the first two and last two characters and replaces the rest
                            // with 'x': a ten-digit 9876543210 becomes 98xxxxxx10, and strings of
                            // four or fewer characters are left unchanged.
                            if(i==0 || i==1 || i == phArray.Length-2 || i == phArray.Length-1)
                            {
                                phArray[i] = phArray[i];
                            }
                            else
                            {
                                phArray[i] = 'x';
                            }
                        }
                        phNo[Rank] = new string(phArray);
                        Rank++;
                    }
            }

            Display_ = true;
        }
    }
	// Update is called once per frame
	void Update ()
    {
	    if(Display_)
        {
            for(int i=0; i<5; i++)
            {
                UserName[i].text = userName[i];
                PhoneNo[i].text = phNo[i];
                Score[i].text = score[i];
            }
        }
	}
}
