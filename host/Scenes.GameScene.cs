/*
 * Builds the running level in code: a camera over seven repeating road pieces, the HUD with score,
 * health bar, hit and pause buttons, the runner on foot, an inactive jeep, and inactive spawner
 * roots that StartGame is handed. Small helpers add colliders and rigidbodies and make root
 * templates tagged for collisions. Finished obstacle, pickup and enemy templates go to
 * Engine.Prefab, and the road obstacles are listed in the order their spawner expects. Objects are
 * cross-linked through public fields, and a link set before a Fill call stays as it is, since Fill
 * fills only fields still empty.
 */
using UnityEngine;

/// <summary>GameScene and its prefabs, as ../shared/scenes.md lists them.</summary>
public static partial class Scenes
{
    /// <summary>
    /// Length of one road piece along z. Piece i sits at z = 37.75 * i and its surface box is 37.75
    /// long, so piece 1 ends where piece 2 begins (z = 56.625), and the seven pieces span z from
    /// -18.875 to 245.375.
    /// </summary>
    const float RoadPiece = 37.75f;

    /// <summary>
    /// Adds another BoxCollider on each call, so an object can carry several; unless told otherwise
    /// it is centred on the object, solid and enabled.
    /// </summary>
    static Collider Box(GameObject go, Vector3 size, Vector3 center = default, bool trigger = false, bool enabled = true)
    {
        BoxCollider box = go.AddComponent<BoxCollider>();
        box.size = size;
        box.center = center;
        box.isTrigger = trigger;
        box.enabled = enabled;
        return box;
    }

    /// <summary>
    /// Adds a Rigidbody that by default ignores gravity and is not kinematic, so it moves only
    /// under forces, velocities and collisions.
    /// </summary>
    static Rigidbody Body(GameObject go, bool gravity = false, bool kinematic = false)
    {
        Rigidbody body = go.AddComponent<Rigidbody>();
        body.useGravity = gravity;
        body.isKinematic = kinematic;
        return body;
    }

    /// <summary>
    /// The runner's body. Its height is frozen: the stand-in has no gravity to bring a jump back
    /// down, so a jump shows in the animator alone.
    /// </summary>
    static void RunnerBody(GameObject runner, bool gravity)
    {
        // Assigning constraints replaces any earlier ones, so FreezePositionY is the only
        // constraint and rotation stays free.
        Body(runner, gravity).constraints = RigidbodyConstraints.FreezePositionY;
        // The box is 2 high and centred 0.5 below the origin, so it spans from 1.5 below to 0.5
        // above the runner; at y = -3.68 that is -5.18 to -3.18.
        Box(runner, new Vector3(1, 2, 1), new Vector3(0, -0.5f, 0));
    }

    /// <summary>Seven contiguous road pieces tagged "Plane", each a solid surface whose top is at y = -4.15.</summary>
    static GameObject[] Road()
    {
        var pieces = new GameObject[7];
        for (int i = 0; i < pieces.Length; i++)
        {
            // Each piece is a root tagged "Plane" at z = RoadPiece * i, while its collider sits on
            // a child named Surface, so the tag and the collider are on different objects.
            pieces[i] = Obj("Road" + i, tag: "Plane", at: new Vector3(0, 0, RoadPiece * i));
            // The surface is 8 wide, 1.7 high and a full piece long, centred at y = -5, so its top
            // is -5 + 0.85 = -4.15.
            Box(Obj("Surface", pieces[i]), new Vector3(8, 1.7f, RoadPiece), new Vector3(0, -5, 0));
        }
        return pieces;
    }

    /// <summary>
    /// A root-level template, left active, tagged "Obstacles" unless another tag is given; the
    /// caller adds its parts.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Obstacles")
    {
        return Obj(name, tag: tag);
    }

    /// <summary>
    /// A solid vehicle: one non-trigger box with the given size and center, plus the collision,
    /// destroy and disable scripts.
    /// </summary>
    static GameObject Vehicle(string name, Vector3 size, Vector3 center)
    {
        GameObject v = Prefab(name);
        Box(v, size, center);
        v.AddComponent<TruckCollision>();
        v.AddComponent<DestroyObstacles>();
        v.AddComponent<DisablingObstacles>();
        return v;
    }

