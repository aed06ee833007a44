using UnityEngine;

/// <summary>
/// Loads the game's scenes by their Scene name and remembers the one loaded last.
/// </summary>
public class SceneLoadingController : PersistentGenericSingleton<SceneLoadingController>
{
    public Scene LoadedScene { get; private set; }

    public void LoadScene(Scene scene)
    {
        Logger.Log(string.Format("Loading scene {0}.", scene), LogTag.Ungrouped);
        LoadedScene = scene;
        Application.LoadLevel(scene.ToString());
    }
}
