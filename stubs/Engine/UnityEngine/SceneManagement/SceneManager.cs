// Stand-in for the Unity engine: SceneManager, the loaded scene.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene(EngineLoop.activeSceneName);
        }
    }
}
