/*
 * Lays out a menu scene and a game scene in code as the editor would, steps them through the
 * Engine frame loop and prints what changed. Each builder empties Engine.objects first, so only
 * its own objects are stepped. Awake runs inside AddComponent, so fields set right after it are in
 * place before Start, which waits for the first Engine.Step. Main and the tests share these
 * builders, Run and EnterFightStage.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The start: builds the scenes as the editor would, steps frames and prints what the components did.
public class Program
{
    public static MenuCamera MenuScene()
    {
        // Takes earlier scene objects out of stepping; Time.time and Input.touches keep their
        // values.
        Engine.objects.Clear();
        HelicopterOscillate helicopter = new GameObject("Helicopter").AddComponent<HelicopterOscillate>();
        helicopter.amplitude = 0.01f;
        helicopter.frequency = 2f;
        MenuCamera menu = new GameObject("Menu Camera").AddComponent<MenuCamera>();
        menu.target = helicopter.transform;
        menu.idleRotationSpeed = 0.5f;
        return menu;
    }

    /// <summary>
    /// The rest of the scene is reached by name through GameObject.Find, so names such as
    /// GameManager, Camera, Enemy Spawner and UIController must not change.
    /// </summary>
    public static FightTrigger GameScene()
    {
        Engine.objects.Clear();
        // Engine.objects.Clear leaves this static alone, so it would still point at the previous
        // scene's GameManager.
        GameManager.instance = null;
        // The GameManager component sits on GameSettings, while the object named GameManager holds
        // the LevelController.
        new GameObject("GameSettings").AddComponent<GameManager>().gameMode = GameManager.GameMode.flying;
        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Collider>();
        // Children are enumerated in creation order, so Model is child 2, which a test reads
        // through GetChild(2).
        Child("Body", player);
        Child("Trail", player);
        Child("Model", player).AddComponent<Animator>();
        LevelController level = new GameObject("GameManager").AddComponent<LevelController>();
        level.playerController = player.AddComponent<PlayerController>();
        level.levelPrefabs = new[] { new GameObject("Level") };
        level.fightPrefabs = new[] { new GameObject("Fight") };
        level.stageText = level.gameObject.AddComponent<Text>();
        GameObject ui = new GameObject("UIController");
        ui.AddComponent<Animator>();
        ui.AddComponent<UIAnimationController>();
        GameObject cam = new GameObject("Camera");
        Child("Main Camera", Child("Pivot", cam)).AddComponent<Camera>();
        cam.AddComponent<AutoCam>();
        new GameObject("Enemy Spawner").AddComponent<EnemySpawner>().enemy = new GameObject("Enemy");
        // GameObject.Find skips inactive objects, so this reads as null until something sets it
        // active.
        Child("TutorialFight", ui).SetActive(false);
        return new GameObject("Fight Trigger").AddComponent<FightTrigger>();
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    public static void Run(float seconds)
    {
        // The frame count is rounded, so 0.1 s gives 5 frames and 2.5 s gives 125 even if the
        // float division lands just off a whole number.
        for (int frame = 0; frame < Math.Round(seconds / 0.02f); frame++)
        {
            Engine.Step(0.02f);
        }
    }

    // Once the scene has started, the player flies off centre into the trigger.
    public static void EnterFightStage(FightTrigger trigger)
    {
        // Five frames first, so every enabled behaviour on an active object has had Start before
        // the trigger fires.
        Run(0.1f);
        GameObject player = GameObject.Find("Player");
        player.transform.position = new Vector3(3, 2, 2700);
        GameObject.Find("Camera").transform.position = new Vector3(3, 4, 2690);
        trigger.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
        Run(2.5f);
    }

    static void Main()
    {
        MenuCamera menu = MenuScene();
        void PrintMenu(string state) => Console.WriteLine($"menu {state}: helicopter {menu.target.position}, camera {menu.transform.position} {menu.transform.eulerAngles}");
        Run(1f);
        PrintMenu("idle");
        // The static touch array is never cleared afterwards, so this drag stays in every later
        // frame, the game scene's included.
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(2f, -1f) } };
        Run(0.5f);
        PrintMenu("drag");

        FightTrigger trigger = GameScene();
        GameManager game = GameManager.Instance;
        game.ToggleAccelerometer();
        LevelController level = GameObject.Find("GameManager").GetComponent<LevelController>();
        PlayerController player = level.playerController;
        for (int chunk = 0; chunk < 6; chunk++)
        {
            level.GenerateChunk(new Vector3(0, 0, 450 * chunk));
        }
        Console.WriteLine($"fight stages at z {string.Join(", ", Engine.objects.Where(o => o.name == "Fight(Clone)").Select(o => o.transform.position.z))}, speed x{player.speedMultiplier:F1}");
        EnterFightStage(trigger);
        Transform cam = GameObject.Find("Camera").transform;
        EnemySpawner spawner = GameObject.Find("Enemy Spawner").GetComponent<EnemySpawner>();
        Console.WriteLine($"{game.gameMode}, {game.currentControl}, stage {level.stageText.text}; player {player.transform.position}, landed {player.playerLanded}");
        Console.WriteLine($"camera {cam.position} {cam.eulerAngles}, saved {player.camPosBeforeFightScene}, AutoCam {cam.GetComponent<AutoCam>().enabled}");
        Console.WriteLine($"enemies {spawner.aliveEnemyNr} alive, {spawner.enemyNr} to come, {Engine.objects.Count(o => o.name == "Enemy(Clone)")} spawned, spawner {spawner.transform.position}; tutorial {GameObject.Find("TutorialFight").activeSelf}");
    }
}
