// Stand-in for UnityEngine.GameObject (Unity engine): named node with a Transform and components, activation
// (Awake/OnEnable/OnDisable), component lookup by class or interface, Find by name or path, SendMessage.
// Asset GameObjects (prefabs built by Resources) live outside every scene: no messages, not found by Find.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal Transform m_transform;
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true;
        internal bool m_isAsset;
        internal bool m_dontDestroyOnLoad;
        internal string m_scene;
        internal int m_layer;
        internal string m_tag = "Untagged";

        public GameObject() : this("New Game Object", false)
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            if (components != null)
            {
                foreach (Type type in components)
                {
                    AddComponent(type);
                }
            }
        }

        private GameObject(string name, bool asset)
        {
            m_name = name;
            m_isAsset = asset;
            m_transform = new Transform();
            AttachComponent(m_transform);
            if (!asset)
            {
                EngineLoop.RegisterLive(this);
            }
        }

        // A GameObject outside every scene (a prefab part): no messages, not found by Find (stand-in only).
        internal static GameObject CreateAsset(string name) => new GameObject(name, true);

        internal bool isAsset => m_isAsset;

        public Transform transform => m_transform;
        public GameObject gameObject => this;
        public bool activeSelf => m_activeSelf;

        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = m_transform; !ReferenceEquals(t, null); t = t.m_parent)
                {
                    if (!t.m_gameObject.m_activeSelf)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        public int layer
        {
            get => m_layer;
            // Any int is stored here, while Unity rejects a layer outside 0 to 31 with an error.
            set => m_layer = value;
        }

        public string tag
        {
            get => m_tag;
            // Any string becomes the tag here, and null or empty becomes Untagged, while Unity
            // throws for a tag not defined in the project's tag list.
            set => m_tag = string.IsNullOrEmpty(value) ? "Untagged" : value;
        }

        /// <summary>
        /// This stub only compares strings, while Unity also logs an error when the tag is not
        /// defined.
        /// </summary>
        public bool CompareTag(string tag) => m_tag == tag;

        public void SetActive(bool value)
        {
            // A destroyed object ignores the call in this stub, while Unity throws
            // MissingReferenceException for a destroyed object.
            if (m_activeSelf == value || m_destroyed)
            {
                return;
            }
            m_activeSelf = value;
            RefreshActivationTree();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type componentType)
        {
            if (componentType == null)
            {
                throw new ArgumentNullException(nameof(componentType));
            }
            if (!typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract || componentType.IsInterface)
            {
                Debug.LogError("AddComponent asking for invalid type '" + componentType.FullName + "'");
                return null;
            }
            if (typeof(Transform).IsAssignableFrom(componentType))
            {
                // A GameObject has one transform: a Transform subclass (RectTransform) replaces the plain one.
                if (m_transform.GetType() == typeof(Transform) && componentType != typeof(Transform))
                {
                    ReplaceTransform(componentType);
                }
                return m_transform;
            }
            // DisallowMultipleComponent is not checked here, so a second copy is added, while
            // Unity refuses it and logs an error.
            foreach (RequireComponent require in componentType.GetCustomAttributes<RequireComponent>(true))
            {
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                {
                    if (required != null && ReferenceEquals(GetComponent(required), null))
                    {
                        AddComponent(required);
                    }
                }
            }
            Component component = CreateComponentInstance(componentType);
            AttachComponent(component);
            // On a destroyed object this stub still attaches the component but never registers or
            // wakes it, while Unity throws MissingReferenceException.
            if (!m_isAsset && !m_destroyed)
            {
                EngineLoop.RegisterComponent(component);
                if (activeInHierarchy)
                {
                    component.AwakeIfNeeded();
                    component.RefreshEnabled();
                }
            }
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_components)
            {
                if (type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>()
        {
            var result = new List<T>();
            foreach (Component c in m_components)
            {
                if (c is T found)
                {
                    result.Add(found);
                }
            }
            return result.ToArray();
        }

        // Depth first, this object first; without includeInactive only objects active in the hierarchy count.
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return default;
            }
            return FindInChildren<T>(this, includeInactive);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var result = new List<T>();
            if (includeInactive || activeInHierarchy)
            {
                CollectInChildren(this, includeInactive, result);
            }
            return result.ToArray();
        }

        // Calls the named method (no parameter, or one that takes the value) on every component of an active object.
        // A missing receiver is not an error here.
        public void SendMessage(string methodName, object value = null)
        {
            if (m_destroyed || m_isAsset || !activeInHierarchy)
            {
                return;
            }
            foreach (Component c in m_components.ToArray())
            {
                if (!c.m_destroyed)
                {
                    EngineLoop.SendMessageTo(c, methodName, value);
                }
            }
        }

        // A name ("Player") or a path ("Root/Child/Leaf", "/Root" for a root only); only active live objects.
        public static GameObject Find(string name)
        {
            if (name == null)
            {
                throw new ArgumentNullException(nameof(name));
            }
            bool rooted = name.StartsWith("/", StringComparison.Ordinal);
            string[] parts = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return null;
            }
            foreach (GameObject go in EngineLoop.LiveObjects())
            {
                if (go.m_destroyed || go.m_name != parts[parts.Length - 1] || !go.activeInHierarchy)
                {
                    continue;
                }
                Transform t = go.m_transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.m_parent;
                    match = !ReferenceEquals(t, null) && t.m_gameObject.m_name == parts[i];
                }
                if (match && rooted && !ReferenceEquals(t.m_parent, null))
                {
                    match = false;
                }
                if (match)
                {
                    return go;
                }
            }
            return null;
        }

        internal static Component CreateComponentInstance(Type type)
        {
            try
            {
                return (Component)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e) when (e.InnerException != null)
            {
                throw e.InnerException;
            }
        }

        internal void AttachComponent(Component component)
        {
            component.m_gameObject = this;
            component.m_serial = EngineLoop.NextSerial();
            m_components.Add(component);
        }

        internal void ReplaceTransform(Type type)
        {
            Transform old = m_transform;
            var replacement = (Transform)CreateComponentInstance(type);
            replacement.m_gameObject = this;
            replacement.m_serial = old.m_serial;
            replacement.m_localPosition = old.m_localPosition;
            replacement.m_localRotation = old.m_localRotation;
            replacement.m_localScale = old.m_localScale;
            replacement.m_parent = old.m_parent;
            if (!ReferenceEquals(old.m_parent, null))
            {
                List<Transform> siblings = old.m_parent.m_children;
                siblings[siblings.IndexOf(old)] = replacement;
            }
            foreach (Transform child in old.m_children)
            {
                child.m_parent = replacement;
                replacement.m_children.Add(child);
            }
            old.m_children.Clear();
            old.m_parent = null;
            old.m_destroyed = true;
            m_components[m_components.IndexOf(old)] = replacement;
            m_transform = replacement;
        }

        // Sends Awake/OnEnable or OnDisable to this subtree after its activation may have changed.
        internal void RefreshActivationTree()
        {
            if (m_destroyed || m_isAsset)
            {
                return;
            }
            foreach (Component c in m_components.ToArray())
            {
                if (c.m_destroyed || !ReferenceEquals(c.m_gameObject, this))
                {
                    continue;
                }
                bool active = activeInHierarchy;
                if (active)
                {
                    c.AwakeIfNeeded();
                }
                c.RefreshEnabled();
                if (!active && c is MonoBehaviour behaviour)
                {
                    Coroutine.StopAll(behaviour);
                }
            }
            foreach (Transform child in m_transform.m_children.ToArray())
            {
                child.m_gameObject.RefreshActivationTree();
            }
        }

        // Turns a copied subtree (built as assets) into live scene objects; messages follow from RefreshActivationTree.
        internal void MakeLiveTree()
        {
            m_isAsset = false;
            EngineLoop.RegisterLive(this);
            foreach (Component c in m_components)
            {
                EngineLoop.RegisterComponent(c);
            }
            foreach (Transform child in m_transform.m_children)
            {
                child.m_gameObject.MakeLiveTree();
            }
        }

        // A live subtree parented under an asset becomes part of the asset.
        internal void MakeAssetTree()
        {
            m_isAsset = true;
            foreach (Component c in m_components.ToArray())
            {
                c.RefreshEnabled();
                if (c is MonoBehaviour behaviour)
                {
                    Coroutine.StopAll(behaviour);
                }
                c.m_registered = false;
            }
            foreach (Transform child in m_transform.m_children)
            {
                child.m_gameObject.MakeAssetTree();
            }
        }

        private static T FindInChildren<T>(GameObject go, bool includeInactive)
        {
            foreach (Component c in go.m_components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            foreach (Transform child in go.m_transform.m_children)
            {
                GameObject cgo = child.m_gameObject;
                if (!includeInactive && !cgo.m_activeSelf)
                {
                    continue;
                }
                T found = FindInChildren<T>(cgo, includeInactive);
                if (found != null)
                {
                    return found;
                }
            }
            return default;
        }

        private static void CollectInChildren<T>(GameObject go, bool includeInactive, List<T> result)
        {
            foreach (Component c in go.m_components)
            {
                if (c is T found)
                {
                    result.Add(found);
                }
            }
            foreach (Transform child in go.m_transform.m_children)
            {
                GameObject cgo = child.m_gameObject;
                if (includeInactive || cgo.m_activeSelf)
                {
                    CollectInChildren(cgo, includeInactive, result);
                }
            }
        }
    }
}
