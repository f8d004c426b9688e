/*
 * Checks, through Program's scene builders and stepped frames, how chunks turn into fight stages,
 * and what entering a fight does to the player, camera, spawner and UI. It also checks that
 * GameManager keeps one instance and switches control, and how the menu camera follows the
 * helicopter. The builders empty Engine.objects, but Time.time, PlayerPrefs and Input.touches are
 * static and carry over between tests.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// A stored tutorial value of 0 expects eight enemies and the tutorial shown; 1 expects three
    /// and no tutorial.
    /// </summary>
    [Theory]
    [InlineData(0, 8, true)]
    [InlineData(1, 3, false)]
    public void ChunksLeadToFightStagesThatLandThePlayerAndStartSpawning(int tutorial, int enemies, bool tutorialShown)
    {
        PlayerPrefs.SetInt("tutorial", tutorial);
        FightTrigger trigger = Program.GameScene();
        trigger.enemyNumber = 3;
        LevelController level = GameObject.Find("GameManager").GetComponent<LevelController>();
        PlayerController player = level.playerController;
        string chunks = "";
        for (int chunk = 1; chunk <= 10; chunk++)
        {
            player.forwardSpeed = chunk == 10 ? 16.5f : 0;
            level.GenerateChunk(new Vector3(0, 0, 1000 * chunk));
            // Instantiate appends to Engine.objects, so the last entry is taken as the chunk just
            // placed, expected 450 beyond the given z.
            GameObject placed = Engine.objects[^1];
            Assert.Equal(1000 * chunk + 450, placed.transform.position.z);
            chunks += placed.name[0];
        }
        // These are the first letters of the clone names, putting fights at chunks 2, 5 and 9.
        Assert.Equal("LFLLFLLLFL", chunks);
        Assert.Equal(1.9f, player.speedMultiplier, 4);
        // A collider on the untagged Enemy object must leave the game flying.
        trigger.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Enemy").AddComponent<Collider>());
        Assert.Equal(GameManager.GameMode.flying, GameManager.Instance.gameMode);
        Program.EnterFightStage(trigger);

        Transform cam = GameObject.Find("Camera").transform;
        EnemySpawner spawner = GameObject.Find("Enemy Spawner").GetComponent<EnemySpawner>();
        Assert.Equal(GameManager.GameMode.fighting, GameManager.Instance.gameMode);
        // Child 2 is Model, the third child GameScene creates.
        Assert.Equal("EnterFightingTrigger", player.transform.GetChild(2).GetComponent<Animator>().lastTrigger);
        Assert.Equal("(0.00, -0.98, 2725.00) True", $"{player.transform.position} {player.playerLanded}");
        Assert.Equal("(3.00, 4.00, 2690.00) False", $"{player.camPosBeforeFightScene} {cam.GetComponent<AutoCam>().enabled}");
        Assert.Equal("(-1.75, -1.50, 2725.00) (10.00, 90.00, 0.00)", $"{cam.position} {cam.eulerAngles}");
        Assert.Equal($"{enemies} {enemies - 1} (0.00, 0.00, 2725.00)", $"{spawner.aliveEnemyNr} {spawner.enemyNr} {spawner.transform.position}");
        Assert.Equal("(0.00, 0.00, 0.00)", Assert.Single(Engine.objects, o => o.name == "Enemy(Clone)").transform.position.ToString());
        // TutorialFight starts inactive and Find skips inactive objects, so non-null means it was
        // activated.
        Assert.Equal(tutorialShown, GameObject.Find("TutorialFight") != null);
        Assert.Equal("PanelStageEnter 4", $"{GameObject.Find("UIController").GetComponent<Animator>().lastTrigger} {level.stageText.text}");
    }

    [Fact]
    public void GameManagerKeepsFirstInstanceAndSwitchesControl()
    {
        Program.GameScene();
        GameManager first = GameManager.Instance;
        new GameObject("Copy").AddComponent<GameManager>();
        Assert.Same(first, GameManager.Instance);
        Assert.Null(GameObject.Find("Copy"));
        first.ToggleAccelerometer();
        Assert.Equal(GameManager.Control.accelerometer, first.currentControl);
        first.ToggleButtons();
        Assert.Equal(GameManager.Control.buttons, first.currentControl);
    }

    [Fact]
    public void MenuHelicopterBobsAndCameraOrbitsItAtItsDistance()
    {
        MenuCamera menu = Program.MenuScene();
        menu.idleRotationSpeed = 135;
        menu.rotationSmoothTime = 0.01f;
        Program.Run(0.04f);
        // The expected height is the sum of 0.01 × sin(2t) over the two stepped frames, t being
        // Time.time at each.
        Assert.Equal(0.01f * (Mathf.Sin((Time.time - 0.02f) * 2) + Mathf.Sin(Time.time * 2)), menu.target.position.y, 5);
        // At yaw 270 the stub's forward is (-1, 0, 0), so the expected spot lies 2 units back
        // along forward from the target.
        Assert.Equal($"(0.00, 270.00, 0.00) {menu.target.position + new Vector3(2, 0, 0)}", $"{menu.transform.eulerAngles} {menu.transform.position}");
        Input.touches = new[] { new Touch { deltaPosition = new Vector2(0, -10) } };
        Program.Run(0.02f);
        Assert.Equal("(85.00, 270.00, 0.00)", menu.transform.eulerAngles.ToString());
    }
}
