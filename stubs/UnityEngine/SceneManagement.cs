// Stand-in for UnityEngine.SceneManagement (Unity engine): SceneManager, Scene, LoadSceneMode.
// Scenes are not files: the host registers a builder per scene name (RegisterScene) that creates the scene's objects.
// LoadScene takes effect at the end of the frame (EngineLoop.Step): a Single load destroys every root object not
// marked DontDestroyOnLoad, then runs the builder; objects created meanwhile belong to that scene.
// UnloadSceneAsync destroys the scene's root objects at the end of the frame.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0
    }

    public struct Scene
    {
        internal Scene(string name, int buildIndex)
        {
            this.name = name;
            this.buildIndex = buildIndex;
        }

        public string name { get; }
        public int buildIndex { get; }

        public static bool operator ==(Scene a, Scene b) => a.name == b.name && a.buildIndex == b.buildIndex;
        public static bool operator !=(Scene a, Scene b) => !(a == b);
        public override bool Equals(object other) => other is Scene s && this == s;
        public override int GetHashCode() => HashCode.Combine(name, buildIndex);
    }

    public static class SceneManager
    {
        private static readonly List<string> s_names = new List<string>();
        private static readonly Dictionary<string, Action> s_builders = new Dictionary<string, Action>();
        private static readonly List<string> s_loaded = new List<string>();
        private static readonly List<(string name, AsyncOperation operation)> s_pendingUnloads = new List<(string, AsyncOperation)>();
        private static Scene s_active = new Scene(null, -1);
        private static string s_building;
        private static string s_pending;
        private static LoadSceneMode s_pendingMode;

        // Host API (stand-in only): the builder creates the scene's objects; build indices follow registration order.
        public static void RegisterScene(string name, Action build)
        {
            if (!s_builders.ContainsKey(name))
            {
                s_names.Add(name);
            }
            s_builders[name] = build;
        }

        // Host API (stand-in only): loads a scene at once (Single mode) instead of at the end of the frame.
        public static void LoadSceneNow(string sceneName)
        {
            s_pending = null;
            Load(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName) => LoadScene(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            if (sceneName == null || !s_builders.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            s_pending = sceneName;
            s_pendingMode = mode;
        }

        // Null when the scene is not loaded or is the only one loaded (Unity cannot unload the last scene).
        public static AsyncOperation UnloadSceneAsync(string sceneName)
        {
            if (sceneName == null || !s_loaded.Contains(sceneName))
            {
                Debug.LogError("Scene to unload is invalid: '" + sceneName + "'");
                return null;
            }
            if (s_loaded.Count == 1)
            {
                Debug.LogWarning("Unloading the last loaded scene " + sceneName + " is not supported.");
                return null;
            }
            var operation = new AsyncOperation();
            s_pendingUnloads.Add((sceneName, operation));
            return operation;
        }

        // The scene that a newly created object belongs to.
        internal static string sceneForNewObjects => s_building ?? s_active.name;

        // Runs the unloads and the load requested during the frame (called by EngineLoop at the end of a frame).
        internal static void ProcessPending()
        {
            if (s_pendingUnloads.Count > 0)
            {
                var unloads = s_pendingUnloads.ToArray();
                s_pendingUnloads.Clear();
                foreach ((string name, AsyncOperation operation) in unloads)
                {
                    if (s_loaded.Remove(name))
                    {
                        EngineLoop.DestroySceneObjects(false, name);
                        if (s_active.name == name && s_loaded.Count > 0)
                        {
                            s_active = new Scene(s_loaded[0], s_names.IndexOf(s_loaded[0]));
                        }
                    }
                    operation.Complete();
                }
            }
            if (s_pending != null)
            {
                string name = s_pending;
                s_pending = null;
                Load(name, s_pendingMode);
            }
        }

        internal static void ResetState()
        {
            s_pending = null;
            s_pendingUnloads.Clear();
            s_loaded.Clear();
            s_building = null;
            s_active = new Scene(null, -1);
        }

        private static void Load(string name, LoadSceneMode mode)
        {
            if (!s_builders.TryGetValue(name, out Action build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return;
            }
            if (mode == LoadSceneMode.Single)
            {
                EngineLoop.DestroySceneObjects(false, null);
                s_loaded.Clear();
                s_active = new Scene(name, s_names.IndexOf(name));
            }
            if (!s_loaded.Contains(name))
            {
                s_loaded.Add(name);
            }
            string previous = s_building;
            s_building = name;
            try
            {
                build?.Invoke();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
            finally
            {
                s_building = previous;
            }
        }
    }
}
