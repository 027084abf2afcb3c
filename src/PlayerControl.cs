/*
 * Runs the player through the tutorial. While no ObstaclePlacement MOVE flag and no
 * EnemyTutorial.NEAR_TO_PLAYER is set, the player runs forward at z velocity 12. Otherwise it
 * stops, freezes the animator and shows the prompt for the required action. Each frame a 3-unit
 * raycast from rayStartPos decides those flags: hitting an "Obstacles" or "Truck" collider copies
 * that object's ObstacleDetection booleans into MOVE flags, and any miss clears them all. Arrow
 * keys or SwipeControl flags act only when the matching MOVE flag is set. Jump and slide then
 * suppress the raycast for about a second.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour
{

    public float speed = 15.0f;
    public Animator playerAnimator;
    /// <summary>
    /// Lane x positions: left -2, centre 0, right 2.
    /// </summary>
    private float leftXPos;
    private float rightXPos;
    private float centreXPos;

    private Vector3 tempPos;
    public Transform rayStartPos;

    private RaycastHit hit;

    private ObstacleDetection objDetection;

    /// <summary>
    /// While this is false the raycast branch is skipped. The else branch then clears all four MOVE
    /// flags every frame, so the player keeps running past the obstacle it just handled.
    /// </summary>
    private bool shootRay = true;

    //Used for placing the left placement click;
    public GameObject moveLeftTexture;
    public GameObject moveRightTexture;
    public GameObject moveUpTexture;
    public GameObject moveDownTexture;
    public GameObject hitEnemyButton;



    /// <summary>
    /// Set true when an attack is made; Start resets it to false.
    /// </summary>
    public static bool AttackButtonPressed = false;


    // Use this for initialization
    void Start()
    {
        playerAnimator = GetComponent<Animator>();
        tempPos = transform.position;

        leftXPos = -2.0f;
        centreXPos = 0.0f;
        rightXPos = 2.0f;

        // The y velocity is kept so gravity and jumps carry on; only forward speed is forced.
        rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 12);
        playerAnimator.speed = 1.0f;
        // These statics survive a scene reload, so they are reset here before the first Update.
        AttackButtonPressed = false;
        EnemyTutorial.NEAR_TO_PLAYER = false;
        HitButtonScript.ButtonPressed = false;
    }

    // Update is called once per frame
    void Update()
    {
      


        // The run continues only when no action is pending.
        if (!ObstaclePlacement.MOVE_LEFT && !ObstaclePlacement.MOVE_RIGHT && !ObstaclePlacement.MOVE_UP && !ObstaclePlacement.MOVE_DOWN && !EnemyTutorial.NEAR_TO_PLAYER)
        {
            print("Play");
            rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 12);
            playerAnimator.speed = 1.0f;
            moveDownTexture.SetActive(false);
            moveUpTexture.SetActive(false);
            moveRightTexture.SetActive(false);
            moveLeftTexture.SetActive(false);


        }
        else {
            print("Stop");
            // Stopping zeroes only z. Animator speed 0 freezes the pose until the action is done.
            rigidbody.velocity = new Vector3(0, rigidbody.velocity.y, 0);
            playerAnimator.speed = 0.0f;
            if (ObstaclePlacement.MOVE_LEFT)
            {
                moveLeftTexture.SetActive(true);
            }
            if (ObstaclePlacement.MOVE_RIGHT)
            {
                moveRightTexture.SetActive(true);
            }
            if (ObstaclePlacement.MOVE_UP)
            {
                moveUpTexture.SetActive(true);
            }
            if (ObstaclePlacement.MOVE_DOWN)
            {
                moveDownTexture.SetActive(true);
            }
            if (EnemyTutorial.NEAR_TO_PLAYER)
            {
                hitEnemyButton.SetActive(true);
            }
           

        }

        // A key or swipe is ignored unless the matching MOVE flag is already set by the raycast.
        if (Input.GetKeyDown(KeyCode.UpArrow) || SwipeControl.MOVE_UP)
        {
            if (ObstaclePlacement.MOVE_UP)
            {
                playerAnimator.SetTrigger("Jump");
                // Upward speed 3 is applied while keeping forward speed 12. The next frame's play
                // branch preserves y, so the jump arc continues.
                rigidbody.velocity = new Vector3(0, 3.0f, 12);
                shootRay = false;
                SwipeControl.MOVE_UP = false;
                ObstaclePlacement.DOWN_MOVEOBSTACLE = true;
                ObstaclePlacement.MOVE_UP = false;
                SoundPlayScript.Instance.PlayJumpSound();
                
            }

        }
        if (Input.GetKeyDown(KeyCode.LeftArrow) || SwipeControl.MOVE_LEFT)
        {
            if (ObstaclePlacement.MOVE_LEFT)
            {
                tempPos = transform.position;

                // Snaps to lanes. x = 0.2 (centre band) becomes -2. x = 2.1 (right band) becomes
                // 0. x = -2 matches neither band, so it stays -2.
                if ((tempPos.x <= 0.5f) && (tempPos.x >= -0.5f))
                {
                    tempPos.x = leftXPos;
                }
                else if ((tempPos.x <= 2.5f) && (tempPos.x >= 1.5f))
                {
                    tempPos.x = centreXPos;
                }

                // This class never moves x itself; it only hands the target lane x to
                // SmoothTranslation.
                SmoothTranslation.TargetPosition = tempPos.x;
                SwipeControl.MOVE_LEFT = false;
                ObstaclePlacement.UP_MOVEOBSTACLE = true;
                 ObstaclePlacement.MOVE_LEFT = false;
            }


        }
        if (Input.GetKeyDown(KeyCode.RightArrow) || SwipeControl.MOVE_RIGHT)
        {
            if (ObstaclePlacement.MOVE_RIGHT)
            {
                tempPos = transform.position;

                // Mirror of the left case. x near 0 goes to 2, and x near -2 goes to 0.
                if ((tempPos.x <= 0.5f) && (tempPos.x >= -0.5f))
                {
                    tempPos.x = rightXPos;
                }
                else if ((tempPos.x <= -1.5f) && (tempPos.x >= -2.5f))
                {
                    tempPos.x = centreXPos;
                }

                SmoothTranslation.TargetPosition = tempPos.x;
                SwipeControl.MOVE_RIGHT = false;
                ObstaclePlacement.RIGHT_MOVEOBSTACLE = true;
                ObstaclePlacement.MOVE_RIGHT = false;

            }


        }
        if (Input.GetKeyDown(KeyCode.DownArrow) || SwipeControl.MOVE_DOWN)
        {
            if (ObstaclePlacement.MOVE_DOWN)
            {
                playerAnimator.SetTrigger("Scroll");
                shootRay = false;
                SoundPlayScript.Instance.PlaySlideSound();
                SwipeControl.MOVE_DOWN = false;
                // A completed slide requests one enemy spawn from ObstaclePlacement.
                ObstaclePlacement.LOAD_ENEMY = true;
                ObstaclePlacement.MOVE_DOWN = false;
               
            }

        }
        



        //Hit the eneym.
        if (HitButtonScript.ButtonPressed && EnemyTutorial.NEAR_TO_PLAYER)
        {
            // Clearing NEAR_TO_PLAYER lets the play branch resume the run on the next frame.
            this.GetComponent<Animator>().SetTrigger("AttackLeft");
            SoundPlayScript.Instance.PlayHitSound();
            AttackButtonPressed = true;
            EnemyTutorial.NEAR_TO_PLAYER = false;
        }

        //Ray Caste

        if (Physics.Raycast(rayStartPos.position, -transform.right, out hit, 3.0f) && shootRay)
        {
            // do something if hit
            Debug.DrawRay(rayStartPos.position, -transform.right, Color.red, 3.0f);
            // Only these two tags raise action flags. Other hits fall through and leave the flags
            // as they were.
            if (hit.collider.gameObject.tag == "Obstacles" || hit.collider.gameObject.tag == "Truck")
            {
                if (hit.collider.transform.root != null)
                {
                    // ObstacleDetection is read from the top of the hit object's hierarchy, so
                    // child colliders share their parent's settings.
                    objDetection = hit.collider.transform.root.GetComponent<ObstacleDetection>();
                }
                else {
                    objDetection = hit.collider.transform.GetComponent<ObstacleDetection>(); 
                }
                // These checks only set flags, and several can be set together if several booleans
                // are true.
                if (objDetection.toMoveDownCollider)
                {
                    ObstaclePlacement.MOVE_DOWN = true;
                }
                if (objDetection.toMoveLeftObstacle)
                {
                    ObstaclePlacement.MOVE_LEFT = true;
                }
                if (objDetection.toMoveRightCollider)
                {
                    ObstaclePlacement.MOVE_RIGHT = true;
                }
                if (objDetection.toMoveUpCollider)
                {
                    ObstaclePlacement.MOVE_UP = true;
                }
            }
        }
        else {
            // Any frame without a ray hit, or with shootRay false, clears all pending actions.
            ObstaclePlacement.MOVE_DOWN = false;
            ObstaclePlacement.MOVE_LEFT = false;
            ObstaclePlacement.MOVE_RIGHT = false;
            ObstaclePlacement.MOVE_UP = false;
            

        }

        if (!shootRay) {
           // This is started on every frame shootRay is false. The first coroutine to finish turns
           // the ray back on.
           StartCoroutine( "makeShootRAyTrue");
        }
    }

    IEnumerator makeShootRAyTrue()
    {
        // One second is long enough for the player to move off the obstacle that raised the flag.
        yield return new WaitForSeconds(1.0f);
        shootRay = true;
    
    }
}
