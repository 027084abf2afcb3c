/*
 * Turns a mouse drag into swipe flags that other scripts read. Pressing sets swordHit and records
 * the start point. While the button is held, a drag past 100 pixels along its dominant axis sets
 * the matching move flag. The _flag copies stop a direction from firing twice in one drag and are
 * cleared on release. The move flags and swordHit are only ever set here, never cleared.
 */
using UnityEngine;

public class SwapControl : MonoBehaviour
{
	public static bool moveLeft = false;
	public static bool moveRight;
	public static bool moveUp;
	public static bool moveDown;
	public static bool swordHit;

	bool mouseDown;

	Vector3 Initial_Pos;
	float max_Diff_X;
	float max_Diff_Y;

	public static bool moveLeft_flag;
	public static bool moveRight_flag;
	public static bool moveUp_flag;
	public static bool moveDown_flag;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			swordHit = true;
			mouseDown = true;
			Initial_Pos = Input.mousePosition;
		}

		if (mouseDown == true)
		{
			//We Do Substraction Because In Some Systems Position May Have -ve Value.
			max_Diff_X = Mathf.Abs( Input.mousePosition.x - Initial_Pos.x );
			max_Diff_Y = Mathf.Abs ( Input.mousePosition.y - Initial_Pos.y );
			
			// Ties go to the vertical branch, so a drag of (120, 120) counts as up.
			if ( max_Diff_X > max_Diff_Y)
			{
				if ( Input.mousePosition.x - Initial_Pos.x > 100f && moveRight_flag == false)
				{
					moveRight = true;
					moveRight_flag = true;
				}
				else if ( Input.mousePosition.x - Initial_Pos.x < -100f && moveLeft_flag == false)
				{
					moveLeft = true;
					moveLeft_flag = true;
				}
			}
			else if ( max_Diff_Y >= max_Diff_X)
			{
				if (Input.mousePosition.y - Initial_Pos.y > 100f && moveUp_flag == false)
				{
					moveUp = true;
					moveUp_flag = true;
				}
				else if (Input.mousePosition.y - Initial_Pos.y < -100f && moveDown_flag == false)
				{
					moveDown = true;
					moveDown_flag = true;
				}
			}
		}
		
		if (Input.GetMouseButtonUp(0))
		{
			mouseDown = false;
			moveLeft_flag = false;
			moveRight_flag = false;
			moveUp_flag = false;
			moveDown_flag = false;
		}
	}//Update Ends Here.
}//class Ends Here.
