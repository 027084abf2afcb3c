/*
 * Sets up the swipe tutorial run and owns the static flags it shares with PlayerControl. Start
 * clears the MOVE flags and LOAD_PLAY_LEVEL, because as statics they would otherwise keep their
 * values across scene loads. It then spawns one of each of the four obstacle prefabs ahead of the
 * player. Update polls two request flags: LOAD_PLAY_LEVEL starts the delayed switch to GameScene,
 * and LOAD_ENEMY, which PlayerControl sets after a slide, spawns one enemy and is cleared at once.
 */
using UnityEngine;
using System.Collections;

public class ObstaclePlacement : MonoBehaviour
{
    // To move left
    public static bool LEFT_MOVEOBSTACLE = true;
    public static bool RIGHT_MOVEOBSTACLE = false;
    public static bool UP_MOVEOBSTACLE = false;
    public static bool DOWN_MOVEOBSTACLE = false;

    /// <summary>
    /// MOVE_* name the action the player must perform now. PlayerControl halts the run while any of
    /// them is set and clears the one that matches the input.
    /// </summary>
    public static bool MOVE_LEFT = false;
    public static bool MOVE_RIGHT = false;
    public static bool MOVE_UP = false;
    public static bool MOVE_DOWN = false;
    public static bool LOAD_PLAY_LEVEL = false;
    public static bool LOAD_ENEMY = false;

    public Transform playerPos;


    public float timeCounter;
    public float timeLimit;

    public GameObject leftMoveObstacle;
    public GameObject rightMoveObstacle;
    public GameObject jumpObstacle;
    public GameObject slideObstacle;
	public GameObject enemyPrefab;
    public GameObject goodTOGoText;


    private Vector3 leftMoveObstaclePos;
    private Vector3 rightMoveObstaclePos;
    private Vector3 jumpObstaclePos;
    private Vector3 slideObstaclePos;



    void Start() {


        LOAD_PLAY_LEVEL = false;
        MOVE_DOWN = false;
        MOVE_LEFT = false;
        MOVE_RIGHT = false;
        MOVE_UP = false;
        timeCounter = 0;
        timeLimit = 5;

        // Fixed x and y for each obstacle prefab. Only x and y are used; z is always replaced by
        // the player's z plus a distance.
        leftMoveObstaclePos = new Vector3(0.0f, -3.81703f, 0);
        rightMoveObstaclePos = new Vector3(2.0f, -3.738121f, 0);
        jumpObstaclePos = new Vector3(-0.3519251f, -3.286075f, 0);
        slideObstaclePos = new Vector3(0.06101513f, -3.850612f, 0);


        // Obstacles are spaced 50 units apart. With the player at z = 0 they land at z 50, 100,
        // 150 and 200.
        Instantiate(leftMoveObstacle, new Vector3(leftMoveObstaclePos.x, leftMoveObstaclePos.y, playerPos.position.z + 50.0f), leftMoveObstacle.transform.rotation);
        Instantiate(rightMoveObstacle, new Vector3(rightMoveObstaclePos.x, rightMoveObstaclePos.y, playerPos.position.z + 100.0f), rightMoveObstacle.transform.rotation);
        Instantiate(jumpObstacle, new Vector3(jumpObstaclePos.x, jumpObstaclePos.y, playerPos.position.z + 150.0f), jumpObstacle.transform.rotation);
        Instantiate(slideObstacle, new Vector3(slideObstaclePos.x, slideObstaclePos.y, playerPos.position.z + 200.0f), slideObstacle.transform.rotation);
    }

    void moveLeftObstacle() {
        print("Moveleft");
        // Afterwards exactly one direction flag is true.
        MOVE_LEFT = true; MOVE_DOWN = false; MOVE_RIGHT = false; MOVE_UP = false;

    }
    void moveRightObstacle() {
        print("Move right");
        MOVE_RIGHT = true; MOVE_DOWN = false; MOVE_LEFT = false; MOVE_UP = false;
    }
    void moveUpObstacle() {
        print("Move up");
        MOVE_UP = true; MOVE_DOWN = false; MOVE_LEFT = false; MOVE_RIGHT = false;
    }
    void moveDownObstacle() {
        print("MoveDown");
        MOVE_DOWN = true; MOVE_LEFT = false; MOVE_RIGHT = false; MOVE_UP = false;
    }


    IEnumerator loadPlayLevel() {
        // The text appears 0.5 s after the request, and the scene loads 3 s later.
        yield return new WaitForSeconds(0.5f);
        goodTOGoText.SetActive(true);
        yield return new WaitForSeconds(3.0f);
        Application.LoadLevel("GameScene");
    }

    void Update() {

        if (LOAD_PLAY_LEVEL) {
            StartCoroutine("loadPlayLevel");
        }
        if (LOAD_ENEMY) {
            // The enemy reuses the left-move obstacle's rotation. Clearing the flag in the same
            // frame gives exactly one enemy per request.
            Instantiate(enemyPrefab, new Vector3(0.3233485f, -3.785759f, playerPos.position.z + 50.0f), leftMoveObstacle.transform.rotation);
            LOAD_ENEMY = false;
        }

    }
}
