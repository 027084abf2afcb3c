/*
 * Swaps the sprite on press and release, then loads the LeaderBoard scene on release, for objects
 * tagged Leader.
 */
using UnityEngine;

public class LeaderBoardButton : MonoBehaviour {
    /// <summary>
    /// Needs at least two sprites: index 1 while pressed, index 0 after release.
    /// </summary>
    public Sprite[] leaderButton;
    // Use this for initialization
    void Start () 
    {
    
    }

    //tap down
    void OnMouseDown()
    {
        if (gameObject.tag == "Leader")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = leaderButton[1];
        }

    }
    //tap up
    void OnMouseUp()
    {
        if (gameObject.tag == "Leader")
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = leaderButton[0];
            Application.LoadLevel("LeaderBoard");
        } 
    }
}
