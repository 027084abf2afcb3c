using UnityEngine;

/// <summary>
/// Holds four inspector flags only. Start and Update do nothing.
/// </summary>
public class ObstacleDetection : MonoBehaviour
{
    public bool toMoveLeftObstacle;
    public bool toMoveRightCollider;
    public bool toMoveUpCollider;
    public bool toMoveDownCollider;
    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
       
	
	}
}
