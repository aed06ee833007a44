// Stand-in for the Unity engine: Debug, writing each log message as a line on the console and handing it to Application.logMessageReceived.
using System;
using System.Diagnostics;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            string text = Text(message);
            Console.WriteLine(text);
            Application.ReportLogMessage(text, Caller(), LogType.Log);
        }

        public static void LogWarning(object message)
        {
            string text = Text(message);
            Console.WriteLine("Warning: " + text);
            Application.ReportLogMessage(text, Caller(), LogType.Warning);
        }

        public static void LogError(object message)
        {
            string text = Text(message);
            Console.WriteLine("Error: " + text);
            Application.ReportLogMessage(text, Caller(), LogType.Error);
        }

        /// <summary>
        /// Writes "Exception: &lt;type&gt;: &lt;message&gt; (at &lt;where it was thrown&gt;)"; the handlers get the
        /// exception's own stack trace.
        /// </summary>
        public static void LogException(Exception exception)
        {
            string where = exception.StackTrace?.Split('\n')[0].Trim();
            string condition = exception.GetType().FullName + ": " + exception.Message;
            Console.WriteLine("Exception: " + condition + (where == null ? string.Empty : " (" + where + ")"));
            Application.ReportLogMessage(condition, exception.StackTrace ?? string.Empty, LogType.Exception);
        }

        private static string Text(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        /// <summary>
        /// The stack trace of the code that called Debug.
        /// </summary>
        private static string Caller()
        {
            return new StackTrace(2).ToString();
        }
    }
}
