using UnityEngine;
using UnityEngine.SceneManagement;


public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Singleton. The first instance to wake up is kept and later copies destroy themselves.
    /// </summary>
    public static GameManager instance;

    public GameMode gameMode;
    public enum GameMode
    {
        fighting,
        flying,
    }

    [SerializeField] public Control currentControl;

    public enum Control
    {
        buttons,
        accelerometer
    }

    public static GameManager Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
            // Return here so a destroyed copy never reaches DontDestroyOnLoad.
            return;
        }

        DontDestroyOnLoad(gameObject);
    }


    void OnEnable()
    {
        // Tell our 'OnLevelFinishedLoading' function to start listening for a scene change event as soon as this script is enabled.
        SceneManager.sceneLoaded += OnLevelFinishedLoading;
    }

    void OnDisable()
    {
        // Tell our 'OnLevelFinishedLoading' function to stop listening for a scene change event as soon as this script is disabled.
        // Remember to always have an unsubscription for every delegate you subscribe to!
        SceneManager.sceneLoaded -= OnLevelFinishedLoading;
    }

    /// <summary>
    /// Runs after every scene load while this object is enabled.
    /// </summary>
    void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
    {

    }

    public void ToggleAccelerometer()
    {
        currentControl = Control.accelerometer;
    }

    public void ToggleButtons()
    {
        currentControl = Control.buttons;
    }

}
