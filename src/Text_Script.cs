using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


/// <summary>
/// Copies the static counters into text meshes every frame. Enemy_Text shows Score_Value, not
/// Enemy_Count.
/// </summary>
public class Text_Script : MonoBehaviour {

    public TextMesh Coins_Text;
    public TextMesh Enemy_Text;
	public TextMesh diamondtext;
	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {

        Coins_Text.text = ScoreCounts.CoinsCount.ToString();
        Enemy_Text.text = ScoreCounts.Score_Value.ToString();
		diamondtext.text = ScoreCounts.diamondsc.ToString();

	}
}
