// Stand-in for the Unity engine's scene management: only what the project calls.
namespace UnityEngine.SceneManagement;

public struct Scene { }

public enum LoadSceneMode { Single }

public static class SceneManager
{
    public static event System.Action<Scene, LoadSceneMode> sceneLoaded;
}
