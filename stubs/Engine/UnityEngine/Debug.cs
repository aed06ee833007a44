// Stand-in for the Unity engine: Debug, writing each log message as a line on the console.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(Text(message));
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + Text(message));
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + Text(message));
        }

        /// <summary>
        /// Writes "Exception: &lt;type&gt;: &lt;message&gt; (at &lt;where it was thrown&gt;)".
        /// </summary>
        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace?.Split('\n')[0].Trim();
            Console.WriteLine("Exception: " + exception.GetType().FullName + ": " + exception.Message + (where == null ? string.Empty : " (" + where + ")"));
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }
    }
}
