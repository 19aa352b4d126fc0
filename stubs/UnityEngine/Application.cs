// Stand-in for UnityEngine.Application, UnityEngine.RuntimePlatform and UnityEngine.SystemLanguage (Unity engine).
// The host sets platform, systemLanguage, dataPath and version; Quit and OpenURL only record the request.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum SystemLanguage
    {
        Afrikaans = 0,
        Arabic = 1,
        Basque = 2,
        Belarusian = 3,
        Bulgarian = 4,
        Catalan = 5,
        Chinese = 6,
        Czech = 7,
        Danish = 8,
        Dutch = 9,
        English = 10,
        Estonian = 11,
        Faroese = 12,
        Finnish = 13,
        French = 14,
        German = 15,
        Greek = 16,
        Hebrew = 17,
        Hungarian = 18,
        Icelandic = 19,
        Indonesian = 20,
        Italian = 21,
        Japanese = 22,
        Korean = 23,
        Latvian = 24,
        Lithuanian = 25,
        Norwegian = 26,
        Polish = 27,
        Portuguese = 28,
        Romanian = 29,
        Russian = 30,
        SerboCroatian = 31,
        Slovak = 32,
        Slovenian = 33,
        Spanish = 34,
        Swedish = 35,
        Thai = 36,
        Turkish = 37,
        Ukrainian = 38,
        Vietnamese = 39,
        ChineseSimplified = 40,
        ChineseTraditional = 41,
        Unknown = 42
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
        public static string version { get; set; } = "1.0";
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static bool isPlaying => true;

        // Set by Quit() (stand-in only); the host stops running frames when it sees it.
        public static bool isQuitRequested { get; set; }

        // Every URL passed to OpenURL, in order (stand-in only).
        public static IReadOnlyList<string> openedUrls => s_openedUrls;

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
