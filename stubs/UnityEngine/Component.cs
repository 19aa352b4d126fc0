// Stand-in for UnityEngine.Component, UnityEngine.Behaviour and UnityEngine.MonoBehaviour (Unity engine).
// Messages (Awake, OnEnable, Start, Update, ...) are found by name through reflection and called by EngineLoop.
using System.Collections;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_gameObject;
        internal int m_serial;
        internal bool m_registered;
        internal bool m_awoken;
        internal bool m_started;
        internal bool m_enableApplied;
        internal bool m_destroying;

        public GameObject gameObject => m_gameObject;
        public Transform transform => m_gameObject?.m_transform;

        internal override string GetObjectName() => m_gameObject?.m_name;

        internal override void SetObjectName(string value)
        {
            if (!ReferenceEquals(m_gameObject, null))
            {
                m_gameObject.m_name = value;
            }
        }

        // Whether the component counts as enabled for OnEnable/OnDisable (Behaviour: its enabled flag).
        internal virtual bool enabledForMessages => true;

        public T GetComponent<T>() => m_gameObject.GetComponent<T>();
        public Component GetComponent(System.Type type) => m_gameObject.GetComponent(type);
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_gameObject.GetComponentsInChildren<T>(includeInactive);

        public void SendMessage(string methodName, object value = null) => m_gameObject.SendMessage(methodName, value);

        internal void AwakeIfNeeded()
        {
            if (m_awoken || m_destroyed)
            {
                return;
            }
            m_awoken = true;
            EngineLoop.SendMessageTo(this, MessageTable.Get(GetType()).Awake);
        }

        // Sends OnEnable or OnDisable when the component's enabled-and-active state has changed.
        internal void RefreshEnabled()
        {
            GameObject go = m_gameObject;
            bool want = m_awoken && !m_destroyed && !m_destroying && !ReferenceEquals(go, null) && !go.m_isAsset
                && enabledForMessages && go.activeInHierarchy;
            if (want == m_enableApplied)
            {
                return;
            }
            m_enableApplied = want;
            MessageTable table = MessageTable.Get(GetType());
            EngineLoop.SendMessageTo(this, want ? table.OnEnable : table.OnDisable);
        }
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value)
                {
                    return;
                }
                m_enabled = value;
                RefreshEnabled();
            }
        }

        internal override bool enabledForMessages => m_enabled;
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine to its first yield now; EngineLoop resumes it. Stops when the object is deactivated or destroyed.
        public Coroutine StartCoroutine(IEnumerator routine) => Coroutine.Start(this, routine);
    }
}
