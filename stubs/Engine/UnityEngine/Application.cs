// Stand-in for the Unity engine: Application, the running program (scene loading, paths, URLs).
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isEditor
        {
            get { return false; }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string unityVersion
        {
            get { return "stand-in"; }
        }

        /// <summary>
        /// EngineLoop.PersistentDataPath, created if missing.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                Directory.CreateDirectory(EngineLoop.PersistentDataPath);
                return EngineLoop.PersistentDataPath;
            }
        }

        /// <summary>
        /// Loads the scene at the end of the current frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            EngineLoop.RequestScene(name);
        }

        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>
        /// Sends OnApplicationQuit to the running scripts; the host ends the process.
        /// </summary>
        public static void Quit()
        {
            EngineLoop.Quit();
        }
    }
}
