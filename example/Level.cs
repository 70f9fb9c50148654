using UnityEngine;

// The level as the scene in Unity's editor holds it: the real scripts of src/ on their objects,
// with the values of the inspector. The ground's top is at y = 0; the hero starts at x = 0, the
// sword, the key, the lever, the door, a wall and the enemy lie to his right along the ground, the
// health pickup and the elevator to his left.
public class Level
{
    public readonly GameObject hero, sword, enemy, elevator, camera, gameOver, youWin;
    public readonly HealthBarUI hearts;

    public Level()
    {
        Engine.NewScene();
        Thing("Ground", 0f, -0.5f, 60f, 1f, false);

        hero = Thing("Character", 0f, 0.5f, 0.5f, 1f, false);
        hero.tag = "Hero";
        hero.AddComponent<Animator>();
        hero.AddComponent<Rigidbody2D>().mass = 4f;
        movement move = hero.AddComponent<movement>();
        move.leftKey = KeyCode.LeftArrow;
        move.rightKey = KeyCode.RightArrow;
        move.jumpKey = KeyCode.Space;
        move.attackKey = KeyCode.X;
        move.ThrowKey = KeyCode.Z;
        move.charSpeed = 0.08f;
        move.jumpHeight = 300f;
        hero.AddComponent<Collision>();
        PlayerHealth health = hero.AddComponent<PlayerHealth>();
        health.startHealth = 6;
        health.maxHealth = 6;
        GameObject feet = Thing("Feet", 0f, 0f, 0.4f, 0.06f, true);
        feet.transform.parent = hero.transform;
        feet.AddComponent<FeetDetection>();

        sword = Thing("Sword", 2f, 0.2f, 1f, 0.2f, true);
        sword.tag = "Sword";
        sword.AddComponent<Sword>().speed = 0.2f;
        move.sword = sword;

        camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0f, 1f, -10f);
        camera.AddComponent<CameraPositioning>().cameraTarget = hero;

        GameObject healthCanvas = new GameObject("HealthCanvas");
        hearts = healthCanvas.AddComponent<HealthBarUI>();
        hearts.m_BaseHeartRect = Rect("BaseHearts", healthCanvas);
        hearts.m_HalfHeartRect = Rect("HalfHearts", healthCanvas);
        hearts.m_FullHeartRect = Rect("FullHearts", healthCanvas);
        gameOver = EndScreen("GameOverCanvas");
        youWin = EndScreen("YouWinCanvas");

        Thing("HealthPickup", -2f, 0.5f, 0.4f, 0.4f, true).AddComponent<Pickup>();

        // Triggers stand 0.1 above the ground, clear of the hero's feet.
        GameObject door = Thing("Door", 10f, 1.1f, 1f, 2f, true);
        door.AddComponent<Animator>();
        door.AddComponent<Door>().actionKey = KeyCode.E;
        Thing("GoldKey", 6f, 0.5f, 0.4f, 0.4f, true).AddComponent<KeyPickup>().door = door;

        elevator = Thing("Elevator", -4f, -0.05f, 2f, 0.1f, false);
        Elevator lift = elevator.AddComponent<Elevator>();
        lift.minY = -0.05f;
        lift.maxY = 3f;
        lift.movementSpeed = 0.05f;
        Lever lever = Thing("Lever", 8f, 0.6f, 0.6f, 1f, true).AddComponent<Lever>();
        lever.actionKey = KeyCode.E;
        lever.waitTime = 30;
        lever.isToggleable = true;
        lever.activatingObject = elevator;

        Thing("Wall", 14f, 1.6f, 0.3f, 3f, false).AddComponent<wall>();

        enemy = Thing("Enemy", 18f, 0.34f, 0.5f, 0.68f, false);
        enemy.tag = "Enemy";
        enemy.AddComponent<Animator>();
        EnemyMovement chase = enemy.AddComponent<EnemyMovement>();
        chase.sword = sword;
        chase.movementspeed = 0.03f;
    }

    // Whether the end screen's image shows.
    public static bool Shows(GameObject endScreen) => endScreen.GetComponent<GameOverScript>().DeathImage.activeSelf;

    // The width of a heart bar.
    public static float Width(GameObject rect) => rect.GetComponent<RectTransform>().sizeDelta.x;

    static GameObject Thing(string name, float x, float y, float width, float height, bool trigger)
    {
        GameObject thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0f);
        BoxCollider2D box = thing.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
        return thing;
    }

    static GameObject Rect(string name, GameObject canvas)
    {
        GameObject rect = new GameObject(name);
        rect.transform.parent = canvas.transform;
        rect.AddComponent<RectTransform>();
        return rect;
    }

    // A canvas whose DeathImage shows the end screen.
    static GameObject EndScreen(string name)
    {
        GameObject canvas = new GameObject(name);
        GameObject image = new GameObject("DeathImage");
        image.transform.parent = canvas.transform;
        image.SetActive(false);
        canvas.AddComponent<GameOverScript>().DeathImage = image;
        return canvas;
    }
}
