/*
 * Fetches a JSON list of scores from a web service and shows the first entry. Start launches the
 * request. On success, waitForBoard reads the first entry's username, mobilenumber and score as
 * strings and masks the number, then sets Display_. From then on, Update copies the values into
 * the TextMeshes and the static playerName on every frame. On a request error it only prints a
 * message, and the fields stay unset.
 */
using UnityEngine;
using System.Collections;
using MiniJSON;

public class YesterDayScore : MonoBehaviour {
	
	public TextMesh UserName;
	public TextMesh PhoneNo;
	public TextMesh Score;
	public TextMesh yesterdayWinner;
	private string userName;
	private string phNo;
	private string score;
	
	public static string playerName;

    System.Collections.Generic.Dictionary<string,object> entry;
	
	bool Display_;

    char[] phArray;
	
	// Use this for initialization
	void Start () {
		
        WWW url_Yesterday = new WWW("http://scores.example/yesterdaytopscore.php?gamecode=runner");
		StartCoroutine(waitForBoard(url_Yesterday));


		
	}
	
	public IEnumerator waitForBoard(WWW urlYesterDay){
		
		yield return urlYesterDay;
		
		if(urlYesterDay.error!=null){
			print("No Internet");
		}else{
		
		var entries = Json.Deserialize(urlYesterDay.text) as System.Collections.Generic.List<object>;

        int Rank = 0;
        entry = null;
		// Only the first entry is read; Rank blocks every later iteration.
		foreach(var item in entries) {
			
			if(Rank<1){
				 entry = item as System.Collections.Generic.Dictionary<string,object>;
				userName = entry["username"].ToString();
				phNo = entry["mobilenumber"].ToString();
				score = entry["score"].ToString();
				Rank ++;
				
	            phArray = phNo.ToCharArray();

                // Keeps the first two and last two characters and replaces the rest with 'x'. For
                // example, "1234567" becomes "12xxx67". Four characters or fewer stay unchanged.
                for (int i = 0; i < phArray.Length; i++)
            {
                if (i == 0 || i== 1 || i==(phArray.Length-2) || i== (phArray.Length-1)){
                    phArray[i] = phArray[i];
                }
                else {
                    phArray[i] = 'x';
                }

            }
                phNo = new string(phArray);

				}
            
		}
            Display_ = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Until the request succeeds nothing is written, so the TextMeshes keep their scene text.
		if(Display_){
			UserName.text = userName;
			PhoneNo.text = phNo;
			Score.text = score;
			playerName =userName;
			yesterdayWinner.text = UserName.text;
		}
		
	}
}