    /// <summary>The six road obstacles, in the order Obstacles_Vehicle's spawn branches expect.</summary>
    static GameObject[] RoadObstacles()
    {
        GameObject cloth = Prefab("ClothLine");
        // ClothLine is a thin trigger, only 0.5 deep, not a solid box.
        Box(cloth, new Vector3(6, 1, 0.5f), trigger: true);
        cloth.AddComponent<Cloth_Obstacles>();
        // Asset_Omni is a solid vehicle with a SideBarrier child at local x = -1.2. The child's
        // own trigger box carries HardObstacle, and the child gets neither DestroyObstacles nor
        // DisablingObstacles.
        GameObject omni = Vehicle("Asset_Omni", new Vector3(1.2f, 2.5f, 4), new Vector3(0, 1, 0));
        GameObject barrier = Obj("SideBarrier", omni, "Obstacles", at: new Vector3(-1.2f, 0, 0));
        Box(barrier, new Vector3(0.8f, 2, 4), new Vector3(0, 1, 0), trigger: true);
        barrier.AddComponent<HardObstacle>();
        GameObject works = Prefab("RoadWorks");
        Box(works, new Vector3(2, 3, 1), new Vector3(0, 1, 0), trigger: true);
        works.AddComponent<ManWorkObstacle>();
        // ClothLine and RoadWorks are made with Prefab, not Vehicle, so they get the destroy and
        // disable pair here. With this, every entry of the list below carries both.
        foreach (GameObject o in new[] { cloth, works })
        {
            o.AddComponent<DestroyObstacles>();
            o.AddComponent<DisablingObstacles>();
        }
        // This order is what the spawner indexes: 0 Asset_Bus, 1 ClothLine, 2 Asset_Omni, 3
        // RoadWorks, 4 Asset_Bus_Blue, 5 Asset_Truck. Reordering it changes which obstacle each
        // index gives.
        GameObject[] all =
        {
            Vehicle("Asset_Bus", new Vector3(1.6f, 3, 8), new Vector3(0, 1.2f, 0)), cloth, omni, works,
            Vehicle("Asset_Bus_Blue", new Vector3(1.6f, 3, 8), new Vector3(0, 1.2f, 0)),
            Vehicle("Asset_Truck", new Vector3(1.6f, 3.5f, 10), new Vector3(0, 1, 0)),
        };
        // Each template reaches Engine.Prefab only after all its parts, including the SideBarrier
        // child, are added.
        foreach (GameObject o in all) Engine.Prefab(o);
        return all;
    }

    /// <summary>The jeep-only obstacles: dustbin, cart and barrel thrower.</summary>
    static GameObject[] JeepObstacles()
    {
        GameObject bin = Prefab("Dustbin");
        // The dustbin and the cart each get a free body with no gravity; the bin has a unit box,
        // while the cart has a MeshCollider instead of a box.
        Body(bin);
        Box(bin, new Vector3(1, 1, 1));
        bin.AddComponent<DusbinCollision>();
        bin.AddComponent<DestinBinDestrution>();
        GameObject cart = Prefab("Cart");
        Body(cart);
        cart.AddComponent<MeshCollider>();
        // Scaling the cart by 1.5 in x and z scales the MeshCollider on it too.
        cart.transform.localScale = new Vector3(1.5f, 1, 1.5f);
        cart.AddComponent<CartDestruction>();
        cart.AddComponent<CartCollision>();
        // The BarrelThrower root has no collider. Its Barrel child carries a kinematic body, a 0.8
        // box and the throwing scripts, and a Thrower sibling one unit along x holds the animated
        // Model.
        GameObject thrower = Prefab("BarrelThrower");
        GameObject barrel = Obj("Barrel", thrower, "Obstacles");
        Body(barrel, kinematic: true);
        Box(barrel, new Vector3(0.8f, 0.8f, 0.8f));
        barrel.AddComponent<ThroughTowarsJeep>();
        barrel.AddComponent<Barrel_Obstacle>();
        Obj("Particles", barrel).AddComponent<ParticleEmitter>();
        Obj("Model", Obj("Thrower", thrower, at: new Vector3(1, 0, 0))).AddComponent<Animator>();
        GameObject[] all = { bin, cart, thrower };
        foreach (GameObject o in all)
        {
            // All three take DisablingJeepObstacles, not the road obstacles' DisablingObstacles,
            // and each is registered after its parts are added.
            o.AddComponent<DestroyObstacles>();
            o.AddComponent<DisablingJeepObstacles>();
            Engine.Prefab(o);
        }
        return all;
    }

