/*
 * Starts a fight when an object tagged Player enters this trigger, using UI, level and game
 * objects that Start finds by name. On entry it sets the game mode to fighting, turns the player
 * and camera level and eases the player 25 units ahead. After 1.5 s ResetCamera saves the camera
 * position, turns off AutoCam, moves the camera beside the player and starts the enemy spawner.
 * After 2 s PlayerLanded marks the player as landed and may show the tutorial panel.
 */
using UnityEngine;

public class FightTrigger : MonoBehaviour
{

    GameManager gameManager;
    LevelController levelController;
    UIAnimationController uiAnimationController;
    GameObject player, tutorialPanel;

    public int enemyNumber;

    // Use this for initialization
    void Start()
    {
        uiAnimationController = GameObject.Find("UIController").GetComponent<UIAnimationController>();
        levelController = GameObject.Find("GameManager").GetComponent<LevelController>();
        gameManager = GameObject.Find("GameSettings").GetComponent<GameManager>();

        tutorialPanel = uiAnimationController.transform.Find("TutorialFight").gameObject;

        // PlayerPrefs returns 0 for a missing key, so with no stored tutorial value the fight uses
        // 8 enemies and overrides the inspector value.
        if(PlayerPrefs.GetInt("tutorial") == 0)
        {
            enemyNumber = 8;
        }


    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            // This is kept in a field because the Invoke callbacks PlayerLanded and ResetCamera
            // take no arguments and read it from here.
            player = col.gameObject;


            FightingGameMode(col.gameObject);

        }
    }

    void FightingGameMode(GameObject player)
    {


        uiAnimationController.PanelStageEnter();
        GameObject cam = GameObject.Find("Camera");

        

        gameManager.gameMode = GameManager.GameMode.fighting;

        // ResetCamera runs at 1.5 s, which is when the 1.5 s rotations and the player move have
        // finished.
        Invoke("ResetCamera", 1.5f);


        player.transform.GetChild(2).GetComponent<Animator>().SetTrigger("EnterFightingTrigger");
        iTween.RotateTo(player, Vector3.zero, 1.5f);
        iTween.RotateTo(cam, Vector3.zero, 1.5f);


        iTween.MoveTo(player, iTween.Hash("position", new Vector3(0, -0.98f, player.transform.position.z + 25f), "easeType", iTween.EaseType.easeOutSine, "time", 1.5f));

        Invoke("PlayerLanded", 2f);
        
      
    }

    private void PlayerLanded()
    {
        player.GetComponent<PlayerController>().playerLanded = true;

        if(PlayerPrefs.GetInt("tutorial") == 0)
        {
            tutorialPanel.SetActive(true);
        }
    }

    void ResetCamera()
    {
        GameObject cam = GameObject.Find("Camera");
        player.GetComponent<PlayerController>().camPosBeforeFightScene = cam.transform.position;
        cam.GetComponent<AutoCam>().enabled = false;


        iTween.MoveTo(cam, iTween.Hash("position", new Vector3(-1.75f, -1.5f, player.transform.position.z), "easeType", iTween.EaseType.easeOutSine, "time", 0.5f));


        iTween.RotateTo(cam, new Vector3(10f, 90f, 0f), 0.8f);
        StartSpawning();
    }

    void StartSpawning()
    {
    
        EnemySpawner enemySpawner = GameObject.Find("Enemy Spawner").GetComponent<EnemySpawner>();
        // For example, an enemyNumber of 8 gives an aliveEnemyNr of 8 and an enemyNr of 7.
        enemySpawner.aliveEnemyNr = enemyNumber;
        enemySpawner.enemyNr = enemyNumber - 1;
        enemySpawner.SpawnEnemy();
        enemySpawner.transform.position = new Vector3(player.transform.position.x, 0f, player.transform.position.z);

    }


}
