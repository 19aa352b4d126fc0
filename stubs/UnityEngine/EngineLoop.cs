// Stand-in for Unity's player loop (stand-in only, no Unity type of this name): the host calls EngineLoop.Step once
// per frame. A frame: Time advances by frameTime; Start for new components; FixedUpdate as many times as the fixed
// clock lags; Start again (components created by FixedUpdate); Update (by [DefaultExecutionOrder], then creation
// order); coroutines resume; onUpdate (DOTween and other stand-ins tick there); LateUpdate; WaitForEndOfFrame
// coroutines; queued Destroy calls; OnApplicationQuit once after Application.Quit; a pending scene load; the
// one-frame input flags are cleared. Exceptions thrown by messages and coroutines are logged and the frame goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineLoop
    {
        private sealed class Script
        {
            internal Component Component;
            internal MessageTable Table;
            internal Action Update;
            internal Action LateUpdate;
            internal Action FixedUpdate;
        }

        private static readonly List<GameObject> s_live = new List<GameObject>();
        private static readonly List<Script> s_scripts = new List<Script>();
        private static readonly List<(Object obj, double time)> s_destroyQueue = new List<(Object, double)>();
        private static int s_nextSerial;
        private static bool s_inStep;
        private static bool s_quitSent;

        // Length of one frame in seconds (unscaled); Time.deltaTime is frameTime * Time.timeScale.
        public static float frameTime { get; set; } = 1f / 60f;

        // Raised once a frame after the Updates and the coroutines, before LateUpdate.
        public static event Action onUpdate;

        // Raised at the end of Reset, for stand-ins that keep their own state (tweens, particles, ...).
        public static event Action onReset;

        public static void Step()
        {
            if (s_inStep)
            {
                throw new InvalidOperationException("EngineLoop.Step is already running.");
            }
            s_inStep = true;
            try
            {
                // Each frame advances game time by the fixed frameTime (times Time.timeScale), so
                // frame length does not depend on the host's speed; Unity measures the real time
                // elapsed since the previous frame instead.
                Time.BeginFrame(frameTime);
                s_scripts.RemoveAll(s => s.Component.m_destroyed || !s.Component.m_registered);
                RunStarts();
                while (Time.BeginFixedStep())
                {
                    try
                    {
                        foreach (Script s in s_scripts.ToArray())
                        {
                            if (s.FixedUpdate != null && IsRunning(s))
                            {
                                Run(s.FixedUpdate, s.Component);
                            }
                        }
                        Coroutine.ResumeAll(Coroutine.WaitKind.FixedUpdate);
                    }
                    finally
                    {
                        Time.EndFixedStep();
                    }
                }
                RunStarts();
                foreach (Script s in s_scripts.ToArray())
                {
                    if (s.Update != null && IsRunning(s))
                    {
                        Run(s.Update, s.Component);
                    }
                }
                Coroutine.ResumeAll(Coroutine.WaitKind.NextFrame);
                RaiseEach(onUpdate);
                foreach (Script s in s_scripts.ToArray())
                {
                    if (s.LateUpdate != null && IsRunning(s))
                    {
                        Run(s.LateUpdate, s.Component);
                    }
                }
                foreach (Camera cam in Camera.allCameras)
                {
                    cam.Render();
                }
                Coroutine.ResumeAll(Coroutine.WaitKind.EndOfFrame);
                // Queued destroys are carried out only here, after LateUpdate, camera rendering
                // and WaitForEndOfFrame coroutines; Unity carries out a pending Destroy after the
                // Update loop but before rendering, so here such objects are still live while
                // cameras render and end-of-frame coroutines run.
                ProcessDestroyQueue();
                // The quit request leads only to this single round of OnApplicationQuit, and Step
                // goes on running frames if called again; a Unity player shuts down after sending
                // it.
                if (Application.isQuitRequested && !s_quitSent)
                {
                    s_quitSent = true;
                    foreach (GameObject go in LiveObjects().ToArray())
                    {
                        foreach (Component c in go.m_components.ToArray())
                        {
                            if (c.m_awoken && !c.m_destroyed)
                            {
                                SendMessageTo(c, MessageTable.Get(c.GetType()).OnApplicationQuit);
                            }
                        }
                    }
                }
                SceneManager.ProcessPending();
                Input.EndFrame();
            }
            finally
            {
                s_inStep = false;
            }
        }

        // Destroys every live object (DontDestroyOnLoad ones too) and clears Time, Input, coroutines, queued work and
        // the quit request. Registered scene builders, PlayerPrefs and onUpdate subscribers are kept.
        public static void Reset()
        {
            if (s_inStep)
            {
                throw new InvalidOperationException("EngineLoop.Reset cannot run inside Step.");
            }
            DestroySceneObjects(true);
            s_live.Clear();
            s_scripts.Clear();
            s_destroyQueue.Clear();
            Coroutine.ResetState();
            Time.ResetState();
            Input.ResetState();
            SceneManager.ResetState();
            Application.ResetState();
            s_quitSent = false;
            frameTime = 1f / 60f;
            RaiseEach(onReset);
        }

        internal static int NextSerial() => ++s_nextSerial;

        internal static void RegisterLive(GameObject go)
        {
            go.m_scene = SceneManager.sceneForNewObjects;
            s_live.Add(go);
        }

        // Live scene objects in creation order.
        internal static List<GameObject> LiveObjects()
        {
            s_live.RemoveAll(go => go.m_destroyed || go.m_isAsset);
            return s_live;
        }

        internal static void RegisterComponent(Component c)
        {
            if (c.m_registered)
            {
                return;
            }
            c.m_registered = true;
            MessageTable table = MessageTable.Get(c.GetType());
            if (!table.HasLoop)
            {
                return;
            }
            var script = new Script
            {
                Component = c,
                Table = table,
                Update = Bind(table.Update, c),
                LateUpdate = Bind(table.LateUpdate, c),
                FixedUpdate = Bind(table.FixedUpdate, c)
            };
            // After every script of a lower or equal order: equal orders keep creation order.
            int lo = 0, hi = s_scripts.Count;
            while (lo < hi)
            {
                int mid = (lo + hi) / 2;
                Script other = s_scripts[mid];
                // Unity leaves the order of scripts with equal execution order undefined; here
                // ties go by the serial each component was given at creation, so the order is
                // always the same.
                if (other.Table.Order < table.Order || (other.Table.Order == table.Order && other.Component.m_serial < c.m_serial))
                {
                    lo = mid + 1;
                }
                else
                {
                    hi = mid;
                }
            }
            s_scripts.Insert(lo, script);
        }

        internal static void QueueDestroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.m_destroyed)
            {
                return;
            }
            s_destroyQueue.Add((obj, Time.preciseTime + Math.Max(0f, t)));
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.m_destroyed)
            {
                return;
            }
            if (obj is GameObject go)
            {
                DestroyGameObject(go);
            }
            else if (obj is Transform)
            {
                Debug.LogError("Can't destroy Transform component of '" + obj.name + "'. If you want to destroy the game object, please call 'Destroy' on the game object instead. Destroying the transform component is not allowed.");
            }
            else if (obj is Component c)
            {
                DestroyComponent(c);
            }
            else
            {
                // Objects that are neither GameObjects nor components are only flagged as
                // destroyed, with no message sent; Unity does call OnDestroy on a ScriptableObject
                // when it is destroyed.
                obj.m_destroyed = true;
            }
        }

        // Destroys the root objects: all of them, or those not marked DontDestroyOnLoad (of one scene when named).
        internal static void DestroySceneObjects(bool includeDontDestroyOnLoad, string scene = null)
        {
            foreach (GameObject go in LiveObjects().ToArray())
            {
                if (!go.m_destroyed && ReferenceEquals(go.m_transform.m_parent, null)
                    && (includeDontDestroyOnLoad || (!go.m_dontDestroyOnLoad && (scene == null || go.m_scene == scene))))
                {
                    DestroyNow(go);
                }
            }
        }

        internal static object SendMessageTo(Component c, MethodInfo method)
        {
            if (method == null)
            {
                return null;
            }
            try
            {
                return method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e, c);
                return null;
            }
        }

        internal static void SendMessageTo(Component c, string methodName, object value)
        {
            MethodInfo method = MessageTable.Get(c.GetType()).FindReceiver(methodName, value, out bool takesValue);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, takesValue ? new[] { value } : null, null);
            }
            catch (Exception e)
            {
                Debug.LogException(e, c);
            }
        }

        private static bool IsRunning(Script s)
        {
            Component c = s.Component;
            return c.m_started && c.m_enableApplied && !c.m_destroyed;
        }

        private static void RunStarts()
        {
            foreach (Script s in s_scripts.ToArray())
            {
                Component c = s.Component;
                if (c.m_started || !c.m_enableApplied || c.m_destroyed)
                {
                    continue;
                }
                c.m_started = true;
                object result = SendMessageTo(c, s.Table.Start);
                if (result is IEnumerator routine && c is MonoBehaviour behaviour)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
        }

        private static void ProcessDestroyQueue()
        {
            // Destroying can queue more (OnDestroy calling Destroy); those due now go in the same frame.
            for (int round = 0; round < 64 && s_destroyQueue.Count > 0; round++)
            {
                double now = Time.preciseTime + 1e-9;
                var due = new List<Object>();
                s_destroyQueue.RemoveAll(entry =>
                {
                    if (entry.time <= now)
                    {
                        due.Add(entry.obj);
                        return true;
                    }
                    return false;
                });
                if (due.Count == 0)
                {
                    break;
                }
                foreach (Object obj in due)
                {
                    DestroyNow(obj);
                }
            }
        }

        private static void DestroyGameObject(GameObject root)
        {
            var nodes = new List<GameObject>();
            Collect(root, nodes);
            foreach (GameObject go in nodes)
            {
                foreach (Component c in go.m_components)
                {
                    c.m_destroying = true;
                }
            }
            foreach (GameObject go in nodes)
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    c.RefreshEnabled();
                    if (c is MonoBehaviour behaviour)
                    {
                        Coroutine.StopAll(behaviour);
                    }
                }
            }
            foreach (GameObject go in nodes)
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    if (c.m_awoken && !c.m_destroyed)
                    {
                        SendMessageTo(c, MessageTable.Get(c.GetType()).OnDestroy);
                    }
                }
            }
            Transform tf = root.m_transform;
            if (!ReferenceEquals(tf.m_parent, null))
            {
                tf.m_parent.m_children.Remove(tf);
                tf.m_parent = null;
            }
            foreach (GameObject go in nodes)
            {
                go.m_destroyed = true;
                foreach (Component c in go.m_components)
                {
                    c.m_destroyed = true;
                    c.m_registered = false;
                }
            }
        }

        private static void DestroyComponent(Component c)
        {
            c.m_destroying = true;
            c.RefreshEnabled();
            if (c is MonoBehaviour behaviour)
            {
                Coroutine.StopAll(behaviour);
            }
            if (c.m_awoken)
            {
                SendMessageTo(c, MessageTable.Get(c.GetType()).OnDestroy);
            }
            c.m_destroyed = true;
            c.m_registered = false;
            c.m_gameObject?.m_components.Remove(c);
        }

        private static void Collect(GameObject go, List<GameObject> nodes)
        {
            if (go.m_destroyed)
            {
                return;
            }
            nodes.Add(go);
            foreach (Transform child in go.m_transform.m_children)
            {
                Collect(child.m_gameObject, nodes);
            }
        }

        private static Action Bind(MethodInfo method, Component c)
        {
            if (method == null)
            {
                return null;
            }
            if (method.ReturnType == typeof(void))
            {
                return (Action)method.CreateDelegate(typeof(Action), c);
            }
            return () => method.Invoke(c, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        private static void Run(Action action, Component c)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.LogException(e, c);
            }
        }

        private static void RaiseEach(Action handlers)
        {
            if (handlers == null)
            {
                return;
            }
            foreach (Action handler in handlers.GetInvocationList())
            {
                try
                {
                    handler();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                }
            }
        }
    }

    // The messages a component type answers, found by name (any access level, declared on the type or a base below
    // Component/Behaviour/MonoBehaviour) and cached per type.
    internal sealed class MessageTable
    {
        private static readonly Dictionary<Type, MessageTable> s_tables = new Dictionary<Type, MessageTable>();

        private readonly Type m_type;
        private readonly Dictionary<string, MethodInfo[]> m_receivers = new Dictionary<string, MethodInfo[]>();

        internal readonly MethodInfo Awake;
        internal readonly MethodInfo OnEnable;
        internal readonly MethodInfo Start;
        internal readonly MethodInfo Update;
        internal readonly MethodInfo LateUpdate;
        internal readonly MethodInfo FixedUpdate;
        internal readonly MethodInfo OnDisable;
        internal readonly MethodInfo OnDestroy;
        internal readonly MethodInfo OnApplicationQuit;
        internal readonly int Order;

        private MessageTable(Type type)
        {
            m_type = type;
            Awake = FindMessage("Awake");
            OnEnable = FindMessage("OnEnable");
            Start = FindMessage("Start");
            Update = FindMessage("Update");
            LateUpdate = FindMessage("LateUpdate");
            FixedUpdate = FindMessage("FixedUpdate");
            OnDisable = FindMessage("OnDisable");
            OnDestroy = FindMessage("OnDestroy");
            OnApplicationQuit = FindMessage("OnApplicationQuit");
            Order = type.GetCustomAttribute<DefaultExecutionOrder>(true)?.order ?? 0;
        }

        internal bool HasLoop => Start != null || Update != null || LateUpdate != null || FixedUpdate != null;

        internal static MessageTable Get(Type type)
        {
            lock (s_tables)
            {
                if (!s_tables.TryGetValue(type, out MessageTable table))
                {
                    table = new MessageTable(type);
                    s_tables[type] = table;
                }
                return table;
            }
        }

        // A method taking the value (when it fits), else one without parameters.
        internal MethodInfo FindReceiver(string name, object value, out bool takesValue)
        {
            MethodInfo[] candidates;
            lock (m_receivers)
            {
                if (!m_receivers.TryGetValue(name, out candidates))
                {
                    var found = new List<MethodInfo>();
                    for (Type t = m_type; !IsBase(t); t = t.BaseType)
                    {
                        foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            if (m.Name == name && !m.IsAbstract && !m.ContainsGenericParameters && m.GetParameters().Length <= 1)
                            {
                                found.Add(m);
                            }
                        }
                    }
                    candidates = found.ToArray();
                    m_receivers[name] = candidates;
                }
            }
            foreach (MethodInfo m in candidates)
            {
                ParameterInfo[] parameters = m.GetParameters();
                if (parameters.Length == 1)
                {
                    Type p = parameters[0].ParameterType;
                    if (value == null ? !p.IsValueType : p.IsInstanceOfType(value))
                    {
                        takesValue = true;
                        return m;
                    }
                }
            }
            foreach (MethodInfo m in candidates)
            {
                if (m.GetParameters().Length == 0)
                {
                    takesValue = false;
                    return m;
                }
            }
            takesValue = false;
            return null;
        }

        private MethodInfo FindMessage(string name)
        {
            for (Type t = m_type; !IsBase(t); t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m != null && !m.IsAbstract && !m.ContainsGenericParameters)
                {
                    return m;
                }
            }
            return null;
        }

        private static bool IsBase(Type t)
        {
            return t == null || t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component)
                || t == typeof(Object) || t == typeof(object);
        }
    }
}