    /// <summary>
    /// An enemy template named "Enemy" + i and tagged "Enemy"; lane goes to
    /// EnemySmoothTranslation.TargetPosition with moveEnemy already on.
    /// </summary>
    static GameObject Enemy(int i, float lane)
    {
        GameObject enemy = Prefab("Enemy" + i, "Enemy");
        Body(enemy);
        // The body box is a trigger, so it reports contacts without pushing anything, and it is
        // centred 1 below the origin.
        Box(enemy, new Vector3(1, 2, 1), new Vector3(0, -1, 0), trigger: true);
        Obj("Model", enemy).AddComponent<Animator>();
        GameObject sword = Obj("EnemySword", enemy, "Sword_Enemy");
        // The sword box starts disabled, so it touches nothing until a script enables it.
        Box(sword, new Vector3(1.5f, 2, 2), new Vector3(0, -1, 0), trigger: true, enabled: false);
        enemy.AddComponent<EnemyMotion>().Sword = sword;
        EnemySmoothTranslation move = enemy.AddComponent<EnemySmoothTranslation>();
        move.moveEnemy = true;
        move.TargetPosition = lane;
        // The caller keeps what Engine.Prefab returns, so the generator's list holds that result.
        return Engine.Prefab(enemy);
    }

    static GUITexture HitButton(string name, bool active = true)
    {
        GUITexture hit = Gui(name, active: active);
        // button is linked before Fill, so Fill, which fills only empty fields, leaves it and
        // makes no second GUI object for it; the texture then shows the buttonUp art Fill links.
        HitButtonScript button = hit.gameObject.AddComponent<HitButtonScript>();
        button.button = hit;
        hit.texture = Fill(button).buttonUp;
        return hit;
    }

    static GameObject Pickup(string name, string tag = "Untagged")
    {
        GameObject p = Prefab(name, tag);
        // A pickup template with a 1-unit trigger box, untagged unless a tag is given.
        Box(p, new Vector3(1, 1, 1), trigger: true);
        return p;
    }

