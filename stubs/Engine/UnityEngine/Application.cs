// Stand-in for the Unity engine: Application, the running program (scene loading, paths, URLs, log messages).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>
        /// A log message: its text, where it was written and its kind.
        /// </summary>
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        /// <summary>
        /// Raised for every message written with Debug.
        /// </summary>
        public static event LogCallback logMessageReceived;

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

        /// <summary>
        /// Hands the message to each handler; an exception a handler throws is written to the console and goes
        /// no further, so writing a log never fails.
        /// </summary>
        internal static void ReportLogMessage(string condition, string stackTrace, LogType type)
        {
            LogCallback handlers = logMessageReceived;
            if (handlers == null)
            {
                return;
            }
            foreach (LogCallback handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(condition, stackTrace, type);
                }
                catch (Exception e)
                {
                    Console.WriteLine("Exception in a log handler: " + e.GetType().FullName + ": " + e.Message);
                }
            }
        }
    }
}
