// Stand-in for UnityEngine.Application, UnityEngine.RuntimePlatform and UnityEngine.SystemLanguage (Unity engine).
// The host sets platform, systemLanguage and dataPath; Quit and OpenURL only record the request.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum SystemLanguage
    {
        English = 10,
        French = 14,
        ChineseSimplified = 40,
        ChineseTraditional = 41
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        private static string s_dataPath;
        private static readonly List<string> s_openedUrls = new List<string>();

        public static event LogCallback logMessageReceived;

        // Host-settable (read-only in Unity). A mobile device by default, so input comes from touches.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;

        // Set by Quit() (stand-in only); the host stops running frames when it sees it.
        public static bool isQuitRequested { get; set; }

        // The project's Assets folder: the first folder holding "Assets", walking up from the program's folder.
        public static string dataPath
        {
            get
            {
                if (s_dataPath == null)
                {
                    s_dataPath = FindAssetsFolder();
                }
                return s_dataPath;
            }
            set
            {
                s_dataPath = value;
            }
        }

        public static void Quit()
        {
            isQuitRequested = true;
        }

        public static void OpenURL(string url)
        {
            s_openedUrls.Add(url);
        }

        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }

        internal static void ResetState()
        {
            isQuitRequested = false;
            s_openedUrls.Clear();
        }

        private static string FindAssetsFolder()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (dir != null)
            {
                string candidate = Path.Combine(dir.FullName, "Assets");
                if (Directory.Exists(candidate))
                {
                    return candidate.Replace('\\', '/');
                }
                dir = dir.Parent;
            }
            return Path.Combine(Directory.GetCurrentDirectory(), "Assets").Replace('\\', '/');
        }
    }
}