    static void GameScene()
    {
        GameObject camera = mainCamera;
        // The camera starts 6.5 behind the origin at height 0.1. SmoothFollow_CSharp gets a
        // distance of 6.5 and a height of 3.78, but no Target is set here.
        camera.transform.position = new Vector3(0, 0.1f, -6.5f);
        SmoothFollow_CSharp follow = camera.AddComponent<SmoothFollow_CSharp>();
        follow.Distance = 6.5f;
        follow.Height = 3.78f;
        // PlaneRepeat gets the road pieces in order, Road0 to Road6.
        camera.AddComponent<PlaneRepeat>().Plane_Object = Road();

        // The HUD.
        GameObject controller = Obj("Controller");
        // The high-score sprite starts inactive, so Game.Screen lists it as hidden until something
        // activates it.
        GameObject highScore = Obj("highScoreSprite", active: false);
        highScore.AddComponent<SpriteRenderer>().sprite = new Sprite(highScore.name);
        controller.AddComponent<ScoreCounts>().highScoreSprite = highScore;
        controller.AddComponent<GameOver>();
        controller.AddComponent<Health>();
        controller.AddComponent<SwapControl>();
        // Text_Script is filled with no parent, so any text or GUI objects Fill makes for it sit
        // at the scene root.
        Fill(controller.AddComponent<Text_Script>());
        // Game.Screen reports the health bar as its x scale, shown as "width".
        Add<BloodBarScale>("healthBar");
        Obj("1000").AddComponent<Animator>();
        Obj("1500").AddComponent<Animator>();
        GameObject speedUp = Obj("SpeedUp_Sprite");
        speedUp.AddComponent<Animator>();
        // saveme and its cross child keep their GUI cells but start with their GUITextures
        // disabled, so Game.Screen marks them hidden.
        GUITexture saveme = Gui("saveme");
        saveme.enabled = false;
        saveme.gameObject.AddComponent<savemehit>();
        Gui("cross", saveme.gameObject).enabled = false;
        // Each Gui call takes the next cell, so saveme, cross and hitButton come before
        // pauseButton, and moving a call moves every later button. For example, if this scene's
        // first cell is 6, saveme's inset is (5, 805) and a tap on it lands at (50, 850).
        GUITexture hit = HitButton("hitButton");
        GUITexture pause = Gui("pauseButton");
        PausingGame pausing = pause.gameObject.AddComponent<PausingGame>();
        pausing.pauseButton = pause;
        // pauseButton and pauseMenu are linked before Fill, and pauseMenu is passed as the parent.
        // The menu's GUI objects therefore hang under an inactive object and stay hidden until it
        // is activated.
        pausing.pauseMenu = Obj("pauseMenu", active: false);
        Fill(pausing, pausing.pauseMenu);
        pause.texture = pausing.pauseUp;
        pausing.menuTexture.texture = pausing.menuUp;
        pausing.restartTexture.texture = pausing.restartUp;
        pausing.playTexture.texture = pausing.playUp;

        // The runner on foot.
        GameObject player = Obj("Player", tag: "Player", at: new Vector3(0, -3.68f, 0));
        player.transform.rotation = Quaternion.Euler(0, 90, 0);
        // This runner has no gravity, unlike the tutorial runner.
        RunnerBody(player, false);
        player.AddComponent<Animator>();
        GameObject sword = Obj("Sword", player, "Sword");
        // The sword box sits one unit ahead in local z and starts disabled; PlayerMotion is handed
        // this child.
        Box(sword, new Vector3(1.5f, 2, 2), new Vector3(0, -0.5f, 1), trigger: true, enabled: false);
        PlayerMotion motion = player.AddComponent<PlayerMotion>();
        motion.Sword = sword;
        motion.SpeedUp_Sprite = speedUp;
        player.AddComponent<SmoothTranslation>();
        player.AddComponent<PlayerScript>();
        // refPlayer is a separate root that points at the runner; the jeep scripts and StartGame
        // get it along with the runner.
        GameObject refPlayer = Obj("refPlayer");
        refPlayer.AddComponent<RefPlayer>().Player = player;

        // The jeep.
        GameObject jeep = Obj("Jeep", tag: "Jeep", active: false);
        // The jeep starts inactive, with a free body and no frozen axis, unlike the runner.
        Body(jeep);
        jeep.AddComponent<JeepMovement>();
        Obj("BarrelPoint", jeep, at: new Vector3(0, 1, 0));
        // The jeep's colliders are split by tag: a solid body box tagged BoxColliders, four wheel
        // boxes tagged WheelColliders at (±1, -0.6, ±1.4), and a front trigger tagged TriggerJeep.
        Box(Obj("Body", jeep, "BoxColliders"), new Vector3(2, 1.5f, 4));
        foreach (Vector3 at in new[] { new Vector3(-1, -0.6f, 1.4f), new Vector3(1, -0.6f, 1.4f), new Vector3(-1, -0.6f, -1.4f), new Vector3(1, -0.6f, -1.4f) })
            Box(Obj("Wheel", jeep, "WheelColliders", at: at), new Vector3(0.4f, 0.8f, 0.8f));
        // The front trigger is 1 deep at z = 2.2, so it spans 1.7 to 2.7 and overlaps the last 0.3
        // of the body box, which ends at z = 2.
        Box(Obj("Front", jeep, "TriggerJeep", at: new Vector3(0, 0, 2.2f)), new Vector3(2, 1.5f, 1), trigger: true);
        // refJeep is also built inactive.
        GameObject refJeep = Obj("refJeep", active: false);
        refJeep.AddComponent<RefJeep>().Jeep = jeep;
        // JeepActive sits on the jeep and JeepPower on the runner. Both get refJeep, refPlayer and
        // the camera, and only JeepPower gets the hit button.
        JeepActive jeepActive = jeep.AddComponent<JeepActive>();
        jeepActive.Player = player;
        jeepActive.refPlayer = refPlayer;
        jeepActive.mainCamera = camera;
        jeepActive.refJeep = refJeep;
        JeepPower power = player.AddComponent<JeepPower>();
        power.Jeep = jeep;
        power.refJeep = refJeep;
        power.refPlayer = refPlayer;
        power.mainCamera = camera;
        power.hitButton = hit.gameObject;

        // The generators, started by StartGame.
        GameObject coins = Obj("CoinGenerator", active: false);
        // Every generator root starts inactive, so none of its scripts runs until something
        // switches it on.
        var coinPrefabs = new GameObject[3];
        // Coin1, Coin2 and Coin3 are separate templates, registered and listed in that order.
        for (int i = 0; i < 3; i++)
        {
            coinPrefabs[i] = Pickup("Coin" + (i + 1));
            coinPrefabs[i].AddComponent<CoinDestroy>();
            coinPrefabs[i].AddComponent<DestroyCois>();
            Engine.Prefab(coinPrefabs[i]);
        }
        coins.AddComponent<CoinInvoker>().Coins = coinPrefabs;
        GameObject healthBox = Pickup("HealthBox", "HealthBox");
        healthBox.AddComponent<HealthBoxCollisionScript>();
        healthBox.AddComponent<BoxRotationScript>();
        // The health box spawner shares the coin generator's object, and its template is tagged
        // "HealthBox".
        coins.AddComponent<HealthBoxScript>().healthBox = Engine.Prefab(healthBox);
        GameObject diamond = Pickup("Diamond");
        diamond.AddComponent<diamondscript>();
        diamond.AddComponent<DiamondInvisible>();
        diamondcreater diamonds = coins.AddComponent<diamondcreater>();
        diamonds.diamond = Engine.Prefab(diamond);
        diamonds.timelimit = 10;
        GameObject enemies = Obj("EnemyGenerator", active: false);
        // Five enemy templates in lanes -2, 0, 2, 0, 2, so lanes 0 and 2 each appear twice under
        // different names.
        enemies.AddComponent<EnemyGenerator>().Enemy = new[] { Enemy(1, -2), Enemy(2, 0), Enemy(3, 2), Enemy(4, 0), Enemy(5, 2) };
        GameObject powerInvoker = Obj("JeepPowerInvoker", active: false);
        GameObject powerUp = Prefab("JeepPowerUp", "Untagged");
        // The power-up's trigger is 2 by 4 by 2, larger than the 1-unit coin and diamond triggers.
        Box(powerUp, new Vector3(2, 4, 2), trigger: true);
        powerUp.AddComponent<JeepTouch>();
        powerInvoker.AddComponent<JeepPowerInvoker>().JeepPower_Object = Engine.Prefab(powerUp);
        // The root named Obstacles holds the jeep obstacle spawner, which gets the jeep;
        // Obstacles_Vehicles holds the road spawner, which gets the runner.
        GameObject jeepObstacles = Obj("Obstacles", active: false);
        Obstacles obstacles = jeepObstacles.AddComponent<Obstacles>();
        obstacles.Obstacles_Object = JeepObstacles();
        obstacles.Jeep = jeep;
        GameObject roadObstacles = Obj("Obstacles_Vehicles", active: false);
        Obstacles_Vehicle vehicles = roadObstacles.AddComponent<Obstacles_Vehicle>();
        vehicles.Obstacles_Object = RoadObstacles();
        vehicles.Player = player;

        // StartGame stays active and holds the five inactive generator roots, along with the
        // runner, the camera and refPlayer.
        StartGame start = Add<StartGame>("StartGame");
        start.CoinGenerator = coins;
        start.enemyGenerator = enemies;
        start.JeepPowerInvoker = powerInvoker;
        start.Obstacle = jeepObstacles;
        start.Obstacle_Vehicle = roadObstacles;
        start.Player = player;
        start.mainCamera = camera;
        start.refPlayer = refPlayer;
    }
}
