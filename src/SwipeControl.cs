/*
 * Turns a single-finger touch into one of four static swipe flags that PlayerControl reads. The
 * start point is stored when the touch begins. When it ends, the larger axis of movement wins, and
 * the swipe counts only if it moved more than 50 pixels along that axis. Any set flag is cleared
 * 0.5 s later by makeThemFalse, so an unused swipe expires.
 */
using UnityEngine;
using System.Collections;

public class SwipeControl : MonoBehaviour
{

    public static bool MOVE_LEFT;
    public static bool MOVE_RIGHT;
    public static bool MOVE_UP;
    public static bool MOVE_DOWN;

    private Vector3 initailPos;


    // Use this for initialization
    void Start()
    {
        MOVE_DOWN = false;
        MOVE_RIGHT = false;
        MOVE_LEFT = false;
        MOVE_UP = false;
        initailPos = new Vector3(0,0,0);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.touchCount > 0) {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // touch.position is a Vector2; as a Vector3 its z is 0.
                initailPos = touch.position;

            }
            if (touch.phase == TouchPhase.Ended)
            {
                float deltaX = Mathf.Abs(touch.position.x - initailPos.x);
                float deltaY = Mathf.Abs(touch.position.y - initailPos.y);
                // Start (100,100) and end (180,130) give deltaX 80 > deltaY 30, and +80 > 50, so
                // MOVE_RIGHT. Equal deltas go to the vertical branch. A move of 50 pixels or less
                // sets nothing.
                if (deltaX > deltaY)
                {
                    if ((touch.position.x - initailPos.x) >50)
                    {
                        MOVE_RIGHT = true;
                    }
                    else if ((touch.position.x - initailPos.x) < -50) 
                    {
                        MOVE_LEFT = true;
                    }
                }
                else if (deltaY >= deltaX)
                {
                    if ((touch.position.y - initailPos.y) > 50)
                    {
                        MOVE_UP = true;
                    }
                    else if ((touch.position.y - initailPos.y) < -50) 
                    {
                        MOVE_DOWN = true;
                    }
                }

            }
        }
        if (MOVE_UP || MOVE_RIGHT || MOVE_LEFT || MOVE_DOWN)
        {
            // Started on every frame a flag is set, so several timers may be pending. Each one
            // clears all four flags.
            StartCoroutine("makeThemFalse");
        }
    }

    IEnumerator makeThemFalse() {
        yield return new WaitForSeconds(0.5f);
        MOVE_DOWN = false;
        MOVE_RIGHT = false;
        MOVE_LEFT = false;
        MOVE_UP = false;
    }
}
