// Stand-in for UnityEngine.Debug (engine): each log is one line on standard error.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Context arguments are ignored and line breaks become " | ", unlike Unity, which keeps both.
    /// </summary>
    public static class Debug
    {
        private static void Write(string level, object message)
        {
            string text = message == null ? "Null" : message.ToString();
            Console.Error.WriteLine(level + text.Replace("\r", "").Replace("\n", " | "));
        }

        public static void Log(object message)
        {
            Write("", message);
        }

        public static void Log(object message, Object context)
        {
            Write("", message);
        }

        public static void LogWarning(object message)
        {
            Write("Warning: ", message);
        }

        public static void LogWarning(object message, Object context)
        {
            Write("Warning: ", message);
        }

        public static void LogError(object message)
        {
            Write("Error: ", message);
        }

        public static void LogError(object message, Object context)
        {
            Write("Error: ", message);
        }

        public static void LogException(Exception exception)
        {
            Write("Exception: ", exception.GetType().Name + ": " + exception.Message + " " + exception.StackTrace);
        }
    }
}
