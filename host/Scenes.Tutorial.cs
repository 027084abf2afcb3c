/*
 * Builds the tutorial: the road and camera as in the game, a runner with gravity on and four
 * hidden move prompts plus a hidden hit button, and a controller whose ObstaclePlacement gets four
 * obstacle templates and a tutorial enemy. Each obstacle's ObstacleDetection has exactly one flag
 * set after it is made. Unlike the game scene, the camera's follow target is set, to refPlayer.
 */
using UnityEngine;

/// <summary>The Tutorial scene and its prefabs, as ../shared/scenes.md lists them.</summary>
public static partial class Scenes
{
    /// <summary>
    /// A tutorial obstacle: its root holds ObstacleDetection with one flag set, and its trigger box
    /// stands where the runner's 3-unit ray meets it from the lane the runner is in, out of the
    /// lane the prompted move takes it to.
    /// </summary>
    static GameObject TutorialObstacle(string name, float boxX)
    {
        GameObject obstacle = Prefab(name);
        // The box is 1.5 wide, 3 high and 1 deep, shifted only along local x. At -4 it spans -4.75
        // to -3.25, while the boxes at 0, 0.35 and -0.06 straddle the obstacle's root.
        Box(obstacle, new Vector3(1.5f, 3, 1), new Vector3(boxX, 0, 0), trigger: true);
        obstacle.AddComponent<ObstacleDetection>();
        return Engine.Prefab(obstacle);
    }

    static void Tutorial()
    {
        GameObject camera = mainCamera;
        camera.transform.position = new Vector3(0, 0.1f, -6.5f);
        camera.AddComponent<PlaneRepeat>().Plane_Object = Road();

        GameObject player = Obj("Player", tag: "Player", at: new Vector3(0, -3.68f, 0));
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        // Gravity is on here, but RunnerBody freezes y, so physics still does not change the
        // runner's height.
        RunnerBody(player, true);
        player.AddComponent<Animator>();
        PlayerControl control = player.AddComponent<PlayerControl>();
        // rayStartPos is a child at the runner's own origin.
        control.rayStartPos = Obj("rayStartPos", player).transform;
        // Each Gui call takes the next cell, so the four prompts and then the hit button sit in
        // five consecutive cells, all inactive. From cell 0 they would be at x = 5, 105, 205, 305
        // and 405, all at y = 905.
        control.moveLeftTexture = Gui("moveLeftTexture", active: false).gameObject;
        control.moveRightTexture = Gui("moveRightTexture", active: false).gameObject;
        control.moveUpTexture = Gui("moveUpTexture", active: false).gameObject;
        control.moveDownTexture = Gui("moveDownTexture", active: false).gameObject;
        control.hitEnemyButton = HitButton("hitEnemyButton", active: false).gameObject;
        player.AddComponent<SmoothTranslation>();
        GameObject refPlayer = Obj("refPlayer");
        refPlayer.AddComponent<RefPlayer>().Player = player;
        SmoothFollow_CSharp follow = camera.AddComponent<SmoothFollow_CSharp>();
        // The follow target is refPlayer, not the runner itself.
        follow.Target = refPlayer.transform;
        follow.Distance = 6.5f;
        follow.Height = 3.78f;

        GameObject controller = Obj("Controller");
        ObstaclePlacement placement = controller.AddComponent<ObstaclePlacement>();
        controller.AddComponent<SwipeControl>();
        placement.playerPos = player.transform;
        // Each flag is set on the object Engine.Prefab returned, which is the one
        // ObstaclePlacement holds; RightMoveObstacle is the one whose box is moved to x = -4.
        placement.leftMoveObstacle = TutorialObstacle("LeftMoveObstacle", 0);
        placement.leftMoveObstacle.GetComponent<ObstacleDetection>().toMoveLeftObstacle = true;
        placement.rightMoveObstacle = TutorialObstacle("RightMoveObstacle", -4);
        placement.rightMoveObstacle.GetComponent<ObstacleDetection>().toMoveRightCollider = true;
        placement.jumpObstacle = TutorialObstacle("JumpObstacle", 0.35f);
        placement.jumpObstacle.GetComponent<ObstacleDetection>().toMoveUpCollider = true;
        placement.slideObstacle = TutorialObstacle("SlideObstacle", -0.06f);
        placement.slideObstacle.GetComponent<ObstacleDetection>().toMoveDownCollider = true;
        placement.goodTOGoText = Obj("goodTOGoText", active: false);
        // The "good to go" text starts inactive.
        placement.goodTOGoText.AddComponent<TextMesh>().text = "good to go";

        GameObject enemy = Prefab("TutorialEnemy", "Enemy");
        Body(enemy);
        // The tutorial enemy's box is solid, unlike the trigger boxes of the game's enemies, and
        // it has no sword child.
        Box(enemy, new Vector3(1, 2, 1));
        enemy.AddComponent<EnemyTutorial>();
        Obj("Model", enemy).AddComponent<Animator>();
        placement.enemyPrefab = Engine.Prefab(enemy);
    }
}
