// Stand-in for UnityEngine.Events (Unity engine): UnityAction and UnityEvent call their listeners in order.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>
    /// Unlike Unity's UnityEvent, this stub has no RemoveListener, RemoveAllListeners or persistent
    /// listeners.
    /// </summary>
    public class UnityEvent
    {
        readonly List<UnityAction> m_listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) => m_listeners.Add(call);

        public void Invoke()
        {
            foreach (var listener in m_listeners.ToArray())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => m_listeners.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in m_listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}
