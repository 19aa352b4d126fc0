// Stand-in for UnityEngine.Debug and UnityEngine.LogType (Unity engine): each log writes one line to Console.Out
// ("[Log] ...", "[Warning] ...", "[Error] ...", "[Assert] ...", "[Exception] ...") and raises
// Application.logMessageReceived. An exception's stack trace goes to Console.Error.
using System;
using System.Globalization;

namespace UnityEngine
{
    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Debug
    {
        private static readonly object s_lock = new object();

        public static void Log(object message) => Write(LogType.Log, Format(message), string.Empty);
        public static void LogWarning(object message) => Write(LogType.Warning, Format(message), string.Empty);
        public static void LogError(object message) => Write(LogType.Error, Format(message), string.Empty);

        /// <summary>
        /// With no arguments the format string is logged as written, braces unchecked and
        /// unescaped; Unity's LogFormat always passes it through string.Format.
        /// </summary>
        public static void LogFormat(string format, params object[] args) => Write(LogType.Log, FormatArgs(format, args), string.Empty);

        public static void LogException(Exception exception) => LogException(exception, null);

        /// <summary>
        /// The context argument is not used here; in Unity it only links the message to that object
        /// in the Editor console.
        /// </summary>
        public static void LogException(Exception exception, Object context)
        {
            if (exception == null)
            {
                Write(LogType.Exception, "Null", string.Empty);
                return;
            }
            Write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.StackTrace ?? string.Empty);
            lock (s_lock)
            {
                Console.Error.WriteLine(exception.ToString());
            }
        }

        private static string Format(object message)
        {
            if (message is Object obj)
            {
                return obj.ToString();
            }
            return message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
        }

        private static string FormatArgs(string format, object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(CultureInfo.InvariantCulture, format, args);
        }

        private static void Write(LogType type, string condition, string stackTrace)
        {
            string prefix;
            switch (type)
            {
                case LogType.Warning: prefix = "[Warning] "; break;
                case LogType.Error: prefix = "[Error] "; break;
                case LogType.Assert: prefix = "[Assert] "; break;
                case LogType.Exception: prefix = "[Exception] "; break;
                default: prefix = "[Log] "; break;
            }
            lock (s_lock)
            {
                // One line per log: line breaks inside the message are written as "\n".
                Console.Out.WriteLine(prefix + condition.Replace("\r\n", "\\n").Replace("\n", "\\n"));
                Application.RaiseLogMessage(condition, stackTrace, type);
            }
        }
    }
}
